using System.Collections;
using System.Collections.Generic;

namespace MagicKeypad01
{
	/// <summary>
	/// シーケンスデータの操作を一手に引き受ける
	/// </summary>
	public class SequenceSetManager
	{
		#region field, enum

		private const int keylimit = 320;
		/// <summary>
		/// 320 key slots, one column per sequenceSection. The size must match Constants.KeyLimit
		/// and SequencePerKey.
		/// </summary>
		private Sequence[,] sequenceSet = new Sequence[320, 4];

		private KeyList key = new KeyList();
		private Hashtable keyRepeatTable = null;

		private string sequenceSetName = "default";
		private string activeSequenceSetName = "";
		private Stack<string> previousSequenceSet = new Stack<string>();

		public enum sequenceSection : int
		{
			Push = 0,
			Free = 1,
			Hold = 2,
			Info = 3
		}

		public enum infoTableIndex : int
		{
			KeyRepeat = 1
		}

		public Hashtable KeyRepeatTable
		{
			get	{ return keyRepeatTable; }
			set	{ keyRepeatTable = value; }
		}

		#endregion

		/// <summary>
		/// キーリストを初期化する
		/// </summary>
		/// <returns>0 on success, 1 on fail</returns>
		public int ResetKeyList()
		{
			// Replaces the key list with an empty one; AddKeyList is then used to fill it.
			key = new KeyList();
			return 0;
		}

		/// <summary>
		/// キーリストの初期化後、新たに指定されたキーリストを登録する 
		/// </summary>
		/// <returns>0 on success, 1 on fail</returns>
		public int AddKeyList(KeyList addkey)
		{
			for(int i = 0; i < addkey.GetLength(); i++){
				key.AddData(addkey.GetData(i));
			}
			return 0;
		}


		/// <summary>
		/// infoの内容を引く
		/// </summary>
		/// <returns></returns>
		public Hashtable GetInfoTable(infoTableIndex index)
		{
			return GetInfoTable(index, key);
		}

		/// <summary>
		/// Empty Info slots get a new Sequence, so looking up a table also fills sequenceSet. Key
		/// codes of 320 or more throw IndexOutOfRangeException.
		/// </summary>
		public Hashtable GetInfoTable(infoTableIndex index, KeyList targetKey)
		{
			Hashtable table = new Hashtable();

			for(int i = 0; i < targetKey.GetLength(); i++){
				if(sequenceSet[targetKey.GetData(i), (int)sequenceSection.Info] == null){
					sequenceSet[targetKey.GetData(i), (int)sequenceSection.Info] = new Sequence();
				}

				table[targetKey.GetData(i)] = sequenceSet[targetKey.GetData(i), (int)sequenceSection.Info].GetInfo((int)index);
			}
			return table;
		}

		public Sequence GetSequence(int index, int state)
		{
			// An out-of-range index or state returns a new empty Sequence rather than throwing. An
			// in-range slot that was never filled still returns null.
			if(index < 0 || index >= keylimit || state < (int)sequenceSection.Push || state > (int)sequenceSection.Info){
				return new Sequence();
			}
			return sequenceSet[index, state];
		}


		/// <summary>
		/// 設定ファイルに記録してあるパターンファイルを開き、配列に定義する
		/// </summary>
		/// <returns>0 on success, 1 on failure</returns>
		public int LoadStartupSequenceSet()
		{
			if(Global.Setting.RestoreLastSequenceSet == 1){
				LoadSequenceSet(Global.Setting.LastSequenceSet);
				activeSequenceSetName = Global.Setting.LastSequenceSet;
			}
			else{
				LoadSequenceSet(Global.Setting.SequenceSet);
				activeSequenceSetName = Global.Setting.SequenceSet;
			}
			return 0;
		}

		/// <summary>
		/// activeなsequence setの名前を取得する
		/// </summary>
		/// <returns>current sequence set name</returns>
		public string GetActiveSequenceSet()
		{
			return activeSequenceSetName;
		}

		/// <summary>
		/// activeなsequence setを変更する
		/// </summary>
		/// <returns>0 on success, 1 on failure</returns>
		public int SetActiveSequenceSet(string filename)
		{
			if(Global.infoWindow != null){
				Global.infoWindow.SetText(filename);
			}
			LoadSequenceSet(filename);
			activeSequenceSetName = filename;
			return 0;
		}

		/// <summary>
		/// activeなsequence setを変更、stackに保存する
		/// </summary>
		/// <returns>0 on success, 1 on failure</returns>
		public int SetActiveSetWithStackManage(string filename)
		{
			// The old name is pushed even when it matches the new one, so going back may show the
			// same set.
			previousSequenceSet.Push(activeSequenceSetName);
			return SetActiveSequenceSet(filename);
		}

		/// <summary>
		/// activeなsequence setの変更履歴を戻す
		/// </summary>
		/// <returns>0 on success, -1 when there is no history</returns>
		public int LoadPreviousSequenceSet()
		{
			if(previousSequenceSet.Count > 0){
				SetActiveSequenceSet(previousSequenceSet.Pop());
				return 0;
			}
			// Returns -1 when the history is empty, and the active set stays as it is.
			return -1;
		}

		/// <summary>
		/// activeなsequence setの変更履歴を削除
		/// </summary>
		/// <returns>0 on success, 1 on failure</returns>
		public int ResetPreviousSequenceSet()
		{
			previousSequenceSet.Clear();
			return 0;
		}

		/// <summary>
		/// 指定されたセットを読み込み、内部の配列に定義する
		/// </summary>
		/// <returns>0 on success, 1 on failure</returns>
		public int LoadSequenceSet(string filename)
		{
			SequenceFileIO.LoadSequenceSetting(filename, ref sequenceSet, key);
			// The key repeat table is rebuilt after each load so it follows the new set's Info
			// column.
			KeyRepeatTable = GetInfoTable(infoTableIndex.KeyRepeat);
			return 0;
		}

		/// <summary>
		/// 指定されたファイルにシーケンスセットを書き込む
		/// </summary>
		/// <returns>0 on success, 1 on failure</returns>
		public int SaveSequenceSet(string filename)
		{
			SequenceFileIO.SaveSequenceSetting(filename, ref sequenceSet, key);
			return 0;
		}
	}
}
