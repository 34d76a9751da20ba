/*
 * A plain holder of the options that one conversion run reads: output folder, same-folder output,
 * accent amounts and opening results. Nothing is validated, and OutDirectory is used only when
 * SaveIdenticalSource is false.
 */
namespace B2MathTextConverter.Setting
{
	/// <summary>
	/// 数式アクセントコマンド変換の設定
	/// </summary>
	public class ConvertSetting
	{
		private string _outDirectory;
		private bool _saveIdenticalSource;
		/// <summary>
		/// Written unchanged into each accent command, and may be negative.
		/// </summary>
		private int _upNum;
		private int _shiftNum;
		private bool _isOpenConvertedFile;

		#region "プロパティ"

		// 出力フォルダ
		public string OutDirectory
		{
			get { return this._outDirectory; }
			set { this._outDirectory = value; }
		}

		// MC-B2テキストと同じフォルダに出力する
		public bool SaveIdenticalSource
		{
			get { return this._saveIdenticalSource; }
			set { this._saveIdenticalSource = value; }
		}

		// アップ量(1/1000 EM)
		public int UpNum
		{
			get { return this._upNum; }
			set { this._upNum = value; }
		}

		// シフト量(1/1000 EM)
		public int ShiftNum
		{
			get { return this._shiftNum; }
			set { this._shiftNum = value; }
		}

		// 変換終了後に変換済みのMC-B2テキストを開く
		public bool IsOpenConvertedFile
		{
			get { return this._isOpenConvertedFile; }
			set { this._isOpenConvertedFile = value; }
		}
		#endregion
	}
}
