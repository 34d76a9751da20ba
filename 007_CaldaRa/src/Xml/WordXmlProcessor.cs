/*
 * Rewrites the XML form of an exported document in place so a later stage can emit B2 text.
 * Setters supply the settings, the equation lists and the print size; each public step then walks
 * the document with XPath and replaces, wraps or removes nodes. Commands are inserted as CDATA
 * inside b2cmd elements, and text escaping only visits plain text nodes, so inserted commands are
 * never escaped. Some steps read what others produced: WrapAllComments looks for eq spans made
 * earlier in ProcessXmlBySetting. Selections are snapshotted before the document is changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using CaldaRa.B2;
using CaldaRa.Configuration;
using CaldaRa.Setting;
using CaldaRa.Setting.Option;
using CaldaRa.Setting.Option.Comment;
using CaldaRa.Word.Data;

namespace CaldaRa.Xml
{
	/// <summary>
	/// Word文書のXML(QuareNexで変換したHTML)を、MC-B2テキスト出力用に加工するクラス。
	/// 付ける属性・CDATAコマンドは Resources/WordXmlToB2Text.xsl の先頭に書いた書式に従います。
	/// </summary>
	public class WordXmlProcessor
	{
		/// <summary>MathType数式の代替テキストの接頭辞（WordToHTMLが付ける）</summary>
		private const string MathMLAltPrefix = "B2-WordIn MathML:";

		/// <summary>割注（Wordの「2行で1行」）の文字を囲む要素のXPath</summary>
		private const string CrackNoteXPath = "//body//span[contains(@style,'mso-text-combine-id')]";

		/// <summary>段落スタイルの種類ごとのクラス属性名（styleIDの接頭辞→属性名）</summary>
		private static readonly string[,] _paraKindAttrs = {
			{ "MsoToc", "co_class" }, { "MsoIndex", "in_class" },
			{ "MsoTableofFigures", "fi_class" }, { "MsoCaption", "ca_class" } };

		/// <summary>
		/// _setting starts with a default instance; the equation lists and the text processor stay
		/// null until set, and the code checks them for null before use.
		/// </summary>
		private ConvertSetting _setting = new ConvertSetting();
		private B2MathTextProcessor _mathTextProcessor;
		private List<MathMLInfo> _mathMLList;
		private List<string> _oMathList;
		private LenSize _printWidth;
		private LenSize _printHeight;
		private XmlNamespaceManager _nsManager;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WordXmlProcessor()
		{
			// Registers the o, v and w prefixes so XPath passed through NsManager can select
			// prefixed nodes.
			_nsManager = new XmlNamespaceManager(new NameTable());
			_nsManager.AddNamespace("o", "urn:schemas-microsoft-com:office:office");
			_nsManager.AddNamespace("v", "urn:schemas-microsoft-com:vml");
			_nsManager.AddNamespace("w", "urn:schemas-microsoft-com:office:word");
		}

		#region プロパティ
		/// <summary>全体の環境設定</summary>
		public ConvertSetting Setting
		{
			set { _setting = value; }
		}

		/// <summary>B2置換式文字列変換クラス</summary>
		public B2MathTextProcessor MathTextProcessor
		{
			set { _mathTextProcessor = value; }
		}

		/// <summary>MathType数式のMathMLリスト（代替テキストの番号で引く）</summary>
		public List<MathMLInfo> MathMLList
		{
			set { _mathMLList = value; }
		}

		/// <summary>数式ビルダの数式のB2数式文字列リスト（文書内の出現順）</summary>
		public List<string> OMathList
		{
			set { _oMathList = value; }
		}

		/// <summary>版面の幅</summary>
		public LenSize PrintWidth
		{
			set { _printWidth = value; }
		}

		/// <summary>版面の高さ</summary>
		public LenSize PrintHeight
		{
			set { _printHeight = value; }
		}

		/// <summary>名前空間管理クラス</summary>
		public XmlNamespaceManager NsManager
		{
			get { return _nsManager; }
		}
		#endregion

		/// <summary>
		/// B2の数式文字列を、Gam（グループ囲み数式）用に変換して返します。
		/// 数式全体をグループ囲みコマンド &lt;G&gt;…&lt;/G&gt; で囲みます。
		/// </summary>
		/// <param name="B2MathStr">B2の数式文字列</param>
		public string ConvertB2GMath(string B2MathStr)
		{
			// Null, empty and already grouped strings come back unchanged, so applying it twice
			// does not double-wrap: "x" becomes "<G>x</G>" and then stays so.
			if (string.IsNullOrEmpty(B2MathStr) || B2MathStr.StartsWith("<G>"))
				return B2MathStr;
			return "<G>" + B2MathStr + "</G>";
		}

		/// <summary>
		/// 縦組みのマスター文書用に、指定要素へ方向属性 direction="tb" を付けます。
		/// </summary>
		/// <param name="doc">処理対象のXMLドキュメント</param>
		/// <param name="xpath">対象要素のXPath</param>
		public void AddDirectionAttrNode(XmlDocument doc, string xpath)
		{
			// Sets or overwrites the attribute on every match; a selection with no matches changes
			// nothing.
			foreach (XmlElement elem in doc.SelectNodes(xpath))
				elem.SetAttribute("direction", "tb");
		}

		/// <summary>
		/// 脚注・文末脚注を、参照位置に置いた脚注コマンド &lt;SFX1&gt;…&lt;/SFX1&gt;（文末脚注は SFX2）に変換します。
		/// </summary>
		/// <param name="doc">処理対象のXMLドキュメント</param>
		public void ConvertFootNoteCommand(XmlDocument doc)
		{
			// Footnotes and endnotes are handled in one pass; only the tag pair differs by note
			// kind.
			InlineNotes(doc, "<SFX1>", "</SFX1>", "<SFX2>", "</SFX2>");
		}

		/// <summary>
		/// 脚注を取り出した脚注マスター文書用のXMLドキュメントを作成し、元の文書から脚注を削除します。
		/// </summary>
		/// <param name="convDoc">変換元のXMLドキュメント</param>
		/// <param name="wordFileName">Word文書名</param>
		/// <returns>脚注のXMLドキュメント。脚注が無い場合は null</returns>
		public XmlDocument CreateFootNoteXmlDocument(XmlDocument convDoc, string wordFileName)
		{
			// Selects paragraphs and tables in footnote divs that are not inside another table,
			// since nested ones travel with their table. It copies them, then removes the whole
			// footnote list from convDoc.
			return ExtractXmlDocument(convDoc, "//div[@style='mso-element:footnote']//p[not(ancestor::table)] | //div[@style='mso-element:footnote']//table[not(ancestor::table)]",
				"//div[@style='mso-element:footnote-list']", wordFileName, "脚注");
		}

		/// <summary>
		/// 表組を取り出した取出し文書用のXMLドキュメントを作成し、元の文書から表組を削除します。
		/// </summary>
		/// <param name="convDoc">変換元のXMLドキュメント</param>
		/// <param name="wordFileName">Word文書名</param>
		/// <returns>表組のXMLドキュメント。表組が無い場合は null</returns>
		public XmlDocument CreateListXmlDocument(XmlDocument convDoc, string wordFileName)
		{
			// The select and remove paths are the same, so every table with a tb_class attribute
			// is copied to the new document and then removed from convDoc.
			return ExtractXmlDocument(convDoc, "//table[@tb_class]", "//table[@tb_class]", wordFileName, "表組");
		}

		/// <summary>
		/// 本文のテキストに含まれる「\」「&lt;」「&gt;」を「\」でエスケープします（CDATAのコマンドは対象外）。
		/// </summary>
		/// <param name="doc">処理対象のXMLドキュメント</param>
		public void EscapeAllNodeText(XmlDocument doc)
		{
			// $0 puts the matched character back after a backslash, so a<b becomes a\<b; CDATA
			// commands are skipped because TextNodes returns only plain text.
			foreach (XmlNode node in TextNodes(doc))
				node.Value = Regex.Replace(node.Value, @"[\\<>]", @"\$0");
		}

		/// <summary>
		/// 値が空の段落クラス属性（pa_class, co_class, in_class, fi_class, ca_class）を削除します。
		/// </summary>
		/// <param name="doc">処理対象のXMLドキュメント</param>
		public void RemoveEmptyParaClassAttr(XmlDocument doc)
		{
			// normalize-space makes whitespace-only values count as empty; the snapshot from Nodes
			// keeps removal from disturbing the loop.
			foreach (XmlAttribute attr in Nodes(doc, "//@*[(name()='pa_class' or name()='co_class' or name()='in_class' or name()='fi_class' or name()='ca_class') and normalize-space(.)='']"))
				attr.OwnerElement.Attributes.Remove(attr);
		}

		/// <summary>
		/// スタイルXMLの各スタイルに、本文で使われているかどうかを表す used="true|false" を付けます。
		/// </summary>
		/// <param name="convDoc">変換対象のXMLドキュメント</param>
		/// <param name="styleDoc">スタイルXMLドキュメント（null の場合は何もしない）</param>
		public void AddStyleUseFlg(XmlDocument convDoc, XmlDocument styleDoc)
		{
			if (styleDoc == null)
				return;

			foreach (XmlElement style in styleDoc.SelectNodes("//style"))
			{
				bool used = false;
				foreach (XmlElement element in style.SelectNodes("element[@xpath]"))
				{
					// Each element xpath is evaluated under body only, so a style found only
					// outside body counts as unused; the first hit ends the search.
					if (convDoc.SelectSingleNode("//body//" + element.GetAttribute("xpath")) != null)
					{
						used = true;
						break;
					}
				}
				style.SetAttribute("used", used ? "true" : "false");
			}
		}

		/// <summary>
		/// Wordのスタイル(class)をB2のスタイル名の属性に置き換えます。
		/// 段落・見出しは pa_class（目次・索引・図表目次・図表番号は機能設定に応じ co_class/in_class/fi_class/ca_class）、
		/// 文字は ch_class、表組はリストスタイル名を指定する設定のとき stylename。見出し要素(h1～h9)は p にします。
		/// </summary>
		/// <param name="convDoc">変換対象のXMLドキュメント</param>
		/// <param name="styleDoc">スタイルXMLドキュメント</param>
		public void ReplaceStyleID(XmlDocument convDoc, XmlDocument styleDoc)
		{
			FunctionSetting fSetting = _setting.OptionSetting.FunctionSetting;
			// Positions line up with the rows of _paraKindAttrs: 0 table of contents, 1 index, 2
			// table of figures, 3 caption.
			bool[] kindOn = { fSetting.Contents, fSetting.Index, fSetting.FigureContents, fSetting.Caption };

			foreach (XmlElement style in styleDoc.SelectNodes("//style"))
			{
				XmlElement nameNode = style.SelectSingleNode("mso-style-name") as XmlElement;
				// Styles without a non-empty mso-style-name val are skipped, because that value is
				// what gets written onto the body elements.
				if (nameNode == null || nameNode.GetAttribute("val").Length == 0)
					continue;

				string attrName;
				switch (style.GetAttribute("kind"))
				{
					case "ParagraphStyle":
					case "HeadingStyle":
						attrName = "pa_class";
						string styleID = style.GetAttribute("styleID");
						// Only enabled kinds override pa_class: styleID MsoToc1 becomes co_class
						// when Contents is on and stays pa_class when it is off.
						for (int i = 0; i < kindOn.Length; i++)
						{
							if (kindOn[i] && styleID.StartsWith(_paraKindAttrs[i, 0]))
								attrName = _paraKindAttrs[i, 1];
						}
						break;
					case "CharacterStyle":
						attrName = "ch_class";
						break;
					case "ListStyle":
						// Table styles are written only when the list setting asks for style
						// names; continue here moves on to the next style.
						if (!_setting.OptionSetting.ListSetting.SpecifyListStyleName)
							continue;
						attrName = "stylename";
						break;
					default:
						continue;
				}

				foreach (XmlElement element in style.SelectNodes("element[@xpath]"))
				{
					// If two styles reach the same node with the same attribute name, the later
					// style's name overwrites the earlier one.
					foreach (XmlElement node in convDoc.SelectNodes("//body//" + element.GetAttribute("xpath")))
						node.SetAttribute(attrName, nameNode.GetAttribute("val"));
				}
			}

			// 見出し要素は段落として扱う
			foreach (XmlElement heading in Nodes(convDoc, "//body//*[self::h1 or self::h2 or self::h3 or self::h4 or self::h5 or self::h6 or self::h7 or self::h8 or self::h9]"))
			{
				// Headings are rebuilt as p after styling, so the pa_class already set on h1 to h9
				// carries over with the cloned attributes.
				XmlElement para = convDoc.CreateElement("p");
				foreach (XmlAttribute attr in heading.Attributes)
					para.Attributes.Append((XmlAttribute)attr.Clone());
				// Taking FirstChild repeatedly moves every child across in order without copying
				// it.
				while (heading.HasChildNodes)
					para.AppendChild(heading.FirstChild);
				heading.ParentNode.ReplaceChild(para, heading);
			}
		}

		/// <summary>
		/// 数式置換テーブル(ConvMathChar.tbl)の文字を、数式テキスト属性 conv_math を持つ span に分けます。
		/// テーブルが無い場合は何もしません。
		/// </summary>
		/// <param name="doc">処理対象のXMLドキュメント</param>
		public void CreateConvMathAttr(XmlDocument doc)
		{
			ConvMathCharManager manager = new ConvMathCharManager();
			// Returns without changes when the table fails to load or yields no pattern.
			if (!manager.LoadMathCharTable() || string.IsNullOrEmpty(manager.RegExMathCharStr))
				return;

			// The trailing + makes a run of adjacent table characters into one span.
			Regex mathChar = new Regex("(?:" + manager.RegExMathCharStr + ")+");
			// OpenTypeLight uses the \_mls prefix; every other math kind uses \_mrs.
			string prefix = (_setting.OptionSetting.FunctionSetting.MathKind == B2MathKind.OpenTypeLight) ? "\\_mls" : "\\_mrs";

			foreach (XmlNode text in TextNodes(doc))
			{
				if (!mathChar.IsMatch(text.Value))
					continue;

				int pos = 0;
				// Splits the text node around each run into leading text, a span, text in between
				// and a tail, then removes the original. If α and β are table characters, "aαβb"
				// becomes "a", span(αβ), "b".
				foreach (Match m in mathChar.Matches(text.Value))
				{
					if (m.Index > pos)
						text.ParentNode.InsertBefore(doc.CreateTextNode(text.Value.Substring(pos, m.Index - pos)), text);

					string codes = "";
					foreach (char c in m.Value)
						codes += ((int)c).ToString("x4");
					XmlElement span = doc.CreateElement("span");
					span.SetAttribute("conv_math", prefix + codes);
					span.AppendChild(doc.CreateTextNode(m.Value));
					text.ParentNode.InsertBefore(span, text);
					pos = m.Index + m.Length;
				}
				if (pos < text.Value.Length)
					text.ParentNode.InsertBefore(doc.CreateTextNode(text.Value.Substring(pos)), text);
				text.ParentNode.RemoveChild(text);
			}
		}

		/// <summary>
		/// 設定に従ってXMLを加工します。数式（MathType・数式ビルダ）をB2数式に、図版を図版コマンドにし、
		/// 図版ファイルを図表フォルダ（拡張図表素材の設定では素材フォルダにも）へコピーし、
		/// 割注を割注コマンドに、索引フィールドの索引語を索引の注釈タグにし（設定時）、
		/// コメント出力の設定では変換しない書式・図版・数式を注釈タグで囲みます。
		/// </summary>
		/// <param name="doc">処理対象のXMLドキュメント</param>
		/// <param name="htmlFileName">元のHTMLファイル名（図版の相対パスの基準）</param>
		/// <param name="figureDir">出力先の図表フォルダ</param>
		/// <param name="materialDir">出力先の素材フォルダ</param>
		/// <param name="wordFileName">Word 文書のファイル名（代替テキストの相対パスの基準）</param>
		public void ProcessXmlBySetting(XmlDocument doc, string htmlFileName, string figureDir, string materialDir, string wordFileName)
		{
			// Steps run in a fixed order: equation-editor equations, enclosed and combined field
			// spans, images, comments, index terms, two-lines-in-one notes, ruby, annotation
			// wrapping, then unwrapping. Wrapping must come before unwrapping, because
			// WrapAllComments needs the u, s/strike, sup, sub and ruby elements that Unwrap later
			// removes.
			FunctionSetting fSetting = _setting.OptionSetting.FunctionSetting;
			GeneralSetting gSetting = _setting.OptionSetting.GeneralSetting;
			Comment_Object obj = gSetting.CommentSetting.Comment_Object;
			// Equation-editor equations are converted only when the option is on and the caller
			// has supplied the list of B2 strings.
			bool convertOMath = fSetting.WordMath && _oMathList != null;

			// 数式ビルダの数式（<!--[if gte msEquation 12]>…-->、直後の代替画像は削除）。変換しない場合は数式のテキストを注釈タグで囲む
			if (convertOMath || (gSetting.IsOutComment && obj.Math))
			{
				int index = 0;
				foreach (XmlNode comment in Nodes(doc, "//body//comment()[starts-with(., '[if gte msEquation')]"))
				{
					// Equations are matched to _oMathList by document order; equations beyond the
					// end of the list are left as they are.
					if (convertOMath && index >= _oMathList.Count)
						break;
					XmlNode img = comment.SelectSingleNode("following::img[1]");
					// The fallback image is dropped only when this comment is the nearest comment
					// before it, so an image that belongs to a later comment is kept.
					if (img != null && img.SelectSingleNode("preceding::comment()[1]") == comment)
						img.ParentNode.RemoveChild(img);
					// A null list entry becomes an empty command. An unconverted equation keeps
					// only its text: every <m:t> value is joined and HTML-decoded, so
					// <m:t>x</m:t><m:t>+1</m:t> gives x+1, which is then wrapped in the Math tags.
					comment.ParentNode.ReplaceChild(convertOMath ? CreateCommand(doc, _oMathList[index++] ?? "")
						: CreateTagged(doc, obj.Math_S, WebUtility.HtmlDecode(string.Concat(Regex.Matches(comment.Value, "<m:t[^>]*>([^<]*)</m:t>").Cast<Match>().Select(m => m.Groups[1].Value))), obj.Math_E), comment);
				}
			}

			// 囲い文字（eq \o\ac(○,字)）・組み文字（eq \o(\s\up n(..),\s\do n(..))）のフィールドは文字を残し、種類を属性 eq に記す
			foreach (XmlNode field in Nodes(doc, "//body//comment()[starts-with(., '[if supportFields]')]"))
			{
				// Strips the markup inside the field comment and decodes entities, so the field
				// code can be matched as plain text.
				string code = WebUtility.HtmlDecode(Regex.Replace(field.Value, "<[^>]*>", ""));
				bool enclose = Regex.IsMatch(code, @"^\[if supportFields\]>\s*eq\s+\\o\\ac\(", RegexOptions.IgnoreCase);
				if (!enclose && !Regex.IsMatch(code, @"^\[if supportFields\]>\s*eq\s+\\o\(\\s\\up", RegexOptions.IgnoreCase))
					continue;
				XmlElement span = doc.CreateElement("span");
				span.SetAttribute("eq", enclose ? "enclose" : "union");
				foreach (Match arg in Regex.Matches(code, @"\(([^()]*)\)"))
					span.InnerText += arg.Groups[1].Value.Substring(arg.Groups[1].Value.LastIndexOf(',') + 1);
				field.ParentNode.ReplaceChild(span, field);
			}

			foreach (XmlElement img in Nodes(doc, "//body//img"))
			{
				string alt = img.GetAttribute("alt");

				// MathType の数式
				if (fSetting.Math && _mathMLList != null && alt.StartsWith(MathMLAltPrefix))
				{
					int index;
					// An alt of "B2-WordIn MathML:3" selects _mathMLList[3]; a negative number or
					// one at or past Count is rejected.
					if (int.TryParse(alt.Substring(MathMLAltPrefix.Length), out index) && index >= 0 && index < _mathMLList.Count)
					{
						img.ParentNode.ReplaceChild(CreateCommand(doc, ConvertMathML(_mathMLList[index].MathML) ?? ""), img);
						continue;
					}
				}
				else if (!fSetting.Math && alt.StartsWith(MathMLAltPrefix) && gSetting.IsOutComment && obj.Math)
				{
					img.ParentNode.ReplaceChild(CreateTagged(doc, obj.Math_S, "", obj.Math_E), img);
					continue;
				}

				XmlNode newNode = null;
				if (fSetting.Figure)
				{
					// src is URL-decoded and read as a path relative to the HTML file's folder.
					string src = Uri.UnescapeDataString(img.GetAttribute("src")).Replace('/', Path.DirectorySeparatorChar);
					string srcPath = Path.Combine(Path.GetDirectoryName(htmlFileName), src);
					// 代替テキストに入力されたファイル（相対パスは Word 文書のフォルダから）があれば、それを画像にする
					string altPath = fSetting.AltTextFigure && alt.Length > 0 && alt.IndexOfAny(Path.GetInvalidPathChars()) < 0
						? Path.Combine(Path.GetDirectoryName(wordFileName), alt) : "";
					// File.Exists is false for an empty path, so the alt override applies only
					// when that option is on and the alt text names an existing file.
					if (File.Exists(altPath))
						srcPath = altPath;
					if (File.Exists(srcPath))
					{
						string fileName = Path.GetFileName(srcPath);
						// Copies overwrite any file of the same name in the figure folder, and in
						// the material folder when that option is on.
						File.Copy(srcPath, Path.Combine(figureDir, fileName), true);
						if (fSetting.ExtMaterial)
							File.Copy(srcPath, Path.Combine(materialDir, fileName), true);
						// 縦横の長い方が縮小サイズを超える図版は、縦横比を保って縮小サイズに収める（img の幅・高さは 96 dpi の px）
						string size = "";
						int w, h;
						if (fSetting.ReduceFigure && int.TryParse(img.GetAttribute("width"), out w) && int.TryParse(img.GetAttribute("height"), out h))
						{
							LenSize max = new LenSize(fSetting.ReduceFigureSize);
							// Pixel sizes become w × 254000 / 96 before comparison with the limit.
							// For 960×480 px, the long side is 2,540,000; if max.Star is
							// 1,270,000, the scale is 0.5, so wid is 1,270,000 and hei is 635,000.
							double scale = max.Star / (Math.Max(w, h) * 254000.0 / 96);
							// A scale of 1 or more leaves size empty, so images that already fit
							// are never enlarged.
							if (scale < 1)
								size = " wid=" + new LenSize((long)(w * 254000.0 / 96 * scale), max.Unit) + " hei=" + new LenSize((long)(h * 254000.0 / 96 * scale), max.Unit);
						}
						// The FIG path starts with FigureDir when alt-text figures are on and
						// FigureDir is set; otherwise it uses the output folder's own name, then a
						// backslash and the file name.
						newNode = CreateCommand(doc, "<FIG f=\"" + (fSetting.AltTextFigure && fSetting.FigureDir.Length > 0 ? fSetting.FigureDir : Path.GetFileName(figureDir))
							+ "\\" + fileName + "\"" + size + ">");
					}
				}

				// An image that did not become a command is wrapped in Figure tags, with its alt
				// text inside, only when figure conversion is off; otherwise it is removed.
				if (newNode == null && !fSetting.Figure && gSetting.IsOutComment && obj.Figure)
					newNode = CreateTagged(doc, obj.Figure_S, alt, obj.Figure_E);
				if (newNode != null)
					img.ParentNode.ReplaceChild(newNode, img);
				else
					img.ParentNode.RemoveChild(img);
			}

			// 注釈を挿入しない場合は Word のコメント（一覧と参照記号）を削除する
			if (!fSetting.Comment)
			{
				// Removes both the comment list and the anchors that point into it, so no
				// reference marks are left behind.
				foreach (XmlNode node in Nodes(doc, "//body//div[@style='mso-element:comment-list'] | //body//a[@class='msocomanchor']"))
					node.ParentNode.RemoveChild(node);
			}

			// 索引フィールド（XE）の索引語を、索引の注釈タグで囲んで出力する
			if (fSetting.IndexField)
			{
				Comment_Reference reference = gSetting.CommentSetting.Comment_Reference;
				// Fields already replaced by eq spans are no longer comments, so only the
				// remaining supportFields comments are scanned. Index_S and Index_E are used here
				// whether or not reference.Index is set.
				foreach (XmlNode comment in Nodes(doc, "//body//comment()[starts-with(., '[if supportFields]')]"))
				{
					Match m = Regex.Match(WebUtility.HtmlDecode(comment.Value), @"\bXE\s+""([^""]*)""");
					if (!m.Success)
						continue;
					// Inserting before the comment's next sibling (or appending when there is
					// none) places the start tag, term and end tag right after the comment, in
					// that order.
					XmlNode next = comment.NextSibling;
					comment.ParentNode.InsertBefore(CreateCommand(doc, reference.Index_S ?? ""), next);
					comment.ParentNode.InsertBefore(doc.CreateTextNode(m.Groups[1].Value), next);
					comment.ParentNode.InsertBefore(CreateCommand(doc, reference.Index_E ?? ""), next);
				}
			}

			// 割注（Wordの「2行で1行」）を割注コマンドにする
			WrapComment(doc, CrackNoteXPath, fSetting.CrackNote, "<WARI>", "</WARI>", null, null);

			// ルビ文字は文字だけにする（RUB の r= と注釈タグの @ルビ文字 はコマンドを含まない）
			foreach (XmlElement rt in Nodes(doc, "//body//ruby/rt"))
				rt.InnerText = rt.InnerText;

			// 変換しない書式を注釈タグで囲む
			if (gSetting.IsOutComment)
				WrapAllComments(doc, fSetting, gSetting.CommentSetting);

			// 変換しない書式は要素を外し、テキストの出力でコマンドにしない（ルビはルビ文字を除く）
			if (!fSetting.UnderLine)
				Unwrap(doc, "//body//u");
			if (!fSetting.DenialLine)
				Unwrap(doc, "//body//*[self::s or self::strike]");
			if (!fSetting.Sup)
				Unwrap(doc, "//body//sup");
			if (!fSetting.Sub)
				Unwrap(doc, "//body//sub");
			if (!fSetting.Ruby)
			{
				// rt is removed before ruby is unwrapped; otherwise its reading would merge into
				// the base text.
				foreach (XmlNode rt in Nodes(doc, "//body//ruby/rt"))
					rt.ParentNode.RemoveChild(rt);
				Unwrap(doc, "//body//ruby");
			}
		}

		/// <summary>
		/// 機能設定で変換しない書式・参照を、コメント設定の注釈タグで囲みます。
		/// 脚注は、脚注コマンドにも脚注マスター文書にもしない場合に参照位置へ移して囲みます。
		/// </summary>
		private void WrapAllComments(XmlDocument doc, FunctionSetting fSetting, CommentSetting cSetting)
		{
			// Each WrapComment call acts only if its flag is true and its start tag is not empty.
			// Terms with !fSetting.X limit tagging to formats the converter is not turning into
			// commands. Decorations without such a term are tagged whenever their own option is
			// on.
			Comment_Font font = cSetting.Comment_Font;
			Comment_Line line = cSetting.Comment_Line;
			Comment_CharDecoration deco = cSetting.Comment_CharDecoration;
			Comment_Reference reference = cSetting.Comment_Reference;
			Comment_ExpFormat exp = cSetting.Comment_ExpFormat;

			WrapComment(doc, "//body//b", font.Bold, font.Bold_S, font.Bold_E, null, null);
			WrapComment(doc, "//body//i", font.Slant, font.Slant_S, font.Slant_E, null, null);
			// The @色 in the start tag is replaced by the span's color value, or by auto when it is
			// missing or empty; style "color:red" turns @色 into red.
			WrapComment(doc, "//body//span[contains(@style,'color:')]", !fSetting.FontColor && font.FontColor, font.FontColor_S, font.FontColor_E, "@色", "color");
			// For underline and strike, the keys looked up are text-underline and
			// text-line-through; a missing value defaults to single.
			WrapComment(doc, "//body//u", !fSetting.UnderLine && line.UnderLine, line.UnderLine_S, line.UnderLine_E, "@線種", "text-underline");
			WrapComment(doc, "//body//*[self::s or self::strike]", !fSetting.DenialLine && line.DenialLine, line.DenialLine_S, line.DenialLine_E, "@線種", "text-line-through");
			WrapComment(doc, "//body//sup", !fSetting.Sup && deco.Sup, deco.Sup_S, deco.Sup_E, null, null);
			WrapComment(doc, "//body//sub", !fSetting.Sub && deco.Sub, deco.Sub_S, deco.Sub_E, null, null);
			WrapComment(doc, CrackNoteXPath, !fSetting.CrackNote && reference.CrackNote, reference.CrackNote_S, reference.CrackNote_E, null, null);
			// The reading replaces @ルビ文字 in the start tag; rt is still present here and is removed
			// later when ruby is off, so the reading survives only inside the tag.
			if (!fSetting.Ruby && exp.Ruby && !string.IsNullOrEmpty(exp.Ruby_S))
			{
				foreach (XmlElement ruby in Nodes(doc, "//body//ruby"))
				{
					XmlNode rt = ruby.SelectSingleNode("rt");
					ruby.InsertBefore(CreateCommand(doc, exp.Ruby_S.Replace("@ルビ文字", rt != null ? rt.InnerText : "")), ruby.FirstChild);
					if (!string.IsNullOrEmpty(exp.Ruby_E))
						ruby.AppendChild(CreateCommand(doc, exp.Ruby_E));
				}
			}
			WrapComment(doc, "//body//span[contains(@style,'text-emphasis:')]", deco.Catawaraten, deco.Catawaraten_S, deco.Catawaraten_E, "@点種", "text-emphasis");
			WrapComment(doc, "//body//span[contains(@style,'text-shadow:')]", deco.Shadow, deco.Shadow_S, deco.Shadow_E, null, null);
			WrapComment(doc, "//body//span[contains(@style,'text-effect:outline')]", deco.Outline, deco.Outline_S, deco.Outline_E, null, null);
			WrapComment(doc, "//body//span[contains(@style,'text-effect:emboss')]", deco.Emboss, deco.Emboss_S, deco.Emboss_E, null, null);
			WrapComment(doc, "//body//span[contains(@style,'text-effect:engrave')]", deco.Engrave, deco.Engrave_S, deco.Engrave_E, null, null);
			WrapComment(doc, "//body//span[contains(@style,'font-variant:small-caps')]", deco.SmallCaps, deco.SmallCaps_S, deco.SmallCaps_E, null, null);
			WrapComment(doc, "//body//span[contains(@style,'text-transform:uppercase')]", deco.UpperCase, deco.UpperCase_S, deco.UpperCase_E, null, null);
			WrapComment(doc, "//body//span[contains(@style,'display:none')]", deco.Hide, deco.Hide_S, deco.Hide_E, null, null);
			WrapComment(doc, "//body//span[contains(@style,'mso-highlight:')]", deco.HighLight, deco.HighLight_S, deco.HighLight_E, "@色", "mso-highlight");
			WrapComment(doc, "//body//span[contains(@style,'border:')]", deco.Border, deco.Border_S, deco.Border_E, null, null);
			// Spans with mso-highlight are excluded, so a highlight is tagged once, by the
			// highlight rule above.
			WrapComment(doc, "//body//span[contains(@style,'background:') and not(contains(@style,'mso-highlight:'))]", deco.Shading, deco.Shading_S, deco.Shading_E, "@色", "background");
			// The eq spans are the ones built from enclosed and combined character fields in
			// ProcessXmlBySetting.
			WrapComment(doc, "//body//span[@eq='enclose']", exp.EncloseChar, exp.EncloseChar_S, exp.EncloseChar_E, null, null);
			WrapComment(doc, "//body//span[@eq='union']", exp.UnionChar, exp.UnionChar_S, exp.UnionChar_E, null, null);
			// Table of contents and index paragraphs match by class prefix, while table of figures
			// and caption paragraphs need an exact class.
			WrapComment(doc, "//body//p[starts-with(@class,'MsoToc')]", !fSetting.Contents && reference.Contents, reference.Contents_S, reference.Contents_E, null, null);
			WrapComment(doc, "//body//p[starts-with(@class,'MsoIndex')]", !fSetting.Index && reference.Index, reference.Index_S, reference.Index_E, null, null);
			WrapComment(doc, "//body//p[@class='MsoTableofFigures']", !fSetting.FigureContents && reference.FigureContents, reference.FigureContents_S, reference.FigureContents_E, null, null);
			WrapComment(doc, "//body//p[@class='MsoCaption']", !fSetting.Caption && reference.Caption, reference.Caption_S, reference.Caption_E, null, null);

			// Footnotes are tagged inline only when they are not turned into note commands and are
			// not extracted (ConvertMode 0 with ImpFootNoteAnother).
			if (!fSetting.FootNoteCommand && !(_setting.ConvertMode == 0 && fSetting.ImpFootNoteAnother) && reference.FootNote)
				InlineNotes(doc, reference.FootNote_S, reference.FootNote_E, reference.FootNote_S, reference.FootNote_E);
		}

		/// <summary>
		/// 出力に不要なノード（本文中のコメント、Office名前空間の要素の枠）を整理します。
		/// </summary>
		/// <param name="doc">処理対象のXMLドキュメント</param>
		public void CleanXml(XmlDocument doc)
		{
			// Removes every comment still in body, including field and equation comments that
			// earlier steps did not replace.
			foreach (XmlNode node in Nodes(doc, "//body//comment() | //body//processing-instruction()"))
				node.ParentNode.RemoveChild(node);

			// o:p などの要素は中身だけを残す
			Unwrap(doc, "//body//*[contains(name(), ':')]");
		}

		#region 内部処理
		/// <summary>
		/// XPathで選んだノードを、文書を書き換えても変わらないリストにして返します。
		/// </summary>
		private static List<XmlNode> Nodes(XmlNode context, string xpath)
		{
			// Copying into a list lets callers remove or replace the selected nodes without
			// disturbing the enumeration of the live selection.
			List<XmlNode> list = new List<XmlNode>();
			foreach (XmlNode node in context.SelectNodes(xpath))
				list.Add(node);
			return list;
		}

		/// <summary>
		/// 本文のテキストノード（CDATA は除く）を返します。XPath の text() は隣り合う CDATA とテキストを
		/// 一つにまとめて先頭のノードしか返さないため、要素の子を直接調べます。
		/// </summary>
		private static List<XmlNode> TextNodes(XmlDocument doc)
		{
			List<XmlNode> list = new List<XmlNode>();
			// body itself is included, so text directly under body is also found.
			foreach (XmlNode elem in doc.SelectNodes("//body | //body//*"))
			{
				foreach (XmlNode child in elem.ChildNodes)
				{
					// Only nodes of type Text are taken; CDATA and whitespace node types are left
					// out.
					if (child.NodeType == XmlNodeType.Text)
						list.Add(child);
				}
			}
			return list;
		}

		/// <summary>
		/// コマンド文字列を CDATA にして要素 b2cmd に入れて返します。要素で区切ることで、
		/// B2変換クラスが XPath の text() で選ぶテキストに CDATA が混ざらないようにします。
		/// </summary>
		private static XmlElement CreateCommand(XmlDocument doc, string command)
		{
			// Callers pass "" for possibly null strings, so the CDATA section always receives a
			// string.
			XmlElement elem = doc.CreateElement("b2cmd");
			elem.AppendChild(doc.CreateCDataSection(command));
			return elem;
		}

		/// <summary>
		/// 指定要素の中身を、開始・終了の注釈タグ（CDATA）で囲みます。
		/// 属性置換の指定があれば、開始タグの置換文字をstyle属性の値（無ければ既定値）に置き換えます。
		/// </summary>
		private void WrapComment(XmlDocument doc, string xpath, bool enabled, string startTag, string endTag, string replaceKey, string styleKey)
		{
			// Disabled rules and empty start tags do nothing; an empty end tag still allows
			// wrapping with only a start tag.
			if (!enabled || string.IsNullOrEmpty(startTag))
				return;

			foreach (XmlElement elem in Nodes(doc, xpath))
			{
				string start = startTag;
				if (replaceKey != null)
				{
					string value;
					Dictionary<string, string> styles = CaldaRa.Utils.StringUtil.CreateStyleDictionary(elem.GetAttribute("style"));
					// A missing or empty value falls back to auto for color and single for every
					// other key; an underline span with no text-underline value gets single.
					if (!styles.TryGetValue(styleKey, out value) || string.IsNullOrEmpty(value))
						value = (styleKey == "color") ? "auto" : "single";
					start = start.Replace(replaceKey, value);
				}
				// InsertBefore with a null reference appends, so an empty element still gets its
				// start command as its only child.
				elem.InsertBefore(CreateCommand(doc, start), elem.FirstChild);
				if (!string.IsNullOrEmpty(endTag))
					elem.AppendChild(CreateCommand(doc, endTag));
			}
		}

		/// <summary>
		/// テキストを開始・終了の注釈タグ（CDATA）で囲んだ span を返します。
		/// </summary>
		private static XmlElement CreateTagged(XmlDocument doc, string startTag, string text, string endTag)
		{
			XmlElement span = doc.CreateElement("span");
			span.AppendChild(CreateCommand(doc, startTag));
			// The text goes in as a plain text node, so text escaping treats it as body text while
			// the tags stay CDATA.
			span.AppendChild(doc.CreateTextNode(text));
			if (!string.IsNullOrEmpty(endTag))
				span.AppendChild(CreateCommand(doc, endTag));
			return span;
		}

		/// <summary>
		/// 指定要素を外して、その子ノードを親に残します。
		/// </summary>
		private void Unwrap(XmlDocument doc, string xpath)
		{
			foreach (XmlNode elem in Nodes(doc, xpath))
			{
				// Children move out in their original order before the empty element is removed;
				// nested matches are both in the snapshot and are unwrapped wherever they end up.
				while (elem.HasChildNodes)
					elem.ParentNode.InsertBefore(elem.FirstChild, elem);
				elem.ParentNode.RemoveChild(elem);
			}
		}

		/// <summary>
		/// 脚注・文末脚注の本文を参照位置に移し、開始・終了タグで囲みます。脚注の一覧は削除します。
		/// </summary>
		private void InlineNotes(XmlDocument doc, string footStart, string footEnd, string endStart, string endEnd)
		{
			// Only notes with an id are handled; each matched note div is removed whether or not
			// its reference is found.
			foreach (XmlElement note in Nodes(doc, "//div[@style='mso-element:footnote' or @style='mso-element:endnote'][@id]"))
			{
				string id = note.GetAttribute("id");
				// The reference is the body anchor pointing to #_id that is not inside the note
				// itself; id ftn1 looks for href #_ftn1.
				XmlNode reference = doc.SelectSingleNode("//body//a[@href='#_" + id + "'][not(ancestor::div[@id='" + id + "'])]");
				if (reference != null)
				{
					bool isFoot = note.GetAttribute("style") == "mso-element:footnote";
					reference.ParentNode.InsertBefore(CreateCommand(doc, isFoot ? footStart : endStart), reference);
					foreach (XmlNode para in note.SelectNodes(".//p"))
					{
						foreach (XmlNode child in para.ChildNodes)
						{
							// 脚注側の参照記号（元の参照位置へのリンク）は除く
							if (child is XmlElement && ((XmlElement)child).GetAttribute("href") == "#_" + id.Replace("ftn", "ftnref").Replace("edn", "ednref"))
								continue;
							// Children are cloned because the note div is removed afterward.
							// Paragraph breaks are not kept, since children of every p are
							// inserted one after another. The back-link id is derived as ftn1 to
							// #_ftnref1 and edn1 to #_ednref1.
							reference.ParentNode.InsertBefore(child.Clone(), reference);
						}
					}
					// An empty end tag means only the start command is inserted.
					if (!string.IsNullOrEmpty(isFoot ? footEnd : endEnd))
						reference.ParentNode.InsertBefore(CreateCommand(doc, isFoot ? footEnd : endEnd), reference);
					// The reference mark itself is dropped once the note content sits in front of
					// it.
					reference.ParentNode.RemoveChild(reference);
				}
				note.ParentNode.RemoveChild(note);
			}

			// The lists are removed after every note has been processed, including notes whose
			// reference was not found.
			foreach (XmlNode list in Nodes(doc, "//div[@style='mso-element:footnote-list' or @style='mso-element:endnote-list']"))
				list.ParentNode.RemoveChild(list);
		}

		/// <summary>
		/// 指定ノードを新しいXMLドキュメント(html/body)に写し、元の文書から削除ノードを削除します。
		/// </summary>
		private XmlDocument ExtractXmlDocument(XmlDocument convDoc, string selectPath, string removePath, string wordFileName, string kind)
		{
			try
			{
				XmlNodeList nodes = convDoc.SelectNodes(selectPath);
				// No match returns null and leaves convDoc untouched.
				if (nodes.Count == 0)
					return null;

				XmlDocument newDoc = new XmlDocument();
				XmlElement body = newDoc.CreateElement("body");
				// The new document is html/body holding deep imported copies in document order;
				// nodes are removed from convDoc only after all copying is done.
				newDoc.AppendChild(newDoc.CreateElement("html")).AppendChild(body);
				foreach (XmlNode node in nodes)
					body.AppendChild(newDoc.ImportNode(node, true));

				foreach (XmlNode node in Nodes(convDoc, removePath))
					node.ParentNode.RemoveChild(node);

				return newDoc;
			}
			catch (Exception ex)
			{
				// The failure is logged, then rethrown as a new Exception with the same message
				// text.
				ProcessLog.Out("Word文書 [" + Path.GetFileName(wordFileName) + "] の" + kind + "の取出しに失敗しました。[" + ex.Message + "]");
				throw new Exception("Word文書 [" + Path.GetFileName(wordFileName) + "] の" + kind + "の取出しに失敗しました。[" + ex.Message + "]");
			}
		}

		/// <summary>
		/// MathMLを数式コマンド &lt;MATH&gt;…&lt;/MATH&gt; のB2数式文字列に変換し、字体の設定を反映して返します。
		/// </summary>
		private string ConvertMathML(string mathML)
		{
			B2MathKind mathKind = _setting.OptionSetting.FunctionSetting.MathKind;
			// Regular and GRegular kinds pass 1 to the converter; every other kind passes 0.
			bool isRegular = (mathKind == B2MathKind.OpenTypeRegular || mathKind == B2MathKind.OpenTypeGRegular);

			int textOnlyCharNum;
			string b2MathStr;
			string b2MathText;
			OMathMathMLConv.GetB2MathStr(mathML, null, isRegular ? 1 : 0, out textOnlyCharNum, out b2MathStr, out b2MathText);

			// 字体の変換（WordConverterの数式ビルダの数式と同じ順）
			if (_mathTextProcessor != null && b2MathText != null)
			{
				// The passes run italic (skipped for Type1), then bold italic, then roman (skipped
				// for Type1). Each pass takes the previous result, and isRegular picks the Regular
				// or Light variant.
				if (mathKind != B2MathKind.Type1)
					b2MathText = _mathTextProcessor.Convert(b2MathText, isRegular ? B2MathCodeType.RegularItalic : B2MathCodeType.LightItalic);
				b2MathText = _mathTextProcessor.Convert(b2MathText, B2MathCodeType.BoldItalic);
				if (mathKind != B2MathKind.Type1)
					b2MathText = _mathTextProcessor.Convert(b2MathText, isRegular ? B2MathCodeType.RegularRoman : B2MathCodeType.LightRoman);
			}
			// Only OpenTypeGRegular output gets the <G> grouping.
			if (mathKind == B2MathKind.OpenTypeGRegular)
				b2MathText = ConvertB2GMath(b2MathText);
			// May return null; the caller turns that into an empty command.
			return b2MathText;
		}
		#endregion
	}
}
