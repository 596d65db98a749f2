/*
 * Lets the user edit, for each key of a device, the actions run when it is pressed and when it is
 * released, grouped into named sequence sets stored as .ini files under the sequenceset folder
 * beside the executable. On load the active set is read through SequenceFileIO into a 256×2
 * Sequence table, the grid is filled with one row per key, and the combo box lists the set names
 * found on disk. Selecting a row makes EditTarget hold that key's press and release Sequence
 * entries, and the list boxes and their buttons act on EditTarget. This form writes a set to disk
 * in SaveActiveSequence, which runs on OK, before switching to another set and before creating a
 * new one. DeviceType decides how a grid row maps to a table slot: 0 parses a hex code out of the
 * row's first cell, and -1 uses the row index.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.DirectX.DirectSound;

namespace MagicKeypad01
{
	/// <summary>
	/// シーケンス設定のフォームを表します。
	/// </summary>
	public class Form_SequenceSetting : System.Windows.Forms.Form
	{
		/// <summary>
		/// Keys shown in the grid; with DeviceType 0 each entry indexes UsbkeyTable.Table, with -1
		/// only its length is used to count connectors, and it is handed to SequenceFileIO on load
		/// and save.
		/// </summary>
		public KeyList key = new KeyList();
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.ComboBox comboBox_Sequenceset;
		private System.Windows.Forms.Button button_delete;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Name of the loaded set without ".ini"; its file is
		/// StartupPath\sequenceset\&lt;name&gt;.ini, and it must be set before the form loads
		/// because Load reads it.
		/// </summary>
		public string ActiveSequenceSet = "";
		private System.Windows.Forms.Label label_SequenceName;
		private System.Windows.Forms.TextBox textBox_SequenceName;
		private System.Windows.Forms.Panel panel_Push;
		private System.Windows.Forms.ListBox listBox_ActionPush;

		private System.Windows.Forms.ListBox listBox_ActionRelease;
		private System.Windows.Forms.Button button_DownPush;
		private System.Windows.Forms.Button button_UpPush;
		private System.Windows.Forms.Button button_DelPush;
		private System.Windows.Forms.Button button_EditPush;
		private System.Windows.Forms.Button button_AddPush;
		private System.Windows.Forms.Button button_DownRelease;
		private System.Windows.Forms.Button button_UpRelease;
		private System.Windows.Forms.Button button_DelRelease;
		private System.Windows.Forms.Button button_EditRelease;
		private System.Windows.Forms.Button button_AddRelease;
		private GroupBox groupBox_Push;
		private GroupBox groupBox_Release;
		private DataGridView dataGridView_KeyList;
		/// <summary>
		/// First index is the key slot (0 to 255), second is 0 for press and 1 for release; it is
		/// passed by ref to SequenceFileIO, which fills it.
		/// </summary>
		private Sequence[,] Sequence = new Sequence[256, 2];
		/// <summary>
		/// Index 0 holds the selected key's press Sequence and index 1 its release Sequence, both
		/// assigned in RefreshSequencePanel.
		/// </summary>
		private Sequence[] EditTarget = new Sequence[2];
		private Button button_new;
		/// <summary>
		/// Only 0 and -1 are handled; any other value leaves the grid empty and makes load and save
		/// do nothing.
		/// </summary>
		public int DeviceType;
		

		
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Form_SequenceSetting クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Form_SequenceSetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void Form_SequenceSetting_Load(object sender, System.EventArgs e)
		{
			//閉じるボタンを非表示にする
			ControlBox = false;
			// DropDownList allows only names already in the list, so the combo text names a set
			// that RefreshCombobox found on disk.
			comboBox_Sequenceset.DropDownStyle = ComboBoxStyle.DropDownList;
			
			dataGridView_KeyList.RowHeadersVisible = false;
			dataGridView_KeyList.ColumnHeadersVisible = false;
			dataGridView_KeyList.AllowUserToResizeColumns = false;
			dataGridView_KeyList.AllowUserToResizeRows = false;
			dataGridView_KeyList.MultiSelect = false;
			dataGridView_KeyList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView_KeyList.CellBorderStyle = DataGridViewCellBorderStyle.None;
			// Mono draws no cell text in a row too low for its font, and Japanese text, drawn with
			// a taller fallback font, needs 22 pixels.
			dataGridView_KeyList.RowTemplate.Height = 22;
			dataGridView_KeyList.BackgroundColor = Color.White;
			// Column 0 holds the key code or connector number, column 1 the key or connector name,
			// and column 2 the press sequence name.
			dataGridView_KeyList.ColumnCount = 3;
			dataGridView_KeyList.Columns[0].Width = 35;
			dataGridView_KeyList.Columns[1].Width = 75;
			dataGridView_KeyList.Columns[2].Width = 110;
			
			// The set is loaded before the grid is filled because RefreshKeylist reads names from
			// the table; RefreshCombobox sets the combo text, and any resulting
			// SelectedIndexChanged finds the same name and reloads without saving.
			LoadSequenceSet(ActiveSequenceSet);
			RefreshKeylist();
			RefreshCombobox();
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// button_OK carries DialogResult.OK, so the form closes after this save.
			SaveActiveSequence();
		}

		private void comboBox_Sequenceset_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo text already holds the new name while ActiveSequenceSet still holds the
			// old one, so the old set is saved; when both names match, as after RefreshCombobox,
			// no save happens.
			if (ActiveSequenceSet != comboBox_Sequenceset.Text)
			{
				SaveActiveSequence();
			}
			ActiveSequenceSet = comboBox_Sequenceset.Text;
			LoadSequenceSet(ActiveSequenceSet);
			// EditTarget must point into the newly loaded table, so the panel is refreshed for the
			// current row before the grid is rebuilt.
			if (dataGridView_KeyList.CurrentRow != null)
			{
				// Characters 2 and 3 of the first cell are parsed as hex: a cell reading "0x1E"
				// yields "1E", which is slot 30.
				if (DeviceType == 0)
					RefreshSequencePanel(Convert.ToInt32(dataGridView_KeyList[0, dataGridView_KeyList.CurrentRow.Index].Value.ToString().Substring(2, 2), 16));
				else if (DeviceType == -1)
					RefreshSequencePanel(dataGridView_KeyList.CurrentRow.Index);
			}
			// Rebuilding the grid also refreshes the sequence names shown for the newly loaded
			// set.
			RefreshKeylist();
		}

		private void button_new_Click(object sender, System.EventArgs e)
		{
			// Saves the current set before the dialog; setting the combo text to the new name
			// afterwards raises SelectedIndexChanged, which loads it.
			SaveActiveSequence();
			Form_NewSequence frm_NewSequence = new Form_NewSequence();
			frm_NewSequence.ShowDialog(this);
			if (frm_NewSequence.DialogResult == DialogResult.OK)
			{
				RefreshCombobox();
				comboBox_Sequenceset.Text = frm_NewSequence.NewSequenceSet;
			}
			frm_NewSequence.Dispose();
		}

		private void button_delete_Click(object sender, System.EventArgs e)
		{
			//シーケンスセットが存在すれば削除する
		
			if (comboBox_Sequenceset.Text == "default")
			{
				// The "default" set is never deleted.
				MessageBox.Show("シーケンスセット default は削除できません");
				return;
			}
			DialogResult ret = MessageBox.Show("シーケンスセット " + comboBox_Sequenceset.Text + " を削除します\r\nよろしいですか？",
				"シーケンスセットの削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (ret == DialogResult.Yes)
			{
				if ((File.GetAttributes(Application.StartupPath + "\\sequenceset\\" + comboBox_Sequenceset.Text + ".ini") & FileAttributes.ReadOnly)
					!= FileAttributes.ReadOnly)
				{
					File.Delete(Application.StartupPath + "\\sequenceset\\" + comboBox_Sequenceset.Text + ".ini");
					RefreshCombobox();
					// ActiveSequenceSet is set before SelectedIndex so that the change handler
					// sees equal names and does not save; a save under the deleted name would
					// recreate its file through CheckFileExists.
					ActiveSequenceSet = comboBox_Sequenceset.Items[0].ToString();
					comboBox_Sequenceset.SelectedIndex = 0;
				}
				else
				{
					MessageBox.Show("ファイルが読み取り専用です\r\n削除する場合は、該当ファイルの読み取り専用属性を解除してください");
				}
			}
		}

		/// <summary>
		/// Shares the row-to-slot mapping used in the combo handler and calls RefreshSequencePanel
		/// with the result.
		/// </summary>
		private void dataGridView_KeyList_SelectionChanged(object sender, System.EventArgs e)
		{
			// Mono raises this inside Rows.Add, before the new row's values are set.
			if (dataGridView_KeyList.CurrentRow != null && dataGridView_KeyList.CurrentRow.Cells[0].Value != null)
			{
				if (DeviceType == 0)
					RefreshSequencePanel(Convert.ToInt32(dataGridView_KeyList[0, dataGridView_KeyList.CurrentRow.Index].Value.ToString().Substring(2, 2), 16));
				else if (DeviceType == -1)
					RefreshSequencePanel(dataGridView_KeyList.CurrentRow.Index);
			}
		}
		/// <summary>
		/// コンボボックスを更新します。
		/// </summary>
		private void RefreshCombobox()
		{
			ArrayList ar = new ArrayList();
			// The search is recursive, so a file in a subfolder is listed as "sub\name".
			GetAllFiles(Application.StartupPath + "\\sequenceset", "*.ini", ref ar);
			for (int i = 0; i < ar.Count; i++)
			{
				// Strips the folder path and its separator, then the four characters of ".ini":
				// "…\sequenceset\default.ini" becomes "default".
				string str = ((string)ar[i]).Substring((Application.StartupPath + "\\sequenceset").Length + 1);
				ar[i] = str.Remove(str.Length - 4);
			}
			comboBox_Sequenceset.Items.Clear();
			comboBox_Sequenceset.Items.AddRange(ar.ToArray());
			// Restores the active set as the visible selection after the items were replaced.
			comboBox_Sequenceset.Text = ActiveSequenceSet;
		}

		/// <summary>
		/// キーリストを更新します。
		/// </summary>
		private void RefreshKeylist()
		{
			// Rows are removed one at a time from the front until none remain.
			while (dataGridView_KeyList.RowCount > 0)
			{
				dataGridView_KeyList.Rows.RemoveAt(0);
			}
			if (DeviceType == 0)
			{
				for (int i = 0; i < key.GetLength(); i++)
				{
					// Column 0 comes from the key's UsbkeyTable row, and the table slot is parsed
					// from its characters 2 and 3 as hex, as in the selection handler.
					dataGridView_KeyList.Rows.Add(new object[] { 
						UsbkeyTable.Table[key.GetData(i), 0],
						UsbkeyTable.Table[key.GetData(i), 1],
						Sequence[Convert.ToInt32(UsbkeyTable.Table[key.GetData(i), 0].Substring(2, 2), 16), 0].GetName()
					});
				}
			}
			if (DeviceType == -1)
			{
				for (int i = 0; i < key.GetLength(); i++)
				{
					// Connectors are numbered from 1: i = 0 gives "01", "コネクター 1" and the name
					// from Sequence[0, 0].
					dataGridView_KeyList.Rows.Add(new object[] {
						(i + 1).ToString("d2"),
						"コネクター " + (i + 1).ToString(),
						Sequence[i, 0].GetName()
					});
				}
			}
			// Under Mono the selection changed before the values were set: show the current row now.
			dataGridView_KeyList_SelectionChanged(this, EventArgs.Empty);
			// With no key there is no sequence to edit.
			panel_Push.Enabled = dataGridView_KeyList.RowCount > 0;
		}

		#region 編集ボタンクリックイベント
		/// <summary>
		/// Push and Release buttons share this handler; the sender's name picks EditTarget 0 or 1,
		/// a pattern that the add, delete, up, down and double-click handlers repeat.
		/// </summary>
		private void button_SeqEdit_Click(object sender, System.EventArgs e)
		{
			if (((Button)sender).Name.Contains("Push"))
			{
				ShowEditAction(0);
			}
			else if (((Button)sender).Name.Contains("Release"))
			{
				ShowEditAction(1);
			}
		}
		#endregion

		#region 追加ボタンクリックイベント
		/// <summary>
		/// With no selection an action is appended and the last item selected; with a selection
		/// AddAction(index) is called and the selection moves one below, e.g. 2 becomes 3.
		/// </summary>
		private void button_SeqAdd_Click(object sender, System.EventArgs e)
		{
			if (((Button)sender).Name.Contains("Push"))
			{
				if (listBox_ActionPush.SelectedIndex < 0)
				{
					//リストボックスにアイテムがなければアクションを追加するだけ
					if (listBox_ActionPush.Items.Count == 0)
					{
						EditTarget[0].AddAction();
						RefreshSequenceList();
						// After the first action is added to an empty list, index 0 is also the
						// last item.
						listBox_ActionPush.SelectedIndex = 0;
					}
					else
					{
						EditTarget[0].AddAction();
						RefreshSequenceList();
						listBox_ActionPush.SelectedIndex = listBox_ActionPush.Items.Count - 1;
					}
				}
				else
				{
					int index = listBox_ActionPush.SelectedIndex;
					EditTarget[0].AddAction(index);
					index++;
					RefreshSequenceList();
					listBox_ActionPush.SelectedIndex = index;
				}
			}
			else if(((Button)sender).Name.Contains("Release"))
			{
				if (listBox_ActionRelease.SelectedIndex < 0)
				{
					//リストボックスにアイテムがなければアクションを追加するだけ
					if (listBox_ActionRelease.Items.Count == 0)
					{
						EditTarget[1].AddAction();
						RefreshSequenceList();
						listBox_ActionRelease.SelectedIndex = 0;
					}
					else
					{
						EditTarget[1].AddAction();
						RefreshSequenceList();
						listBox_ActionRelease.SelectedIndex = listBox_ActionRelease.Items.Count - 1;
					}
				}
				else
				{
					int index = listBox_ActionRelease.SelectedIndex;
					EditTarget[1].AddAction(index);
					index++;
					RefreshSequenceList();
					listBox_ActionRelease.SelectedIndex = index;
				}
			}
		}
		#endregion

		#region 削除ボタンクリックイベント
		/// <summary>
		/// After a delete the item above is selected: deleting index 3 selects 2, deleting 0 keeps
		/// 0 if items remain, and an emptied list keeps no selection.
		/// </summary>
		private void button_SeqDel_Click(object sender, System.EventArgs e)
		{
			if (((Button)sender).Name.Contains("Push"))
			{
				//選択肢がなければ何もせずに抜ける
				int index = listBox_ActionPush.SelectedIndex;
				// SelectedIndex is -1 when nothing is selected.
				if (index < 0) return;
				EditTarget[0].DeleteAction(index);
				RefreshSequenceList();
				if (listBox_ActionPush.Items.Count < 1) return;
				if (index == 0)
				{
					listBox_ActionPush.SelectedIndex = 0;
					return;
				}
				listBox_ActionPush.SelectedIndex = index - 1;
			}
			else if (((Button)sender).Name.Contains("Release"))
			{
				int index = listBox_ActionRelease.SelectedIndex;
				if (index < 0) return;
				EditTarget[1].DeleteAction(index);
				RefreshSequenceList();
				if (listBox_ActionRelease.Items.Count < 1) return;
				if (index == 0)
				{
					listBox_ActionRelease.SelectedIndex = 0;
					return;
				}
				listBox_ActionRelease.SelectedIndex = index - 1;
			}
		}
		#endregion

		#region ↑ボタンクリックイベント
		/// <summary>
		/// Swaps the selected action with the one above and moves the selection with it; index 0
		/// and no selection (-1) do nothing.
		/// </summary>
		private void button_SeqUp_Click(object sender, System.EventArgs e)
		{
			if (((Button)sender).Name.Contains("Push"))
			{
				int index = listBox_ActionPush.SelectedIndex;
				if (index == 0) return;
				if (listBox_ActionPush.SelectedIndex < 0) return;
				EditTarget[0].SwapAction(index - 1, index);
				RefreshSequenceList();
				listBox_ActionPush.SelectedIndex = index - 1;
			}
			else if (((Button)sender).Name.Contains("Release"))
			{
				int index = listBox_ActionRelease.SelectedIndex;
				if (index == 0) return;
				if (listBox_ActionRelease.SelectedIndex < 0) return;
				EditTarget[1].SwapAction(index - 1, index);
				RefreshSequenceList();
				listBox_ActionRelease.SelectedIndex = index - 1;
			}
		}
		#endregion

		#region ↓ボタンクリックイベント
		private void button_SeqDown_Click(object sender, System.EventArgs e)
		{
			if (((Button)sender).Name.Contains("Push"))
			{
				int index = listBox_ActionPush.SelectedIndex;
				// On an empty list SelectedIndex is -1, which equals Count - 1, so this check
				// returns before the -1 check.
				if (index == listBox_ActionPush.Items.Count - 1) return;
				if (listBox_ActionPush.SelectedIndex < 0) return;
				EditTarget[0].SwapAction(index, index + 1);
				RefreshSequenceList();
				listBox_ActionPush.SelectedIndex = index + 1;
			}
			else if (((Button)sender).Name.Contains("Release"))
			{
				int index = listBox_ActionRelease.SelectedIndex;
				if (index == listBox_ActionRelease.Items.Count - 1) return;
				if (listBox_ActionRelease.SelectedIndex < 0) return;
				EditTarget[1].SwapAction(index, index + 1);
				RefreshSequenceList();
				listBox_ActionRelease.SelectedIndex = index + 1;
			}
		}
		#endregion

		/// <summary>
		/// A double-click opens the same edit dialog as the edit button for the clicked list.
		/// </summary>
		private void listBox_Action_MouseDoubleClick(object sender, System.EventArgs e)
		{
			if (((ListBox)sender).Name.Contains("Push"))
			{
				ShowEditAction(0);
			}
			else if (((ListBox)sender).Name.Contains("Release"))
			{
				ShowEditAction(1);
			}
		}

		/// <summary>
		/// Both press and release carry the same name, and column 2 of the current row is updated
		/// directly so the grid shows it without a reload; this also runs when RefreshSequencePanel
		/// sets the text.
		/// </summary>
		private void textBox_SequenceName_TextChanged(object sender, System.EventArgs e)
		{
			EditTarget[0].SetName(((TextBox)sender).Text);
			EditTarget[1].SetName(((TextBox)sender).Text);
			dataGridView_KeyList[2, dataGridView_KeyList.CurrentRow.Index].Value = ((TextBox)sender).Text;
		}
		
		#region パネルの更新処理
		/// <summary>
		/// シーケンスパネルを更新します。
		/// </summary>
		/// <param name="SelectedKey">選択されているキーの番号を指定してください。</param>
		/// <remarks>シーケンスパネルの内容は編集対象のSequenceクラスによって決まります。</remarks>
		private void RefreshSequencePanel(int SelectedKey)
		{
			//編集対象をシーケンスパネルに関連付ける
			EditTarget[0] = Sequence[SelectedKey, 0];
			// Both targets must be set before the name box changes below, because its TextChanged
			// handler writes the name into EditTarget.
			EditTarget[1] = Sequence[SelectedKey, 1];
			//シーケンスパネルの内容を更新する
			textBox_SequenceName.Text = Sequence[SelectedKey, 0].GetName();
			RefreshSequenceList();
		}
		
		/// <summary>
		/// シーケンスリストを更新します。
		/// </summary>
		private void RefreshSequenceList()
		{
			// Both lists are rebuilt from EditTarget; clearing drops the selection, so callers
			// reselect afterwards.
			listBox_ActionPush.Items.Clear();
			for (int i = 0; i < EditTarget[0].GetActionLength(); i++)
			{
				listBox_ActionPush.Items.Add(EditTarget[0].GetAction(i).GetName());
			}
			listBox_ActionRelease.Items.Clear();
			for (int i = 0; i < EditTarget[1].GetActionLength(); i++)
			{
				listBox_ActionRelease.Items.Add(EditTarget[1].GetAction(i).GetName());
			}
		}
		#endregion

		#region アクション編集フォーム
		
		/// <summary>
		/// アクション編集フォームを表示します。
		/// </summary>
		/// <param name="type">編集タイプを指定してください。</param>
		/// <remarks>編集タイプに従ってアクションを編集して保存します。</remarks>
		private void ShowEditAction(int type)
		{
			// The selected action's string is loaded into the dialog and written back only when it
			// closes with OK; with no selection no dialog opens, but the lists are still rebuilt.
			if (type == 0)
			{
				if (listBox_ActionPush.SelectedIndex >= 0)
				{
					Form_EditAction frm_EditAction = new Form_EditAction();
					frm_EditAction.Action.LoadAction(EditTarget[0].GetActionString(listBox_ActionPush.SelectedIndex));
					frm_EditAction.ShowDialog(this);

					if (frm_EditAction.DialogResult == DialogResult.OK)
					{
						EditTarget[0].SetActionString(listBox_ActionPush.SelectedIndex, frm_EditAction.Action.WriteAction());
					}
					frm_EditAction.Dispose();
				}
			}
			else if (type == 1)
			{
				if (listBox_ActionRelease.SelectedIndex >= 0)
				{
					Form_EditAction frm_EditAction = new Form_EditAction();
					frm_EditAction.Action.LoadAction(EditTarget[1].GetActionString(listBox_ActionRelease.SelectedIndex));
					frm_EditAction.ShowDialog(this);

					if (frm_EditAction.DialogResult == DialogResult.OK)
					{
						EditTarget[1].SetActionString(listBox_ActionRelease.SelectedIndex, frm_EditAction.Action.WriteAction());
					}
					frm_EditAction.Dispose();
				}
			}

			RefreshSequenceList();
		}
		#endregion

		#region ファイルを保存する
		private void SaveActiveSequence()
		{
			// Creates the sequenceset folder and an empty set file if missing; a nonzero error sum
			// skips the save, and a read-only file is reported instead of overwritten.
			int error = 0;
			error += CheckFileExists(Application.StartupPath + "\\sequenceset", 1);
			error += CheckFileExists(Application.StartupPath + "\\sequenceset\\" + ActiveSequenceSet + ".ini", 0);
			if (error == 0)
			{
				if ((File.GetAttributes(Application.StartupPath + "\\sequenceset\\" + ActiveSequenceSet + ".ini") & FileAttributes.ReadOnly)
					!= FileAttributes.ReadOnly)
				{
					SaveSequenceSet(ActiveSequenceSet);
				}
				else
				{
					MessageBox.Show("ファイルが読み取り専用です\r\n上書き保存する場合は、該当ファイルの読み取り専用属性を解除してください");
				}
			}
		}
		#endregion

		#region ファイル検索
		/// <summary>
		/// Depth first: the files of a folder are added before those of its subfolders.
		/// </summary>
		private void GetAllFiles(string folder, string searchPattern, ref ArrayList files)
		{
			string[] tempFiles = Directory.GetFiles(folder, searchPattern);
			files.AddRange(tempFiles);

			string[] dirs = Directory.GetDirectories(folder);
			foreach (var path in dirs)
			{
				GetAllFiles(path, searchPattern, ref files);
			}
		}
		#endregion

		#region シーケンス読込、保存

		/// <summary>
		/// シーケンスセットを読み込みます。
		/// </summary>
		/// <param name="str">シーケンスセット名を指定してください。</param>
		/// <returns>0 を返します</returns>
		/// <remarks>ファイルからシーケンスを読み込みます。</remarks>
		public int LoadSequenceSet(string str)
		{
			// DeviceType is passed on as the mode, so the loader uses the same slot mapping as the
			// grid; the return value is always 0.
			if (DeviceType == 0)
				SequenceFileIO.LoadSequenceSetting(str, ref Sequence, 0, key);
			else if (DeviceType == -1)
				SequenceFileIO.LoadSequenceSetting(str, ref Sequence, -1, key);
			return 0;
		}

		/// <summary>
		/// シーケンスセットを保存します。
		/// </summary>
		/// <param name="str">シーケンスセット名を指定してください。</param>
		/// <returns>0 を返します</returns>
		/// <remarks>ファイルにシーケンスを保存します。</remarks>
		public int SaveSequenceSet(string str)
		{
			// Mirrors LoadSequenceSet with the same mode and key list; the return value is always
			// 0.
			if (DeviceType == 0)
				SequenceFileIO.SaveSequenceSetting(str, ref Sequence, 0, key);
			else if (DeviceType == -1)
				SequenceFileIO.SaveSequenceSetting(str, ref Sequence, -1, key);
			return 0;
		}

		/// <summary>
		/// 指定したファイルまたはディレクトリが存在しない場合、ファイルまたはディレクトリを作成します。
		/// </summary>
		/// <param name="filename">ファイルパスか、ディレクトリパスを指定してください。</param>
		/// <param name="directory">ディレクトリならば 1 を、ファイルならば 0 を指定してください。</param>
		/// <returns>ファイルが作成されるかすでに存在すれば 0 、ファイル作成時に失敗すれば
		/// 1 、ディレクトリ作成時に失敗すれば 2 を返します。</returns>
		public int CheckFileExists(string filename, int directory)
		{
			// File.Exists is false for a directory, so a folder path always reaches
			// CreateDirectory, which leaves an existing folder as it is.
			if (!File.Exists(filename))
			{
				if (directory == 0)
				{
					// The parent folder is ensured first; failing that returns 2 without creating
					// the file.
					if (CheckFileExists(Path.GetDirectoryName(filename), 1) == 0)
					{
						try
						{
							// The new file is empty and written with code page 932; only
							// NotSupportedException is caught here, so other I/O errors reach the
							// caller.
							StreamWriter sw = new StreamWriter(filename, false, Encoding.GetEncoding(932));
							sw.Write("");
							sw.Close();
						}
						catch (NotSupportedException)
						{
							MessageBox.Show("ファイル名が不正です");
							return 1;
						}
					}
					else
					{
						return 2;
					}
				}
				else if (directory == 1)
				{
					try
					{
						Directory.CreateDirectory(filename);
					}
					catch (NotSupportedException)
					{
						MessageBox.Show("ディレクトリ名が不正です");
						return 2;
					}
				}
			}
			return 0;
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.button_OK = new System.Windows.Forms.Button();
			this.comboBox_Sequenceset = new System.Windows.Forms.ComboBox();
			this.button_delete = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label_SequenceName = new System.Windows.Forms.Label();
			this.textBox_SequenceName = new System.Windows.Forms.TextBox();
			this.panel_Push = new System.Windows.Forms.Panel();
			this.groupBox_Release = new System.Windows.Forms.GroupBox();
			this.button_DownRelease = new System.Windows.Forms.Button();
			this.listBox_ActionRelease = new System.Windows.Forms.ListBox();
			this.button_UpRelease = new System.Windows.Forms.Button();
			this.button_AddRelease = new System.Windows.Forms.Button();
			this.button_DelRelease = new System.Windows.Forms.Button();
			this.button_EditRelease = new System.Windows.Forms.Button();
			this.groupBox_Push = new System.Windows.Forms.GroupBox();
			this.button_DownPush = new System.Windows.Forms.Button();
			this.listBox_ActionPush = new System.Windows.Forms.ListBox();
			this.button_UpPush = new System.Windows.Forms.Button();
			this.button_AddPush = new System.Windows.Forms.Button();
			this.button_DelPush = new System.Windows.Forms.Button();
			this.button_EditPush = new System.Windows.Forms.Button();
			this.dataGridView_KeyList = new System.Windows.Forms.DataGridView();
			this.button_new = new System.Windows.Forms.Button();
			this.panel_Push.SuspendLayout();
			this.groupBox_Release.SuspendLayout();
			this.groupBox_Push.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_KeyList)).BeginInit();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(425, 351);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 60;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// comboBox_Sequenceset
			// 
			this.comboBox_Sequenceset.FormattingEnabled = true;
			this.comboBox_Sequenceset.Location = new System.Drawing.Point(92, 8);
			this.comboBox_Sequenceset.Name = "comboBox_Sequenceset";
			this.comboBox_Sequenceset.Size = new System.Drawing.Size(154, 20);
			this.comboBox_Sequenceset.TabIndex = 62;
			this.comboBox_Sequenceset.SelectedIndexChanged += new System.EventHandler(this.comboBox_Sequenceset_SelectedIndexChanged);
			// 
			// button_delete
			// 
			this.button_delete.Location = new System.Drawing.Point(293, 7);
			this.button_delete.Name = "button_delete";
			this.button_delete.Size = new System.Drawing.Size(40, 20);
			this.button_delete.TabIndex = 65;
			this.button_delete.Text = "削除";
			this.button_delete.UseVisualStyleBackColor = true;
			this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 12);
			this.label2.TabIndex = 66;
			this.label2.Text = "シーケンスセット";
			// 
			// label_SequenceName
			// 
			this.label_SequenceName.AutoSize = true;
			this.label_SequenceName.Location = new System.Drawing.Point(3, 6);
			this.label_SequenceName.Name = "label_SequenceName";
			this.label_SequenceName.Size = new System.Drawing.Size(64, 12);
			this.label_SequenceName.TabIndex = 70;
			this.label_SequenceName.Text = "シーケンス名";
			// 
			// textBox_SequenceName
			// 
			this.textBox_SequenceName.Location = new System.Drawing.Point(73, 3);
			this.textBox_SequenceName.Name = "textBox_SequenceName";
			this.textBox_SequenceName.Size = new System.Drawing.Size(169, 19);
			this.textBox_SequenceName.TabIndex = 72;
			this.textBox_SequenceName.TextChanged += new System.EventHandler(this.textBox_SequenceName_TextChanged);
			// 
			// panel_Push
			// 
			this.panel_Push.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.panel_Push.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Push.Controls.Add(this.groupBox_Release);
			this.panel_Push.Controls.Add(this.textBox_SequenceName);
			this.panel_Push.Controls.Add(this.groupBox_Push);
			this.panel_Push.Controls.Add(this.label_SequenceName);
			this.panel_Push.Location = new System.Drawing.Point(250, 34);
			this.panel_Push.Name = "panel_Push";
			this.panel_Push.Size = new System.Drawing.Size(250, 314);
			this.panel_Push.TabIndex = 74;
			// 
			// groupBox_Release
			// 
			this.groupBox_Release.Controls.Add(this.button_DownRelease);
			this.groupBox_Release.Controls.Add(this.listBox_ActionRelease);
			this.groupBox_Release.Controls.Add(this.button_UpRelease);
			this.groupBox_Release.Controls.Add(this.button_AddRelease);
			this.groupBox_Release.Controls.Add(this.button_DelRelease);
			this.groupBox_Release.Controls.Add(this.button_EditRelease);
			this.groupBox_Release.Location = new System.Drawing.Point(6, 170);
			this.groupBox_Release.Name = "groupBox_Release";
			this.groupBox_Release.Size = new System.Drawing.Size(236, 136);
			this.groupBox_Release.TabIndex = 77;
			this.groupBox_Release.TabStop = false;
			this.groupBox_Release.Text = "離したとき";
			// 
			// button_DownRelease
			// 
			this.button_DownRelease.Location = new System.Drawing.Point(191, 110);
			this.button_DownRelease.Name = "button_DownRelease";
			this.button_DownRelease.Size = new System.Drawing.Size(40, 20);
			this.button_DownRelease.TabIndex = 83;
			this.button_DownRelease.Text = "↓";
			this.button_DownRelease.UseVisualStyleBackColor = true;
			this.button_DownRelease.Click += new System.EventHandler(this.button_SeqDown_Click);
			// 
			// listBox_ActionRelease
			// 
			this.listBox_ActionRelease.FormattingEnabled = true;
			this.listBox_ActionRelease.ItemHeight = 12;
			this.listBox_ActionRelease.Location = new System.Drawing.Point(6, 18);
			this.listBox_ActionRelease.Name = "listBox_ActionRelease";
			this.listBox_ActionRelease.Size = new System.Drawing.Size(181, 112);
			this.listBox_ActionRelease.TabIndex = 74;
			this.listBox_ActionRelease.DoubleClick += new System.EventHandler(this.listBox_Action_MouseDoubleClick);
			// 
			// button_UpRelease
			// 
			this.button_UpRelease.Location = new System.Drawing.Point(191, 87);
			this.button_UpRelease.Name = "button_UpRelease";
			this.button_UpRelease.Size = new System.Drawing.Size(40, 20);
			this.button_UpRelease.TabIndex = 82;
			this.button_UpRelease.Text = "↑";
			this.button_UpRelease.UseVisualStyleBackColor = true;
			this.button_UpRelease.Click += new System.EventHandler(this.button_SeqUp_Click);
			// 
			// button_AddRelease
			// 
			this.button_AddRelease.Location = new System.Drawing.Point(191, 41);
			this.button_AddRelease.Name = "button_AddRelease";
			this.button_AddRelease.Size = new System.Drawing.Size(40, 20);
			this.button_AddRelease.TabIndex = 79;
			this.button_AddRelease.Text = "追加";
			this.button_AddRelease.UseVisualStyleBackColor = true;
			this.button_AddRelease.Click += new System.EventHandler(this.button_SeqAdd_Click);
			// 
			// button_DelRelease
			// 
			this.button_DelRelease.Location = new System.Drawing.Point(191, 64);
			this.button_DelRelease.Name = "button_DelRelease";
			this.button_DelRelease.Size = new System.Drawing.Size(40, 20);
			this.button_DelRelease.TabIndex = 81;
			this.button_DelRelease.Text = "削除";
			this.button_DelRelease.UseVisualStyleBackColor = true;
			this.button_DelRelease.Click += new System.EventHandler(this.button_SeqDel_Click);
			// 
			// button_EditRelease
			// 
			this.button_EditRelease.Location = new System.Drawing.Point(191, 18);
			this.button_EditRelease.Name = "button_EditRelease";
			this.button_EditRelease.Size = new System.Drawing.Size(40, 20);
			this.button_EditRelease.TabIndex = 80;
			this.button_EditRelease.Text = "編集";
			this.button_EditRelease.UseVisualStyleBackColor = true;
			this.button_EditRelease.Click += new System.EventHandler(this.button_SeqEdit_Click);
			// 
			// groupBox_Push
			// 
			this.groupBox_Push.Controls.Add(this.button_DownPush);
			this.groupBox_Push.Controls.Add(this.listBox_ActionPush);
			this.groupBox_Push.Controls.Add(this.button_UpPush);
			this.groupBox_Push.Controls.Add(this.button_AddPush);
			this.groupBox_Push.Controls.Add(this.button_DelPush);
			this.groupBox_Push.Controls.Add(this.button_EditPush);
			this.groupBox_Push.Location = new System.Drawing.Point(5, 28);
			this.groupBox_Push.Name = "groupBox_Push";
			this.groupBox_Push.Size = new System.Drawing.Size(236, 136);
			this.groupBox_Push.TabIndex = 76;
			this.groupBox_Push.TabStop = false;
			this.groupBox_Push.Text = "押したとき";
			// 
			// button_DownPush
			// 
			this.button_DownPush.Location = new System.Drawing.Point(191, 110);
			this.button_DownPush.Name = "button_DownPush";
			this.button_DownPush.Size = new System.Drawing.Size(40, 20);
			this.button_DownPush.TabIndex = 78;
			this.button_DownPush.Text = "↓";
			this.button_DownPush.UseVisualStyleBackColor = true;
			this.button_DownPush.Click += new System.EventHandler(this.button_SeqDown_Click);
			// 
			// listBox_ActionPush
			// 
			this.listBox_ActionPush.FormattingEnabled = true;
			this.listBox_ActionPush.ItemHeight = 12;
			this.listBox_ActionPush.Location = new System.Drawing.Point(6, 18);
			this.listBox_ActionPush.Name = "listBox_ActionPush";
			this.listBox_ActionPush.Size = new System.Drawing.Size(181, 112);
			this.listBox_ActionPush.TabIndex = 73;
			this.listBox_ActionPush.DoubleClick += new System.EventHandler(this.listBox_Action_MouseDoubleClick);
			// 
			// button_UpPush
			// 
			this.button_UpPush.Location = new System.Drawing.Point(191, 87);
			this.button_UpPush.Name = "button_UpPush";
			this.button_UpPush.Size = new System.Drawing.Size(40, 20);
			this.button_UpPush.TabIndex = 77;
			this.button_UpPush.Text = "↑";
			this.button_UpPush.UseVisualStyleBackColor = true;
			this.button_UpPush.Click += new System.EventHandler(this.button_SeqUp_Click);
			// 
			// button_AddPush
			// 
			this.button_AddPush.Location = new System.Drawing.Point(191, 41);
			this.button_AddPush.Name = "button_AddPush";
			this.button_AddPush.Size = new System.Drawing.Size(40, 20);
			this.button_AddPush.TabIndex = 74;
			this.button_AddPush.Text = "追加";
			this.button_AddPush.UseVisualStyleBackColor = true;
			this.button_AddPush.Click += new System.EventHandler(this.button_SeqAdd_Click);
			// 
			// button_DelPush
			// 
			this.button_DelPush.Location = new System.Drawing.Point(191, 64);
			this.button_DelPush.Name = "button_DelPush";
			this.button_DelPush.Size = new System.Drawing.Size(40, 20);
			this.button_DelPush.TabIndex = 76;
			this.button_DelPush.Text = "削除";
			this.button_DelPush.UseVisualStyleBackColor = true;
			this.button_DelPush.Click += new System.EventHandler(this.button_SeqDel_Click);
			// 
			// button_EditPush
			// 
			this.button_EditPush.Location = new System.Drawing.Point(191, 18);
			this.button_EditPush.Name = "button_EditPush";
			this.button_EditPush.Size = new System.Drawing.Size(40, 20);
			this.button_EditPush.TabIndex = 75;
			this.button_EditPush.Text = "編集";
			this.button_EditPush.UseVisualStyleBackColor = true;
			this.button_EditPush.Click += new System.EventHandler(this.button_SeqEdit_Click);
			// 
			// dataGridView_KeyList
			// 
			this.dataGridView_KeyList.AllowUserToAddRows = false;
			this.dataGridView_KeyList.AllowUserToDeleteRows = false;
			this.dataGridView_KeyList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_KeyList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView_KeyList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_KeyList.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_KeyList.Location = new System.Drawing.Point(6, 34);
			this.dataGridView_KeyList.Name = "dataGridView_KeyList";
			this.dataGridView_KeyList.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_KeyList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView_KeyList.RowTemplate.Height = 21;
			this.dataGridView_KeyList.Size = new System.Drawing.Size(240, 340);
			this.dataGridView_KeyList.TabIndex = 75;
			this.dataGridView_KeyList.SelectionChanged += new System.EventHandler(this.dataGridView_KeyList_SelectionChanged);
			// 
			// button_new
			// 
			this.button_new.Location = new System.Drawing.Point(250, 7);
			this.button_new.Name = "button_new";
			this.button_new.Size = new System.Drawing.Size(40, 20);
			this.button_new.TabIndex = 76;
			this.button_new.Text = "作成";
			this.button_new.UseVisualStyleBackColor = true;
			this.button_new.Click += new System.EventHandler(this.button_new_Click);
			// 
			// Form_SequenceSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(506, 378);
			this.Controls.Add(this.button_new);
			this.Controls.Add(this.dataGridView_KeyList);
			this.Controls.Add(this.panel_Push);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button_delete);
			this.Controls.Add(this.comboBox_Sequenceset);
			this.Controls.Add(this.button_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_UusbdSequenceSetting";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "シーケンス設定";
			this.Load += new System.EventHandler(this.Form_SequenceSetting_Load);
			this.panel_Push.ResumeLayout(false);
			this.panel_Push.PerformLayout();
			this.groupBox_Release.ResumeLayout(false);
			this.groupBox_Push.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_KeyList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
