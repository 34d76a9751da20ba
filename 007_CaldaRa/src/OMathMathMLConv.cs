/*
 * Converts a MathML tree into B2 math command text by walking the elements recursively.
 * GetB2MathStr parses the text, checks that the root is math and calls Write. Write dispatches on
 * each element's local name to WriteToken, WriteCommand/WriteArg, WriteFenced or WriteTable, and
 * all of them append to one StringBuilder. Characters pass through WriteChar, which merges
 * neighbouring characters that share a command by remembering the last command and where it ended.
 * The instance also counts characters and tracks whether any structural command was written, which
 * gives textOnlyCharNum. An unexpected element name, prefix or child count throws, so no partial
 * result is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace CaldaRa
{
	//========================================================================================
	// クラス：OMathMathMLConv
	//========================================================================================

	/// <summary>
	/// MathML の数式を MC-B2 の数式文字列に変換するクラス。
	/// </summary>
	/// <remarks>
	/// B2 数式文字列の書式（{x} は B2 数式文字列、英字コマンドの後に空白は入れない）
	///   数式全体      &lt;MATH&gt;…&lt;/MATH&gt;（b2MathText。b2MathStr は囲みなし）
	///   文字          \_mli / \_mri（斜体）、\_mls / \_mrs（立体）、\_mbi（太字斜体）、\_mbs（太字）の後に
	///                 4桁16進の文字コードを続ける。l はライト（mathKind 0）、r はレギュラー（mathKind 1）。
	///                 1文字の mi は斜体、mn・mo・mtext・複数文字の mi は立体、mathvariant があればそれに従う。
	///                 積分記号 ∫ は斜体の e460、∑ は立体の 2211（B2MathTextProcessor が字形を切り替える）。
	///   分数          \_fr{分子}{分母}
	///   上付き・下付き \_sp{底}{上}、\_sb{底}{下}、\_sbp{底}{下}{上}
	///   根号          \_sq{中身}（平方根）、\_rt{指数}{中身}
	///   括弧          \_fe{開き}{中身}{閉じ}（区切り文字は中身の中に立体文字で入る。括弧なしは {}）
	///   大型演算子    \_op{演算子}{下限}{上限}（上下に添える）、\_ops{演算子}{下限}{上限}（右肩に添える）。
	///                 無い限度は {}、被演算子はその後ろに続く
	///   上下の記号    \_ov{底}{上}、\_un{底}{下}、\_uo{底}{下}{上}
	///   アクセント    \_ac(0,0){底}{記号}（上）、\_acu(0,0){底}{記号}（下）。(アップ量,シフト量) は 1/1000em
	///   行列          \_tb(行数,列数){要素}{要素}…（行の順に並べる）
	/// </remarks>
	public class OMathMathMLConv
	{
		/// <summary>大型演算子として扱う文字</summary>
		private const string LargeOperators = "\u2211\u220f\u2210\u222b\u222c\u222d\u222e\u22c0\u22c1\u22c2\u22c3";

		/// <summary>読み込む MathML 要素の名前空間接頭辞</summary>
		private string _prefix;
		/// <summary>立体・斜体の文字コマンド</summary>
		private string _romanCmd;
		/// <summary>
		/// Chosen once in the constructor from mathKind: 1 selects the regular \_mri/\_mrs
		/// commands, and any other value selects the light \_mli/\_mls commands.
		/// </summary>
		private string _italicCmd;

		/// <summary>変換結果</summary>
		private StringBuilder _b2Math = new StringBuilder();
		/// <summary>末尾の文字コマンドとその終わりの位置（同じコマンドの文字は1つにまとめる）</summary>
		private string _lastCmd;
		/// <summary>
		/// Starting at -1 guarantees that the first character always writes its command, because
		/// the buffer length is never -1.
		/// </summary>
		private int _lastCmdEnd = -1;

		/// <summary>文字数と、文字だけの数式かどうか</summary>
		private int _charNum;
		/// <summary>
		/// Stays true until a structural command (fraction, root, script, fence, table) is written.
		/// Token characters alone never clear it.
		/// </summary>
		private bool _textOnly = true;

		/// <summary>
		/// The constructor is private, so each GetB2MathStr call gets a fresh instance; the buffer
		/// and the merge state must not carry over between formulas.
		/// </summary>
		private OMathMathMLConv(string prefix, int mathKind)
		{
			this._prefix = prefix;
			this._romanCmd = (mathKind == 1) ? "\\_mrs" : "\\_mls";
			this._italicCmd = (mathKind == 1) ? "\\_mri" : "\\_mli";
		}

		//--------------------------------------------------------------------------------
		// 関数：GetB2MathStr
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MathML を B2 の数式文字列に変換します。読めない MathML は例外になります。
		/// </summary>
		/// <param name="mathML">MathML（ルートは math 要素）</param>
		/// <param name="prefix">MathML 要素の名前空間接頭辞。null の場合はルートの math 要素の接頭辞
		/// （OMML2MML.XSL の MathML は "mml"、MathType の MathML は無し）</param>
		/// <param name="mathKind">1：OpenType レギュラー（\_mri 等）、それ以外：ライト（\_mli 等）</param>
		/// <param name="textOnlyCharNum">文字だけの数式の場合その文字数、それ以外は 0</param>
		/// <param name="b2MathStr">B2 数式文字列</param>
		/// <param name="b2MathText">テキストに置く形（&lt;MATH&gt; で囲んだもの）</param>
		public static void GetB2MathStr(string mathML, string prefix, int mathKind, out int textOnlyCharNum, out string b2MathStr, out string b2MathText)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the input are not fetched
			// while loading.
			doc.XmlResolver = null;
			doc.LoadXml(mathML);

			// A null prefix falls back to the root's own prefix. For a root written mml:math, only
			// mml: elements are accepted; for an unprefixed root, only unprefixed elements are
			// accepted.
			OMathMathMLConv conv = new OMathMathMLConv(prefix ?? doc.DocumentElement.Prefix, mathKind);
			if (conv.GetName(doc.DocumentElement) != "math")
				throw conv.CreateError(doc.DocumentElement);
			conv.WriteChildren(doc.DocumentElement);

			// For example, <math><mi>x</mi><mn>2</mn></math> gives 2 here, while wrapping them in
			// msup gives 0 because \_sp was written.
			textOnlyCharNum = conv._textOnly ? conv._charNum : 0;
			b2MathStr = conv._b2Math.ToString();
			b2MathText = "<MATH>" + b2MathStr + "</MATH>";
		}

		/// <summary>
		/// 要素の名前（接頭辞が違う場合は null）を返します。
		/// </summary>
		private string GetName(XmlElement elem)
		{
			// The prefix must match exactly. An element with any other prefix gets null, which
			// Write sends to the default case and so to an exception.
			return (elem.Prefix == this._prefix) ? elem.LocalName : null;
		}

		private Exception CreateError(XmlElement elem)
		{
			return new Exception("数式（MathML）を変換できません。対応していない要素 [" + elem.Name + "] があります。");
		}

		/// <summary>
		/// 子要素を返します。count が 0 以上の場合は、その数でなければ例外になります。
		/// </summary>
		private List<XmlElement> GetChildren(XmlElement elem, int count)
		{
			List<XmlElement> children = new List<XmlElement>();
			foreach (XmlNode node in elem.ChildNodes)
			{
				if (node is XmlElement)
					children.Add((XmlElement)node);
			}
			// A count of -1 accepts any number of children. Text, whitespace and comment nodes are
			// never counted or returned.
			if (count >= 0 && children.Count != count)
				throw this.CreateError(elem);
			return children;
		}

		private void WriteChildren(XmlElement elem)
		{
			foreach (XmlElement child in this.GetChildren(elem, -1))
				this.Write(child);
		}

		/// <summary>
		/// コマンドの引数を {…} で書き出します。
		/// </summary>
		private void WriteArg(XmlElement elem)
		{
			// A null element gives an empty {} argument; this is how missing operator limits and
			// padded table cells are written.
			this._b2Math.Append("{");
			if (elem != null)
				this.Write(elem);
			this._b2Math.Append("}");
		}

		private void WriteCommand(string command, params XmlElement[] args)
		{
			// Writing any command marks the formula as not plain text, even a table header written
			// with no arguments.
			this._textOnly = false;
			this._b2Math.Append(command);
			foreach (XmlElement arg in args)
				this.WriteArg(arg);
		}

		//--------------------------------------------------------------------------------
		// 関数：Write
		//--------------------------------------------------------------------------------
		/// <summary>
		/// MathML 要素を B2 数式文字列にして書き出します。
		/// </summary>
		private void Write(XmlElement elem)
		{
			List<XmlElement> args;
			switch (this.GetName(elem))
			{
				// These containers add nothing themselves; their children are written in order.
				// mtd is reached when WriteTable passes a cell to WriteArg.
				case "mrow":
				case "mstyle":
				case "mpadded":
				case "merror":
				case "mtd":
					this.WriteChildren(elem);
					break;
				case "semantics":
					// 注釈（annotation）は書き出さない
					args = this.GetChildren(elem, -1);
					// Only the first child (the presentation markup) is written; every later child
					// is skipped.
					if (args.Count > 0)
						this.Write(args[0]);
					break;
				case "mspace":
					// mspace writes nothing, so spacing in the source is lost.
					break;
				case "mi":
				case "mn":
				case "mo":
				case "mtext":
					this.WriteToken(elem);
					break;
				case "mfrac":
					args = this.GetChildren(elem, 2);
					this.WriteCommand("\\_fr", args[0], args[1]);
					break;
				case "msqrt":
					// Unlike mroot, msqrt takes any number of children and writes them all inside
					// one argument.
					this._textOnly = false;
					this._b2Math.Append("\\_sq{");
					this.WriteChildren(elem);
					this._b2Math.Append("}");
					break;
				case "mroot":
					args = this.GetChildren(elem, 2);
					// The arguments are swapped because MathML's mroot puts the base first and the
					// index second, while \_rt takes the index first.
					this.WriteCommand("\\_rt", args[1], args[0]);
					break;
				case "msup":
					args = this.GetChildren(elem, 2);
					// A large operator with only a superscript becomes \_ops with an empty lower
					// limit. For example, ∑ with superscript n gives \_ops{∑}{}{n}.
					if (this.IsLargeOperator(args[0]))
						this.WriteCommand("\\_ops", args[0], null, args[1]);
					else
						this.WriteCommand("\\_sp", args[0], args[1]);
					break;
				case "msub":
					args = this.GetChildren(elem, 2);
					if (this.IsLargeOperator(args[0]))
						this.WriteCommand("\\_ops", args[0], args[1], null);
					else
						this.WriteCommand("\\_sb", args[0], args[1]);
					break;
				case "msubsup":
					args = this.GetChildren(elem, 3);
					// Both commands take the sub-script before the super-script, the same order as
					// msubsup's children.
					this.WriteCommand(this.IsLargeOperator(args[0]) ? "\\_ops" : "\\_sbp", args[0], args[1], args[2]);
					break;
				case "mover":
					args = this.GetChildren(elem, 2);
					// The accent test comes before the large-operator test, and only the exact
					// value "true" counts as an accent.
					if (elem.GetAttribute("accent") == "true")
						this.WriteCommand("\\_ac(0,0)", args[0], args[1]);
					else if (this.IsLargeOperator(args[0]))
						this.WriteCommand("\\_op", args[0], null, args[1]);
					else
						this.WriteCommand("\\_ov", args[0], args[1]);
					break;
				case "munder":
					args = this.GetChildren(elem, 2);
					if (elem.GetAttribute("accentunder") == "true")
						this.WriteCommand("\\_acu(0,0)", args[0], args[1]);
					else if (this.IsLargeOperator(args[0]))
						this.WriteCommand("\\_op", args[0], args[1], null);
					else
						this.WriteCommand("\\_un", args[0], args[1]);
					break;
				case "munderover":
					args = this.GetChildren(elem, 3);
					// Both commands take the under-script before the over-script, matching
					// munderover's children.
					this.WriteCommand(this.IsLargeOperator(args[0]) ? "\\_op" : "\\_uo", args[0], args[1], args[2]);
					break;
				case "mfenced":
					this.WriteFenced(elem);
					break;
				case "mtable":
					this.WriteTable(elem);
					break;
				default:
					// Unknown names land here, and so does null, the value GetName gives for a
					// mismatched prefix.
					throw this.CreateError(elem);
			}
		}

		/// <summary>
		/// 大型演算子（∑、∫ など1文字の mo）かどうかを返します。
		/// </summary>
		private bool IsLargeOperator(XmlElement elem)
		{
			List<XmlElement> children = this.GetChildren(elem, -1);
			// An mrow with exactly one child is unwrapped recursively, so <mrow><mo>∑</mo></mrow>
			// still counts as a large operator.
			if (this.GetName(elem) == "mrow" && children.Count == 1)
				return this.IsLargeOperator(children[0]);

			string text = elem.InnerText.Trim();
			// Only an mo holding a single character from LargeOperators qualifies; an mi, or text
			// of two or more characters, does not.
			return (this.GetName(elem) == "mo" && text.Length == 1 && LargeOperators.IndexOf(text) >= 0);
		}

		//--------------------------------------------------------------------------------
		// 関数：WriteToken
		//--------------------------------------------------------------------------------
		/// <summary>
		/// mi・mn・mo・mtext の文字を文字コマンドと文字コードで書き出します。
		/// </summary>
		private void WriteToken(XmlElement elem)
		{
			// Trim removes only surrounding whitespace; spaces inside the text are written as
			// characters.
			string text = elem.InnerText.Trim();

			string command = this._romanCmd;
			switch (elem.GetAttribute("mathvariant"))
			{
				case "bold":
					command = "\\_mbs";
					break;
				case "bold-italic":
					command = "\\_mbi";
					break;
				case "italic":
					command = this._italicCmd;
					break;
				// A missing mathvariant attribute reads as "". Then a one-character mi becomes
				// italic. Any other value, such as "normal", keeps the roman command.
				case "":
					if (elem.LocalName == "mi" && text.Length == 1)
						command = this._italicCmd;
					break;
			}

			// Characters U+2061 to U+2064 are skipped and not counted. Every other character
			// becomes four lowercase hex digits, for example 'x' becomes 0078. A character outside
			// the BMP arrives as two surrogate chars and gives two codes.
			foreach (char c in text)
			{
				// 関数適用などの見えない演算子は書き出さない
				if (c >= '\u2061' && c <= '\u2064')
					continue;

				// The integral sign always uses the italic command with a fixed code, whatever its
				// mathvariant says.
				if (c == '\u222b')
					this.WriteChar(this._italicCmd, "e460");
				else
					this.WriteChar(command, ((int)c).ToString("x4"));
				this._charNum++;
			}
		}

		private void WriteChar(string command, string code)
		{
			// A command is written again only if it changed or other text was appended since. For
			// example, "ab" under \_mls gives \_mls00610062, but a { in between forces the command
			// to be repeated.
			if (command != this._lastCmd || this._lastCmdEnd != this._b2Math.Length)
				this._b2Math.Append(command);
			this._b2Math.Append(code);
			this._lastCmd = command;
			this._lastCmdEnd = this._b2Math.Length;
		}

		/// <summary>
		/// 立体の文字列を {…} で書き出します。
		/// </summary>
		private void WriteTextArg(string text)
		{
			this._b2Math.Append("{");
			foreach (char c in text)
				this.WriteChar(this._romanCmd, ((int)c).ToString("x4"));
			this._b2Math.Append("}");
		}

		//--------------------------------------------------------------------------------
		// 関数：WriteFenced
		//--------------------------------------------------------------------------------
		/// <summary>
		/// mfenced を \_fe{開き}{中身}{閉じ} で書き出します。属性の既定値は MathML の "(" ")" ","。
		/// </summary>
		private void WriteFenced(XmlElement elem)
		{
			string open = elem.HasAttribute("open") ? elem.GetAttribute("open") : "(";
			string close = elem.HasAttribute("close") ? elem.GetAttribute("close") : ")";
			string separators = elem.HasAttribute("separators") ? elem.GetAttribute("separators") : ",";
			// Spaces are removed so that a value like ", ;" gives the separators ',' and ';'.
			separators = separators.Replace(" ", "");

			this._textOnly = false;
			this._b2Math.Append("\\_fe");
			this.WriteTextArg(open.Trim());
			this._b2Math.Append("{");
			List<XmlElement> items = this.GetChildren(elem, -1);
			for (int i = 0; i < items.Count; i++)
			{
				// 区切り文字が要素より少ない場合は最後の区切り文字を繰り返す
				if (i > 0 && separators.Length > 0)
				{
					// For separators ";," and four items, the separators written are ';' before
					// item 2, then ',' before items 3 and 4, because the last one repeats. An
					// empty separators value writes none.
					char sep = separators[Math.Min(i - 1, separators.Length - 1)];
					this.WriteChar(this._romanCmd, ((int)sep).ToString("x4"));
				}
				this.Write(items[i]);
			}
			this._b2Math.Append("}");
			this.WriteTextArg(close.Trim());
		}

		//--------------------------------------------------------------------------------
		// 関数：WriteTable
		//--------------------------------------------------------------------------------
		/// <summary>
		/// mtable を \_tb(行数,列数){要素}… で書き出します。足りない要素は {} で埋めます。
		/// </summary>
		private void WriteTable(XmlElement elem)
		{
			List<XmlElement> rows = this.GetChildren(elem, -1);
			int colNum = 0;
			foreach (XmlElement row in rows)
			{
				if (this.GetName(row) != "mtr")
					throw this.CreateError(row);
				// The column count is the longest row's cell count. Rows of 2 and 3 cells give
				// \_tb(2,3), and the short row gets one extra {}.
				colNum = Math.Max(colNum, this.GetChildren(row, -1).Count);
			}

			// Every non-mtr child has already thrown by now, so rows.Count counts only real rows.
			this.WriteCommand("\\_tb(" + rows.Count + "," + colNum + ")");
			foreach (XmlElement row in rows)
			{
				List<XmlElement> cells = this.GetChildren(row, -1);
				// Cells are written row by row; each cell goes through Write, so an mtd's children
				// are unwrapped there.
				for (int i = 0; i < colNum; i++)
					this.WriteArg(i < cells.Count ? cells[i] : null);
			}
		}
	}
}
