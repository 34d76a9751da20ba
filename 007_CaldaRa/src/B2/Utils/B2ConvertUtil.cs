using System.Text.RegularExpressions;

namespace CaldaRa.B2.Utils
{
	/// <summary>
	/// B2スタイル名・色名の変換
	/// </summary>
	public static class B2ConvertUtil
	{
		/// <summary>
		/// スタイル定義やタグ(P name {、&lt;"name"&gt;、name=値)の区切りになる文字
		/// </summary>
		private static Regex _illegalChars = new Regex("[\\s\"'<>{}=,;]");

		/// <summary>
		/// B2のスタイル名に使えない文字を置き換える（CSSの引用符とエスケープの\は外す）
		/// </summary>
		/// <param name="name">スタイル名</param>
		/// <param name="repl">置き換える文字</param>
		public static string FixIllegalName(string name, string repl)
		{
			if (string.IsNullOrEmpty(name)) return name;
			return _illegalChars.Replace(name.Trim('"').Replace("\\", ""), repl);
		}

		/// <summary>
		/// 色名をB2の色指定（"色名"）にする。未指定は"ブラック"
		/// </summary>
		public static string ToB2Color(string color)
		{
			if (string.IsNullOrEmpty(color) || color == "Default Value")
			{
				color = "ブラック";
			}
			return "\"" + color + "\"";
		}
	}
}
