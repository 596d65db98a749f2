/*
 * Creates a new sequence-set file in the sequenceset folder under the start-up path, either empty
 * or copied from an existing set chosen in the combo box. The combo box is filled by a recursive
 * scan of that folder and is enabled only while the copy check box is ticked. OK validates the
 * name, writes the file and closes with DialogResult.OK; each failure shows a message and leaves
 * the dialog open for another try.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace MagicKeypad01
{
    public partial class Form_NewSequence : Form
    {
        /// <summary>
        /// Set to the typed name at the start of every OK click, before validation, so it names a
        /// created set only when DialogResult is OK.
        /// </summary>
        public string NewSequenceSet = "";

        public Form_NewSequence()
        {
            InitializeComponent();
        }

        private void Form_NewSequence_Load(object sender, EventArgs e)
        {
            // Enter in the name box runs the same validation and creation as clicking OK.
            this.AcceptButton = button_OK;

            comboBox_copySource.DropDownStyle = ComboBoxStyle.DropDownList;
            RefreshCombobox();
            // With no set file yet there is no copy source to select.
            if (comboBox_copySource.Items.Count > 0)
            {
                comboBox_copySource.SelectedIndex = 0;
            }
            if (checkBox_copy.Checked)
            {
                comboBox_copySource.Enabled = true;
            }
            else
            {
                comboBox_copySource.Enabled = false;
            }
        }

        private void checkBox_copy_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_copy.Checked)
            {
                comboBox_copySource.Enabled = true;
            }
            else
            {
                comboBox_copySource.Enabled = false;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            NewSequenceSet = textBox_sequenceName.Text;

            string filepath = Application.StartupPath + "\\sequenceset\\" + textBox_sequenceName.Text + ".ini";
            if (File.Exists(filepath))
            {
                MessageBox.Show("シーケンスセット名 " + textBox_sequenceName.Text + " は既に存在します" +
                    "\r\n別の名前を指定してください");

                return;
            }
            if (textBox_sequenceName.Text == "")
            {
                MessageBox.Show("シーケンスセット名を入力してください");
                return;
            }

            if (checkBox_copy.Checked)
            {
                try
                {
                    IniFileIO.CheckFileExists(Path.GetDirectoryName(filepath), 1);
                    // The target must not exist yet, because File.Copy is called without
                    // overwrite. Characters that are invalid in a path raise ArgumentException or
                    // NotSupportedException, handled by the first catch.
                    File.Copy(Application.StartupPath + "\\sequenceset\\" + comboBox_copySource.Text + ".ini", filepath);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex) when (ex is NotSupportedException || ex is ArgumentException)
                {
                    MessageBox.Show("ファイル名が不正です" +
                        "\r\n\\ / : * ? \" < > | はファイル名に使えません");

                    return;
                }
                catch (FileNotFoundException)
                {
                    MessageBox.Show("コピー元のファイルが見つかりません");

                    return;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    MessageBox.Show("シーケンスセットを作成できません\r\n" + ex.Message);

                    return;
                }
            }
            else
            {
                try
                {
                    IniFileIO.CheckFileExists(Path.GetDirectoryName(filepath), 1);
                    // Creates an empty file and releases the handle at once so the new set file is
                    // not left open.
                    File.CreateText(filepath).Dispose();
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex) when (ex is NotSupportedException || ex is ArgumentException)
                {
                    MessageBox.Show("ファイル名が不正です" +
                        "\r\n\\ / : * ? \" < > | はファイル名に使えません");

                    return;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    MessageBox.Show("シーケンスセットを作成できません\r\n" + ex.Message);

                    return;
                }
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void RefreshCombobox()
        {
            // すべてのファイルのパスをコンボボックスに追加
            ArrayList files = new ArrayList();
            GetAllFiles(Application.StartupPath + "\\sequenceset", "*.ini", ref files);
            for (int i = 0; i < files.Count; i++)
            {
                string file = (string)files[i];
                // Removes the start-up path, the 13 characters of "\\sequenceset\\" and the 4 of
                // ".ini", e.g. <start>\sequenceset\sub\x.ini becomes "sub\x", which
                // button_OK_Click turns back into the same path.
                file = file.Substring(Application.StartupPath.Length + 13);
                files[i] = file.Remove(file.Length - 4);
            }
            comboBox_copySource.Items.Clear();
            comboBox_copySource.Items.AddRange(files.ToArray());
        }

        /// <summary>
        /// Adds this folder's matches and then recurses into each subfolder, all into the one
        /// shared files list.
        /// </summary>
        private void GetAllFiles(string folder, string searchPattern, ref ArrayList files)
        {
            //ファイルを再帰的に取得する
            string[] tempfiles = Directory.GetFiles(folder, searchPattern);
            files.AddRange(tempfiles);

            //フォルダを再帰的に探索
            string[] dirs = Directory.GetDirectories(folder);
            foreach (string dir in dirs)
            {
                GetAllFiles(dir, searchPattern, ref files);
            }
        }
    }
}
