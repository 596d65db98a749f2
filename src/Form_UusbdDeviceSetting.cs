/*
 * Dialog that records which keys of a USB keypad are pressed. A background thread polls
 * Global.UusbdDevice for key codes and adds new ones to a sorted KeyList, then raises a flag. A 50
 * ms UI timer reads that flag and redraws the list box. Load draws the current list, starts the
 * thread and then enables the timer; closing the form stops the thread. GetKeylist and SetKeylist
 * convert the list to and from a comma-separated hex string.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using MagicKeypad01;


namespace MagicKeypad01
{
    public partial class Form_UusbdDeviceSetting : Form
    {
        /// <summary>
        /// Shared by the worker thread and the UI thread; every access here except GetKeylist and
        /// SetKeylist is made under lock(this).
        /// </summary>
        KeyList key = new KeyList();
        private Thread thread01;
        /// <summary>
        /// Set by the worker thread and the clear button, cleared by timer1_Tick; it only asks the
        /// UI to redraw.
        /// </summary>
        private bool needToRefresh;

        public Form_UusbdDeviceSetting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Draws any list already loaded before polling starts, so saved keys show at once.
        /// </summary>
        void Form_UusbdDeviceSetting_Load(object sender, EventArgs e)
        {
            RefreshListbox();
            StartThread();
            timer1.Enabled = true;
        }
        void timer1_Tick(object sender, EventArgs e)
        {
            if (needToRefresh)
            {
                // Cleared before the redraw, so a key added during it sets the flag again.
                needToRefresh = false;
                RefreshListbox();
            }
        }
        void button_clear_Click(object sender, EventArgs e)
        {
            lock (this)
            {
                key.DelAllData();
            }
            // Set after the lock is released so the next tick, within 50 ms, shows the emptied
            // list.
            needToRefresh = true;
        }
        void Form_UusbdDeviceSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopThread();
        }


        public int StartThread()
        {
            thread01 = new Thread(new ThreadStart(MainThread));
            // A background thread does not keep the process alive after the form closes.
            thread01.IsBackground = true;
            thread01.Start();
            return 0;
        }
        public int StopThread()
        {
            thread01.Abort();
            return 0;
        }
        private void MainThread()
        {
            while (true)
            {
                // While the device reports a disconnect, Init is retried on every pass, about once
                // per millisecond given the Sleep below.
                if (Global.UusbdDevice.IsDisconnect() == false)
                {
                    if (Global.UusbdDevice.RefreshState() == Uusbd.UU_CHECK_OK)
                    {
                        int[] data = Global.UusbdDevice.GetKeyCode();
                        if (data.Length > 0)
                        {
                            // Key codes are added here on the worker thread while the timer reads
                            // the same list on the UI thread; both hold the lock.
                            AddNewKey(data);
                            needToRefresh = true;
                        }
                    }
                }
                else
                {
                    Global.UusbdDevice.Init();
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Skips codes already present and re-sorts after each add, so the list stays ascending
        /// with no duplicates. For example, list {0x1E,0x22} plus data {0x20,0x1E} gives
        /// {0x1E,0x20,0x22}.
        /// </summary>
        private int AddNewKey(int[] data)
        {
            lock (this)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (key.SearchData(data[i]) == 0)
                    {
                        key.AddData(data[i]);
                        key.Soat();
                    }
                }
            }
            return 0;
        }
        public string GetKeylist()
        {
            return key.Write();
        }
        public int SetKeylist(string str)
        {
            key.Load(str);
            return 0;
        }
        /// <summary>
        /// Each stored code is used as a row index into UsbkeyTable.Table; columns 0 and 1 are
        /// shown separated by a tab. The Clear call touches only the control, so it sits outside
        /// the lock.
        /// </summary>
        private void RefreshListbox()
        {
            listBox_KeyList.Items.Clear();
            lock (this)
            {
                for (int i = 0; i < key.GetLength(); i++)
                {
                    listBox_KeyList.Items.Add(UsbkeyTable.Table[key.GetData(i), 0] + "\t" + UsbkeyTable.Table[key.GetData(i), 1]);
                }
            }
        }
    }
}
