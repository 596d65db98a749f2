/*
 * Reads device settings from setting.ini, polls either a 12-input USBIO pedal or a UUSBD USB
 * device on a background thread, and runs the sequence mapped to each input change. Sequences sit
 * in a two-column table per input: column 0 runs when the input reports state 1, column 1 when it
 * reports state 2. A sequence that returns 101 pushes the active set onto a history stack and
 * loads the named set, and 102 pops back to the previous set. A second background thread asks
 * AutoSetChanger for a set name and switches to it, clearing the history, under the same lock.
 * StartMain chooses its polling thread from deviceType, so LoadSetting or LoadGeneralSetting runs
 * before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MagicKeypad01 {
    public class MagicKeypad
    {
        /// <summary>
        /// One state object per USBIO input; DeviceInitialize replaces all 12 each time it runs.
        /// </summary>
        UsbioState[] usbioDevice = new UsbioState[12];
        UusbdState uusbdDevice = new UusbdState();
        /// <summary>
        /// Indexed [input, column]: column 0 runs on state 1 and column 1 on state 2;
        /// LoadSequenceSet fills it for device type -1.
        /// </summary>
        Sequence[,] usbioSequence = new Sequence[12, 2];
        /// <summary>
        /// Rows are indexed by the key codes in the key list, so those codes must fall within
        /// 0..255.
        /// </summary>
        Sequence[,] uusbdSequence = new Sequence[256, 2];
        /// <summary>
        /// 1 means disconnected and 0 means connected; it starts at 1 until a poll or Init
        /// succeeds, and GetDeviceConnection reports it.
        /// </summary>
        int deviceConnection = 1;
        /// <summary>
        /// Per-input type, kept within 0..3 by the loader and the setter; inputs of type 0 or 3 are
        /// skipped when polling.
        /// </summary>
        int[] usbioDeviceType = new int[12];

        KeyList key = new KeyList();
        /// <summary>
        /// Configured start set, read from and saved to setting.ini; activeSequenceSet holds the
        /// set loaded right now.
        /// </summary>
        string sequenceSet = "default";
        string activeSequenceSet = "";
        /// <summary>
        /// Set history for the 102 return result; it is also the lock object that ExecuteSequence
        /// and MiscThread share.
        /// </summary>
        Stack<string> previousSequenceSet = new Stack<string>();

        /// <summary>
        /// Used only by the misc thread; StartMisc loads its settings before starting that thread.
        /// </summary>
        AutoSetChanger setChanger = new AutoSetChanger();

        /// <summary>
        /// Device Type. [Pedal=-1], [USB_Device=0], [Mouse=1]
        /// </summary>
        int deviceType;

        /// <summary>
        /// Which USBIO device to select when more than one is found.
        /// </summary>
        int usbioDeviceNumber = 0;  //for devicetype -1

    #region Thread
        System.Threading.Thread mainThread;
        System.Threading.Thread miscThread;

        /// <summary>
        /// Type -1 polls USBIO and type 0 polls UUSBD; any other type starts no polling thread but
        /// still starts the misc thread. Always returns 0.
        /// </summary>
        public int StartMain() {
            //init thread
            if (deviceType == -1) {
                mainThread = new System.Threading.Thread(this.UsbioThread);
            }
            else if (deviceType == 0) {
                mainThread = new System.Threading.Thread(this.UusbdThread);
                // UusbdThread polls and reinitializes only while this flag is true.
                Global.UusbdRunning = true;
            }

            //main thread setup (a device type with no thread of its own, such as Mouse, has none)
            if (mainThread != null) {
                mainThread.SetApartmentState(System.Threading.ApartmentState.STA);
                // As a background thread it does not keep the process alive on exit.
                mainThread.IsBackground = true;
                mainThread.Priority = System.Threading.ThreadPriority.AboveNormal;
                mainThread.Start();
            }

            //start other
            StartMisc();
            return 0;
        }

        public int StopMain()
        {
            // mainThread keeps its reference afterwards; a later StartMain for a polling type
            // creates a new thread object.
            if (mainThread != null) { mainThread.Abort(); }

            //stop other
            StopMisc();
            return 0;
        }

        private void UsbioThread()
        {
            while (true)
            {
                // While connected, the shared state is refreshed once per loop and then each input
                // reports its change against it.
                if (!UsbioState.IsDisconnect())
                {
                    deviceConnection = 0;
                    UsbioState.RefreshState();

                    for (int i = 0; i < 12; i++)
                    {
                        if (usbioDeviceType[i] != 0 && usbioDeviceType[i] != 3)
                        {
                            // The input index i selects the row of usbioSequence.
                            this.ExecuteSequence(usbioDevice[i].GetChange(), i, ref usbioSequence);
                        }
                    }
                }
                else
                {
                    deviceConnection = 1;
                    // Retried on every loop pass, about once per millisecond, until the device
                    // reports connected.
                    this.DeviceInitialize();
                }

                System.Threading.Thread.Sleep(1);
            }
        }

        private void UusbdThread()
        {
            while (true)
            {
                if (!Global.UusbdDevice.IsDisconnect())
                {
                    deviceConnection = 0;
                    if (Global.UusbdRunning)
                    {
                        // A nonzero refresh result only marks the device disconnected;
                        // reinitializing waits until IsDisconnect reports it.
                        if (Global.UusbdDevice.RefreshState() == 0)
                        {
                            for (int i = 0; i < key.GetLength(); i++)
                            {
                                // The same key code is both the argument to GetChange and the row
                                // in uusbdSequence.
                                this.ExecuteSequence(Global.UusbdDevice.GetChange(key.GetData(i)), key.GetData(i), ref uusbdSequence);
                            }
                        }
                        else {
                            deviceConnection = 1;
                        }
                    }
                }
                else if (Global.UusbdRunning)
                {
                    deviceConnection = 1;
                    // Reinitializes only while UusbdRunning is set.
                    this.DeviceInitialize();
                }

                System.Threading.Thread.Sleep(1);
            }
        }
    #endregion

    #region EssencialModules
        /// <summary>
        /// Initilize all connected device below setting. [default = recall]
        /// </summary>
        /// <returns>Error number</returns>
        public int DeviceInitialize() //init at start thread
        {
            if (deviceType == -1  )
            {
                int deviceNumber = 0;
                // Finds devices, selects the configured one when more than one exists, then
                // searches again before building the input states.
                Usbio.uio_find();

                deviceNumber = Usbio.uio_getdevs();
                if (deviceNumber > 1)
                {
                    Usbio.uio_seldev(usbioDeviceNumber);
                }

                Usbio.uio_find();
                for (int i = 0; i < 12; i++)
                {
                    usbioDevice[i] = new UsbioState();
                    // Each input state gets its index and its configured type.
                    usbioDevice[i].Init(i, usbioDeviceType[i]);
                }
            }
            else if (deviceType == 0)
            {
                // The Init result decides the connection flag: nonzero means disconnected.
                if (Global.UusbdDevice.Init() != 0) { deviceConnection = 1; }
                else { deviceConnection = 0; }
            }
            return 0;
        }

        /// <summary>
        /// State 1 runs column 0 and state 2 runs column 1; any other state runs nothing. Execute
        /// can return a set name in temp, used only for result 101. Always returns 0.
        /// </summary>
        private int ExecuteSequence(int state, int index, ref Sequence[,] TargetSequence) { //((main thread))
            string temp = "";
            int result = 0;
            // The misc thread switches sets too: only one thread at a time runs a sequence, moves
            // the history and reloads the sequences.
            lock (previousSequenceSet)
            {
                switch (state)
                {
                    case 1:
                    result = TargetSequence[index, 0].Execute(ref temp);
                    if (result == 101)  //change sequenceSet
                    {
                        // The current set is pushed before the new one loads, so a later 102
                        // returns here.
                        previousSequenceSet.Push(activeSequenceSet);
                        LoadSequenceSet(temp);
                        activeSequenceSet = temp;
                    }
                    else if (result == 102 && previousSequenceSet.Count > 0)   //return to previous sequenceSet
                    {
                        // The Count check above makes a 102 with an empty history do nothing.
                        activeSequenceSet = previousSequenceSet.Pop();
                        LoadSequenceSet(activeSequenceSet);
                    }
                    break;

                    case 2:
                    result = TargetSequence[index, 1].Execute(ref temp);
                    if (result == 101)  //change sequenceSet
                    {
                        previousSequenceSet.Push(activeSequenceSet);
                        LoadSequenceSet(temp);
                        activeSequenceSet = temp;
                    }
                    else if (result == 102 && previousSequenceSet.Count > 0)   //return to previous sequenceSet
                    {
                        activeSequenceSet = previousSequenceSet.Pop();
                        LoadSequenceSet(activeSequenceSet);
                    }
                    break;
                }
            }
            return 0;
        }

    #endregion

    #region EssencialModules_Misc
        /// <summary>
        /// Start misc part
        /// </summary>
        /// <returns>Error number</returns>
        public int StartMisc() //init at start processing
        {
            setChanger.LoadSetting();
            // A new thread object is created on every call, so each StartMain call starts another
            // misc thread.
            miscThread = new System.Threading.Thread(this.MiscThread);

            //misc thread setup
            miscThread.SetApartmentState(System.Threading.ApartmentState.STA);
            miscThread.IsBackground = true;
            miscThread.Start();
            return 0;
        }

        public int StopMisc()
        {
            if (miscThread != null) { miscThread.Abort(); }
            return 0;
        }

        private void MiscThread()
        {
            string process = "";
            while (true)
            {
                // Only when the changer returns true and names a set other than the active one
                // does a switch happen.
                if (setChanger.GetSettingByProcess(ref process))
                {
                    lock (previousSequenceSet)
                    {
                        if (process != activeSequenceSet)
                        {
                            // The history is cleared first, so a 102 result cannot return to a set
                            // that was active before the automatic switch.
                            ResetPreviousSequenceSet();
                            this.SetActiveSequenceSet(process);
                        }
                    }
                }

                System.Threading.Thread.Sleep(1);
            }
        }
    #endregion

    #region TargetModules
        /// <summary>
        /// check file exists. if not found, it will be generated.
        /// </summary>
        /// <param name="filename">target filename (folder)</param>
        /// <param name="directory">required folder? [0:file 1:directory]</param>
        /// <returns>return 0, when success.</returns>
        public int CheckFileExists(string filename, int directory)
        {
            // File.Exists is false for directories, so a directory request always reaches
            // CreateDirectory, which does nothing when the folder already exists.
            if (System.IO.File.Exists(filename)) { return 0; }

            if (directory == 0)
            {
                //check path
                if (this.CheckFileExists(System.IO.Path.GetDirectoryName(filename), 1) == 0)
                {
                    //create file
                    try {
                        // Creates an empty file with code page 932, Shift_JIS.
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, false, System.Text.Encoding.GetEncoding(932));
                        sw.Write("");
                        sw.Close();
                    }
                    catch (System.NotSupportedException) {
                        System.Windows.Forms.MessageBox.Show("ファイル名が不正です");
                        return 1;
                    }
                }
                else { return 2; }
            }
            else if (directory == 1)
            {
                //create folder
                try { System.IO.Directory.CreateDirectory(filename); }
                catch (System.NotSupportedException) {
                    System.Windows.Forms.MessageBox.Show("ディレクトリ名が不正です");
                    return 2;
                }
            }
            return 0;
        }
        #endregion

    #region MovingModules
        public int ResetPreviousSequenceSet()
        {
            previousSequenceSet.Clear();
            return 0;
        }

        /// <summary>
        /// Load setting
        /// </summary>
        /// <returns>Error number</returns>
        public int LoadSetting() //with seqSetting
        {
            // General settings load first because LoadSequenceSet branches on deviceType and
            // passes the key list just read.
            this.LoadGeneralSetting();
            Global.Setting.Load();

            this.LoadSequenceSet(sequenceSet);
            // The configured set becomes active; the history stack is not cleared here.
            activeSequenceSet = sequenceSet;
            return 0;
        }

        /// <summary>
        /// Load general setting (not including sequenceSetting)
        /// </summary>
        /// <returns>Error number</returns>
        public int LoadGeneralSetting() //without seqSetting
        {
            this.CheckFileExists(System.Windows.Forms.Application.StartupPath + "\\setting.ini", 0);
            IniFileIO datafile = new IniFileIO(System.Windows.Forms.Application.StartupPath + "\\setting.ini");

            // Convert.ToInt32 throws FormatException if the stored value is not numeric.
            deviceType = System.Convert.ToInt32(datafile.GetIniString("Device", "DeviceType", "0"));

            usbioDeviceNumber = System.Convert.ToInt32(datafile.GetIniString("Device", "UsbioDeviceNumber", "0"));
            for (int i = 0; i < 12; i++)
            {
                // Keys run Type00 to Type11 through the "d2" format.
                this.usbioDeviceType[i] = System.Convert.ToInt32(datafile.GetIniString("Device", "Type" + i.ToString("d2"), "0"));
                // Out-of-range types become 0, which polling skips.
                if (this.usbioDeviceType[i] < 0 || this.usbioDeviceType[i] > 3) { this.usbioDeviceType[i] = 0; }
            }

            key.Load(datafile.GetIniString("Device", "KeyList", ""));

            // Interface and pipe are decimal bytes and the flag is a decimal unsigned integer.
            Global.UusbdDevice.SetIf(System.Convert.ToByte(datafile.GetIniString("Device", "UusbdIf", "0")));
            Global.UusbdDevice.SetPipe(System.Convert.ToByte(datafile.GetIniString("Device", "UusbdPipe", "0")));
            Global.UusbdDevice.SetFlag(System.Convert.ToUInt32(datafile.GetIniString("Device", "UusbdFlag", "0")));
            // Parsed as base 16, where Convert accepts an optional 0x prefix: "0x04D8" gives 1240,
            // matching the format SaveGeneralSetting writes.
            Global.UusbdDevice.SetVendor(System.Convert.ToUInt16(datafile.GetIniString("Device", "UusbdVendor", "0"), 16));
            Global.UusbdDevice.SetProduct(System.Convert.ToUInt16(datafile.GetIniString("Device", "UusbdProduct", "0"), 16));

            //initialize sequenceSet
            sequenceSet = datafile.GetIniString("Device", "SequenceSet", "default");
            return 0;
        }

        /// <summary>
        /// Load specific sequence setting with target name
        /// </summary>
        /// <param name="str">sequenceSet name</param>
        /// <returns>Error number</returns>
        public int LoadSequenceSet(string str)
        {
            // Device types other than 0 and -1 load no sequences.
            if (deviceType == 0)
            {
                SequenceFileIO.LoadSequenceSetting(str, ref uusbdSequence, 0, key);
            }
            else if (deviceType == -1)
            {
                SequenceFileIO.LoadSequenceSetting(str, ref usbioSequence, -1, key);
            }
            return 0;
        }

        /// <summary>
        /// Save setting
        /// </summary>
        /// <returns>Error number</returns>
        public int SaveSetting()
        {
            this.SaveGeneralSetting();
            Global.Setting.Save();
            // Saves the configured set name, not necessarily the active one.
            this.SaveSequenceSet(sequenceSet);
            return 0;
        }

        /// <summary>
        /// Save general setting (not including sequenceSetting)
        /// </summary>
        /// <returns>Error number</returns>
        public int SaveGeneralSetting()
        {
            this.CheckFileExists(System.Windows.Forms.Application.StartupPath + "\\setting.ini", 0);
            IniFileIO datafile = new IniFileIO(System.Windows.Forms.Application.StartupPath + "\\setting.ini");

            datafile.SetIniString("Device", "DeviceType", deviceType.ToString());

            // Only the keys of the current device type are written; the other type's keys are not
            // touched by this call.
            if (deviceType == -1)
            {
                datafile.SetIniString("Device", "UsbioDeviceNumber", usbioDeviceNumber.ToString());
                for (int i = 0; i < 12; i++)
                {
                    datafile.SetIniString("Device", "Type" + (i).ToString("d2"), usbioDeviceType[i].ToString());
                }
            }
            if (deviceType == 0)
            {
                datafile.SetIniString("Device", "KeyList", key.Write());
                datafile.SetIniString("Device", "UusbdIf", Global.UusbdDevice.GetIf().ToString());
                datafile.SetIniString("Device", "UusbdPipe", Global.UusbdDevice.GetPipe().ToString());
                datafile.SetIniString("Device", "UusbdFlag", Global.UusbdDevice.GetFlag().ToString());
                // Written as 0x plus four hex digits so the base-16 parse in LoadGeneralSetting
                // reads it back.
                datafile.SetIniString("Device", "UusbdVendor", "0x" + Global.UusbdDevice.GetVendor().ToString("X4"));
                datafile.SetIniString("Device", "UusbdProduct", "0x" + Global.UusbdDevice.GetProduct().ToString("X4"));
            }

            datafile.SetIniString("Device", "SequenceSet", sequenceSet);
            return 0;
        }

        /// <summary>
        /// Save specific sequence setting with target name
        /// </summary>
        /// <param name="str">sequenceSet name</param>
        /// <returns>Error number</returns>
        public int SaveSequenceSet(string str)
        {
            if (deviceType == 0)
            {
                SequenceFileIO.SaveSequenceSetting(str, ref uusbdSequence, 0, key);
            }
            else if (deviceType == -1)
            {
                SequenceFileIO.SaveSequenceSetting(str, ref usbioSequence, -1, key);
            }
            return 0;
        }
    #endregion

    #region TargetModules_Accessor
        /// <summary>
        /// Get specific USBIO device type
        /// </summary>
        /// <param name="i">device number</param>
        /// <returns>Type [-1=error]</returns>
        public int GetUsbioDeviceType(int i)
        {
            // Valid inputs are 0..11; -1 signals a bad index, which can't be confused with a
            // stored type.
            if (i < 0 || i > 11) { return -1; }
            return usbioDeviceType[i];
        }

        /// <summary>
        /// Set specific USBIO device type
        /// </summary>
        /// <param name="i">device number</param>
        /// <param name="value">new setting</param>
        /// <returns>Error number</returns>
        public int SetUsbioDeviceType(int i, int value)
        {
            // Valid types are 0..3, the same range that the loader and UsbioState.Init accept.
            if (i < 0 || i > 11 || value < 0 || value > 3) { return 1; }
            usbioDeviceType[i] = value;
            return 0;
        }

        /// <summary>
        /// Get activeSequenceSet (String)
        /// </summary>
        /// <returns>Name</returns>
        public string GetActiveSequenceSet() { return activeSequenceSet; }

        /// <summary>
        /// Load and Set activeSequenceSet (String)
        /// </summary>
        /// <param name="str">ActiveSequenceSet name</param>
        /// <returns>Error number</returns>
        public int SetActiveSequenceSet(string str)
        {
            // The sequences load before the name changes; the history is left as it is.
            this.LoadSequenceSet(str);
            activeSequenceSet = str;
            return 0;
        }

        /// <summary>
        /// Get keylist (String)
        /// </summary>
        /// <returns>Return target string</returns>
        public string GetKeylist() { return key.Write(); }

        /// <summary>
        /// Set key list
        /// </summary>
        /// <param name="str">Target keylist</param>
        /// <returns>Error number</returns>
        public int SetKeylist(String str) {
            // The new list changes which key codes UusbdThread polls and which rows of
            // uusbdSequence they use.
            key.Load(str);
            return 0;
        }

        public int GetUsbioDeviceNum() { return this.usbioDeviceNumber; }
        /// <summary>
        /// Number of sets a 102 result can still return through.
        /// </summary>
        public int GetStackCount() { return this.previousSequenceSet.Count; }
        public int GetDeviceConnection() { return deviceConnection; }
        public int GetDeviceType() { return deviceType; }
        public string GetDeviceName() {
            // Type 0 returns an empty name.
            if (deviceType == -1) { return "Pedal"; }
            else if (deviceType == 0) { return ""; }
            else if (deviceType == 1) { return "Mouse test"; }
            else { return "Unknown Device"; }
        }
    #endregion

    }
}
