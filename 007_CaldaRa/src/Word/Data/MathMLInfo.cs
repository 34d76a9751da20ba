namespace CaldaRa.Word.Data
{
	/// <summary>
	/// MathType 数式 1 つ分の MathML 変換結果
	/// (図形の代替テキスト "B2-WordIn MathML:n" の n がリストの位置)
	/// </summary>
	public class MathMLInfo
	{
		private int _status;
		private string _errorMessage = "";
		private string _mathML = "";

		public MathMLInfo()
		{
		}

		/// <summary>MathType API の戻り値 (0 で成功)</summary>
		public int Status { get { return _status; } set { _status = value; } }
		public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; } }
		public string MathML { get { return _mathML; } set { _mathML = value; } }
	}
}
