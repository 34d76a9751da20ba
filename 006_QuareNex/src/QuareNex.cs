/*
 * Converts an HTML file saved by Word into an XML document or a UTF-16 XML file. The constructor
 * checks the path and fills the entity table. GetXmlDocument or OutputToFile then parses the HTML
 * into a Tag tree, serializes it recursively through TagToXmlStringBuilder into _xmlString, and
 * loads that string into an XmlDocument. Both the string and the document are cached, so option
 * properties only take effect if they are set before the first conversion. Text, attribute values
 * and comments pass through ReplaceReferenceToConcreteChar, and each serialized node advances a
 * counter reported through ProgressEvent. Program is a console entry point that converts one file
 * and saves the result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using QuareNex.Html;
using QuareNex.Exception;
using QuareNex.Event;

namespace QuareNex
{
	/// <summary>
	/// Holds the conversion options, the cached intermediate string and document, and the progress
	/// counters; an instance converts the one input file given to its constructor.
	/// </summary>
	public class WordToXMLConverter 
	{
		/// <summary>
		/// Target path for OutputToFile, and for the error file written when the generated XML
		/// fails to load; a null value makes OutputToFile throw.
		/// </summary>
		private string _outFileName;
		/// <summary>
		/// When true, ParseHtml drops the first head child of the root before serialization and
		/// subtracts its nodes from the progress total.
		/// </summary>
		private bool _removeHeadTag;
		/// <summary>
		/// When true, HTML comments are dropped, and so are Office blocks in Comment mode; CDATA
		/// mode ignores this flag.
		/// </summary>
		private bool _removeCommentTag;
		/// <summary>
		/// Chooses how #office nodes are written: wrapped in CDATA, wrapped in an XML comment, or
		/// dropped.
		/// </summary>
		private	Enum.OutCommentMode _officeCommentMode;
		
		public string OutFileName {
			get {return _outFileName;}
			set {_outFileName = value;}
		}
		public bool RemoveHeadTag {
			get {return _removeHeadTag;}
			set {_removeHeadTag = value;}
		}
		public bool RemoveCommentTag {
			get {return _removeCommentTag;}
			set {_removeCommentTag = value;}
		}
		public Enum.OutCommentMode OfficeCommentMode {
			get {return _officeCommentMode;}
			set {_officeCommentMode = value;}
		}
		/// <summary>
		/// Raised after each node is serialized, and once more for each tab span, carrying the
		/// running count and the total taken from the parser.
		/// </summary>
		public event ProgressEventHandler ProgressEvent;
	

		private string _wordHtmlFilePath;
		/// <summary>
		/// Used both for the encoding name in the XML declaration and for the writer in WriteFile,
		/// so the declared and actual encodings agree.
		/// </summary>
		private Encoding _charEncoding = Encoding.GetEncoding("UTF-16");

		/// <summary>
		/// Cached result of GetXmlDocument, built from _xmlString on the first successful call.
		/// </summary>
		private XmlDocument _xmlDocument;

		/// <summary>
		/// Serialized XML text, built once by ConstructXmlString and reused by GetXmlDocument,
		/// OutputToFile and WriteFile.
		/// </summary>
		private string _xmlString;
		/// <summary>
		/// Maps complete named references such as "&amp;copy;", including the '&amp;' and ';', to
		/// their replacement text; filled by MakeEntityReferenceTable.
		/// </summary>
		private Dictionary<string, string> _entities = new Dictionary<string, string>();

		/// <summary>
		/// Progress total: the parser's tag count, less the head subtree when that subtree is
		/// removed.
		/// </summary>
		private int _targetCount;
		/// <summary>
		/// Incremented as nodes are serialized and never reset.
		/// </summary>
		private int _currentValue;

		/// <summary>
		/// Matches a CRLF together with any whitespace after it, such as a wrapped line and its
		/// indent; text nodes replace each match with one no-break space.
		/// </summary>
		Regex _regex = new Regex(@"\r\n(\s)*");
		/// <summary>
		/// One-character string holding U+00A0, the replacement for each _regex match.
		/// </summary>
		string _unicode_space = new string('\u00A0', 1);
		/// <summary>
		/// Characters trimmed from the start of text that directly follows a br tag.
		/// </summary>
		char[] chTrims = new char[]{'\r','\n'}; 


		/// <summary>
		/// Fails early with ArgumentNullException for a null path or FileNotFoundException for a
		/// missing file; the HTML itself is not read until a conversion method is called.
		/// </summary>
		public WordToXMLConverter(string wordHtmlFilePath)
		{
			if( wordHtmlFilePath == null ) {
				throw new ArgumentNullException();
			}

			if(!File.Exists(wordHtmlFilePath)){
				throw new FileNotFoundException();
			}
			_wordHtmlFilePath = wordHtmlFilePath;

			// The entity table must be filled before any text is converted.
			MakeEntityReferenceTable();
		}


		private WordToXMLConverter()
		{
			
		}

		/// <summary>
		/// Returns the cached document if one exists; otherwise it builds the XML string if needed
		/// and loads it.
		/// </summary>
		public XmlDocument GetXmlDocument() {
			if( _xmlDocument != null ) {
				return _xmlDocument;
			}

			// The string is built only on first use, so options changed after this point do not
			// change the output.
			if( _xmlString == null ) {
				try {
					ConstructXmlString();
				}
				catch(IOException e) {
					throw new ConversionException("HTMLファイル読み込み時にIO例外が発生しました。message=[" + e.Message + "]", e);
				}
			}

			_xmlDocument = new XmlDocument();
			// With no resolver, external DTDs or entities referenced by the generated XML are not
			// fetched.
			_xmlDocument.XmlResolver = null;
			// Keeps whitespace text nodes, including the no-break spaces produced from line
			// breaks, exactly as they appear in the string.
			_xmlDocument.PreserveWhitespace = true;
			try {
				_xmlDocument.LoadXml(_xmlString);
			}
			catch(XmlException e) {
				// A later call reports the same error instead of returning the unloaded document.
				_xmlDocument = null;
				// パース失敗時にエラーファイル出力
				try {
					// Writes the string that failed to parse to OutFileName for inspection; any
					// failure here, for example a null OutFileName, is ignored so that the caller
					// sees the parse error below.
					WriteFile();
				}
				catch(System.Exception) {
				}

				throw new ConversionException("タグ名、属性名、もしくは属性値に誤りがあります。OutFileNameプロパティが設定されている場合、エラーファイルが出力されていますのでご確認ください。Message=[" + e.Message + "]", e);
			}

			return _xmlDocument;

		}

		/// <summary>
		/// Builds an XML declaration that names the output encoding, for example &lt;?xml
		/// version="1.0" encoding="utf-16"?&gt; for the default UTF-16.
		/// </summary>
		private string GetXmlHeaderString() {
			string header = @"<?xml version=""1.0"" encoding=""";
			header += _charEncoding.WebName;
			header += @"""?>";

			return header;
		}

		private void ConstructXmlString() {
			Tag htmlTag;
			try {
				// Removes the root's HTML 4.0 namespace attribute, which would otherwise place
				// every element in that namespace when loaded as XML. The attribute must be
				// present with exactly this value, because the removal otherwise throws. Any
				// failure in this block is reported as input that may not be Word HTML.
				htmlTag = ParseHtml();
				htmlTag.RemoveAttribute("xmlns", "http://www.w3.org/TR/REC-html40");
			}
			catch(System.Exception e) {
				throw new ConversionException("入力がWordHtmlでない可能性があります。入力ファイルを確認してください。", e);
			}

			// The declaration comes first, followed by the serialized root element and its whole
			// subtree.
			_xmlString = GetXmlHeaderString();
			_xmlString += TagToXmlStringBuilder(htmlTag).ToString();

		}

		/// <summary>
		/// Serializes one node and, through recursion, its subtree, choosing the output by node
		/// name: text, HTML comment, Office block, Word tab span, or ordinary element.
		/// </summary>
		private StringBuilder TagToXmlStringBuilder(Tag tag) {
			StringBuilder strB = new StringBuilder();

			switch( tag.Name ) {
				case Tag.MARK_TEXT:
					// Keeps text that has non-whitespace content or contains no CRLF, so
					// whitespace-only runs that include a line break are dropped. For example,
					// "a\r\n   b" becomes "a", then U+00A0, then "b".
					if( tag.TagText.Trim() != "" || tag.TagText.IndexOf("\r\n") < 0 ) {
						  string previousTagName = null;
					   
						  if( tag.PreviousTag != null && tag.PreviousTag.Name != null ) previousTagName = tag.PreviousTag.Name; 
						  if( previousTagName == "br" )
						  {	
							  // After a br, leading CR and LF are trimmed first, so the line break
							  // that follows the br does not become an extra no-break space.
							  strB.Append(ReplaceReferenceToConcreteChar(_regex.Replace(tag.TagText.TrimStart(chTrims), _unicode_space)));
						  }
						  else
						  { 
							  strB.Append(ReplaceReferenceToConcreteChar(_regex.Replace(tag.TagText, _unicode_space)));
						  }
						  
					}
					break;
				case Tag.MARK_COMMENT:
					if( !_removeCommentTag ) {
						strB.Append("<!--");
						// TagText includes the <!-- and --> markers, so 4 characters are cut from
						// the front and 3 from the end; "<!-- x -->" (10 characters) yields " x ".
						string commentStr = tag.TagText.Substring(4, tag.TagText.Length - 7);
						// XML forbids "--" inside a comment, so each pair is written as two
						// character references instead.
						strB.Append(ReplaceReferenceToConcreteChar(commentStr).Replace("--", "&#45;&#45;"));
						strB.Append("-->");
					}
					break;
				case Tag.MARK_OFFICE:
					// The Office block text is copied whole with its references expanded, and each
					// mode only wraps it differently; Delete and any other mode write nothing.
					switch( _officeCommentMode ) {
						case Enum.OutCommentMode.CDATA:
							strB.Append("<![CDATA[");
							strB.Append(ReplaceReferenceToConcreteChar(tag.TagText));
							strB.Append("]]>");
							break;
						case Enum.OutCommentMode.Comment:
							if( !_removeCommentTag ) {
								strB.Append("<!--");
								strB.Append(ReplaceReferenceToConcreteChar(tag.TagText));
								strB.Append("-->");
							}
							break;
						case Enum.OutCommentMode.Delete:
							break;
						default:
							break;
					}
					break;
				default:
					// A span whose style carries a tab count is replaced by a fixed rendering, and
					// its children are not written.
					int idx = GetSpanTagSpecialAttributeIndex(tag);
					if( idx >= 0 ) {
						string str = tag.Attributes[idx].Value;
						// Everything after the first ':' in the style value is taken as the count.
						// For example, "mso-tab-count:2" gives "2", and the loop below writes 2 ×
						// 4 = 8 ideographic spaces.
						string num = str.Substring(str.IndexOf(':') + 1, str.Length - str.IndexOf(':') - 1).Trim();
						int i = int.Parse(num);

						strB.Append(@"<span style=""mso-tab-count:");
						strB.Append(num);
						strB.Append(@""">");
						for( int count = 0; count < i; count++ ) {
							strB.Append("　　　　");
						}
						strB.Append("</span>");
						
						// A tab span counts once here and once more at the end of the method.
						_currentValue++;
						FireEvent();
					}
					else {
						strB.Append("<");
						strB.Append(tag.Name);

						// Attributes are written in the tag's list order as name="value".
						foreach(Html.Attribute attr in tag.Attributes ) {
							strB.Append(" ");
							strB.Append(attr.Name);
							strB.Append("=");

							strB.Append('"');


							// Attribute values are always wrapped in double quotes. This relies on
							// &quot; staying escaped in the entity table, so a quote inside a
							// value cannot close the attribute.
							strB.Append(ReplaceReferenceToConcreteChar(attr.Value));

							strB.Append('"');
						}

						// Elements flagged empty are written self-closing; all others get an
						// explicit end tag, even when they have no children.
						if( tag.IsEmpty ) {
							strB.Append(" />");
						}
						else {
							strB.Append(">");

							// Children are serialized depth-first in document order and appended
							// in place.
							foreach(Tag childTag in tag.Children ) {
								strB.Append(TagToXmlStringBuilder(childTag));
							}
							strB.Append("</");
							strB.Append(tag.Name);
							strB.Append(">");
						}
					}
					break;
			}

			// Every node visited counts as one step of progress, including text and comment nodes
			// that produce no output.
			_currentValue++;
			FireEvent();
			return strB;
		}

		/// <summary>
		/// Reports progress only when a handler is attached; the handler runs synchronously in the
		/// middle of serialization.
		/// </summary>
		private void FireEvent() {
			if( ProgressEvent != null ) {
				ProgressInfoEventArgs e = new ProgressInfoEventArgs();
				e.TargetCount = _targetCount;
				e.CurrentValue = _currentValue;

				ProgressEvent(this, e);
			}
		}

		/// <summary>
		/// Returns the index of the span's style attribute when it contains mso-tab-count and the
		/// text after its first ':' parses as an integer; otherwise it returns -1. For example,
		/// "mso-tab-count:1 dotted" leaves "1 dotted", the parse fails, and the span is written as
		/// an ordinary element.
		/// </summary>
		private int GetSpanTagSpecialAttributeIndex(Tag tag) {
			int retVal = -1;
			if( tag.Name != "span" ) {
				// no hit
				return -1;
			}
			for (int idx = 0; idx < tag.Attributes.Count; idx++ ) {
				if( tag.Attributes[idx].Name == "style" && tag.Attributes[idx].Value.IndexOf("mso-tab-count") >= 0 ) {
					string str = tag.Attributes[idx].Value;
					string num = str.Substring(str.IndexOf(':') + 1, str.Length - str.IndexOf(':') - 1).Trim();
					try {
						// The parsed value is discarded; the parse only confirms that the
						// int.Parse in TagToXmlStringBuilder will succeed on the same text.
						int i = int.Parse(num);
					}
					catch(FormatException) {
						return -1;
					}
					return idx;
				}

			}

			return retVal;
		}

		/// <summary>
		/// 文章中にある文字参照（&#????; または実体参照）を具象文字に置き換える。
		/// </summary>
		private string ReplaceReferenceToConcreteChar(string str) {
			// Copies the string one character at a time and replaces each reference with its
			// expansion. For example, "a&copy;b&#60;" becomes "a©b&#60;".
			int i=0;
			StringBuilder strB = new StringBuilder();
			while( i < str.Length ) {
				char c = str[i];
				// Only '&' starts a reference. A reference runs up to the next ';', and a '&'
				// with no later ';', or followed by anything other than '#' or a letter, is copied
				// as is.
				if( c == '&' && str.IndexOf(';', i+1) >= 0 ) {
					// str[i+1] is in range because a ';' exists after i. Everything from the '&'
					// to the first ';' is taken as the reference, even across spaces.
					if( str[i+1] == '#' ) {
						int end = (str.IndexOf(';', i+1) + 1);
						String charReference = str.Substring(i, end - i);
                        
						// Numeric references are expanded to the real character, except '<', '&'
						// and '"', which stay references, as their named entities do.
						string decoded = DecodeCharReference(charReference);
						strB.Append(decoded == "<" || decoded == "&" || decoded == "\"" ? charReference : decoded);
						i = end;
					}
					else if( Char.IsLetter(str[i+1]) ) {
						int end = (str.IndexOf(';', i+1) + 1);
						String entityReference = str.Substring(i, end - i);
                        
						try {
							// The table maps the XML-special entities to themselves, so &amp;,
							// &lt;, &gt; and &quot; stay escaped in the output.
							strB.Append(_entities[entityReference]);
						}
						catch(KeyNotFoundException) {
							// Names not in the table are kept as the original reference text.
							strB.Append(entityReference);
						}
						i = end;
					}
					else {
						strB.Append((str[i]));
						i++;
					}
				}
				else {
					strB.Append((str[i]));
					i++;
				}
			}

			return strB.ToString();
		}

		/// <summary>
		/// Parses the decimal digits between "&amp;#" and ";" and returns the character as a UTF-16
		/// string; code points in the surrogate range yield an empty string, so no lone surrogate
		/// reaches the output.
		/// </summary>
		private string DecodeCharReference(string charRef) {
			string retVal;

			int uc = int.Parse(charRef.Substring(2, charRef.Length - 3));
			if (((0xD800 <= uc) && (uc <= 0xDFFF))) {
				return "";				
			}
			if (uc < 65536) {
				retVal = new string((char)uc, 1);
			}
			else {
				uc = uc - 65536;
				// Code points above U+FFFF are split into a high and a low surrogate. For
				// &#128512;, uc becomes 128512 - 65536 = 62976, the high unit is (62976 >> 10) |
				// 0xD800 = 0xD83D, and the low unit is (62976 & 1023) | 0xDC00 = 0xDE00.
				retVal = new string(new char[]{(char) ((System.UInt32) uc >> 10 | 55296), (char) (uc & 1023 | 56320)});
			}
			return retVal;
		}

		/// <summary>
		/// Fills the lookup used by ReplaceReferenceToConcreteChar with HTML named entities. Keys
		/// are complete references including '&amp;' and ';'. Every name outside the four
		/// XML-special ones maps to a one-character string, so expansion never adds markup.
		/// </summary>
		private void MakeEntityReferenceTable() {
			_entities["&quot;"]	= "&quot;";
			_entities["&amp;"]	= "&amp;";
			_entities["&lt;"]	= "&lt;";
			_entities["&gt;"]	= "&gt;";
			// &nbsp; becomes U+00A0, the same character that text nodes get for collapsed line
			// breaks.
			_entities["&nbsp;"]	= new string('\u00A0', 1);
			_entities["&iexcl;"]	= new string('\u00A1', 1);
			_entities["&cent;"]	= new string('\u00A2', 1);
			_entities["&pound;"]	= new string('\u00A3', 1);
			_entities["&curren;"]	= new string('\u00A4', 1);
			_entities["&yen;"]	= new string('\u00A5', 1);
			_entities["&brvbar;"]	= new string('\u00A6', 1);
			_entities["&sect;"]	= new string('\u00A7', 1);
			_entities["&uml;"]	= new string('\u00A8', 1);
			_entities["&copy;"]	= new string('\u00A9', 1);
			_entities["&ordf;"]	= new string('\u00AA', 1);
			_entities["&laquo;"]	= new string('\u00AB', 1);
			_entities["&not;"]	= new string('\u00AC', 1);
			_entities["&shy;"]	= new string('\u00AD', 1);
			_entities["&reg;"]	= new string('\u00AE', 1);
			_entities["&macr;"]	= new string('\u00AF', 1);
			_entities["&deg;"]	= new string('\u00B0', 1);
			_entities["&plusmn;"]	= new string('\u00B1', 1);
			_entities["&sup2;"]	= new string('\u00B2', 1);
			_entities["&sup3;"]	= new string('\u00B3', 1);
			_entities["&acute;"]	= new string('\u00B4', 1);
			_entities["&micro;"]	= new string('\u00B5', 1);
			_entities["&para;"]	= new string('\u00B6', 1);
			_entities["&middot;"]	= new string('\u00B7', 1);
			_entities["&cedil;"]	= new string('\u00B8', 1);
			_entities["&sup1;"]	= new string('\u00B9', 1);
			_entities["&ordm;"]	= new string('\u00BA', 1);
			_entities["&raquo;"]	= new string('\u00BB', 1);
			_entities["&frac14;"]	= new string('\u00BC', 1);
			_entities["&frac12;"]	= new string('\u00BD', 1);
			_entities["&frac34;"]	= new string('\u00BE', 1);
			_entities["&iquest;"]	= new string('\u00BF', 1);
			_entities["&Agrave;"]	= new string('\u00C0', 1);
			_entities["&Aacute;"]	= new string('\u00C1', 1);
			_entities["&Acirc;"]	= new string('\u00C2', 1);
			_entities["&Atilde;"]	= new string('\u00C3', 1);
			_entities["&Auml;"]	= new string('\u00C4', 1);
			_entities["&Aring;"]	= new string('\u00C5', 1);
			_entities["&AElig;"]	= new string('\u00C6', 1);
			_entities["&Ccedil;"]	= new string('\u00C7', 1);
			_entities["&Egrave;"]	= new string('\u00C8', 1);
			_entities["&Eacute;"]	= new string('\u00C9', 1);
			_entities["&Ecirc;"]	= new string('\u00CA', 1);
			_entities["&Euml;"]	= new string('\u00CB', 1);
			_entities["&Igrave;"]	= new string('\u00CC', 1);
			_entities["&Iacute;"]	= new string('\u00CD', 1);
			_entities["&Icirc;"]	= new string('\u00CE', 1);
			_entities["&Iuml;"]	= new string('\u00CF', 1);
			_entities["&ETH;"]	= new string('\u00D0', 1);
			_entities["&Ntilde;"]	= new string('\u00D1', 1);
			_entities["&Ograve;"]	= new string('\u00D2', 1);
			_entities["&Oacute;"]	= new string('\u00D3', 1);
			_entities["&Ocirc;"]	= new string('\u00D4', 1);
			_entities["&Otilde;"]	= new string('\u00D5', 1);
			_entities["&Ouml;"]	= new string('\u00D6', 1);
			_entities["&times;"]	= new string('\u00D7', 1);
			_entities["&Oslash;"]	= new string('\u00D8', 1);
			_entities["&Ugrave;"]	= new string('\u00D9', 1);
			_entities["&Uacute;"]	= new string('\u00DA', 1);
			_entities["&Ucirc;"]	= new string('\u00DB', 1);
			_entities["&Uuml;"]	= new string('\u00DC', 1);
			_entities["&Yacute;"]	= new string('\u00DD', 1);
			_entities["&THORN;"]	= new string('\u00DE', 1);
			_entities["&szlig;"]	= new string('\u00DF', 1);
			_entities["&agrave;"]	= new string('\u00E0', 1);
			_entities["&aacute;"]	= new string('\u00E1', 1);
			_entities["&acirc;"]	= new string('\u00E2', 1);
			_entities["&atilde;"]	= new string('\u00E3', 1);
			_entities["&auml;"]	= new string('\u00E4', 1);
			_entities["&aring;"]	= new string('\u00E5', 1);
			_entities["&aelig;"]	= new string('\u00E6', 1);
			_entities["&ccedil;"]	= new string('\u00E7', 1);
			_entities["&egrave;"]	= new string('\u00E8', 1);
			_entities["&eacute;"]	= new string('\u00E9', 1);
			_entities["&ecirc;"]	= new string('\u00EA', 1);
			_entities["&euml;"]	= new string('\u00EB', 1);
			_entities["&igrave;"]	= new string('\u00EC', 1);
			_entities["&iacute;"]	= new string('\u00ED', 1);
			_entities["&icirc;"]	= new string('\u00EE', 1);
			_entities["&iuml;"]	= new string('\u00EF', 1);
			_entities["&eth;"]	= new string('\u00F0', 1);
			_entities["&ntilde;"]	= new string('\u00F1', 1);
			_entities["&ograve;"]	= new string('\u00F2', 1);
			_entities["&oacute;"]	= new string('\u00F3', 1);
			_entities["&ocirc;"]	= new string('\u00F4', 1);
			_entities["&otilde;"]	= new string('\u00F5', 1);
			_entities["&ouml;"]	= new string('\u00F6', 1);
			_entities["&divide;"]	= new string('\u00F7', 1);
			_entities["&oslash;"]	= new string('\u00F8', 1);
			_entities["&ugrave;"]	= new string('\u00F9', 1);
			_entities["&uacute;"]	= new string('\u00FA', 1);
			_entities["&ucirc;"]	= new string('\u00FB', 1);
			_entities["&uuml;"]	= new string('\u00FC', 1);
			_entities["&yacute;"]	= new string('\u00FD', 1);
			_entities["&thorn;"]	= new string('\u00FE', 1);
			_entities["&yuml;"]	= new string('\u00FF', 1);
			_entities["&OElig;"]	= new string('\u0152', 1);
			_entities["&oelig;"]	= new string('\u0153', 1);
			_entities["&Scaron;"]	= new string('\u0160', 1);
			_entities["&scaron;"]	= new string('\u0161', 1);
			_entities["&Yuml;"]	= new string('\u0178', 1);
			_entities["&circ;"]	= new string('\u02C6', 1);
			_entities["&tilde;"]	= new string('\u02DC', 1);
			_entities["&fnof;"]	= new string('\u0192', 1);
			_entities["&Alpha;"]	= new string('\u0391', 1);
			_entities["&Beta;"]	= new string('\u0392', 1);
			_entities["&Gamma;"]	= new string('\u0393', 1);
			_entities["&Delta;"]	= new string('\u0394', 1);
			_entities["&Epsilon;"]	= new string('\u0395', 1);
			_entities["&Zeta;"]	= new string('\u0396', 1);
			_entities["&Eta;"]	= new string('\u0397', 1);
			_entities["&Theta;"]	= new string('\u0398', 1);
			_entities["&Iota;"]	= new string('\u0399', 1);
			_entities["&Kappa;"]	= new string('\u039A', 1);
			_entities["&Lambda;"]	= new string('\u039B', 1);
			_entities["&Mu;"]	= new string('\u039C', 1);
			_entities["&Nu;"]	= new string('\u039D', 1);
			_entities["&Xi;"]	= new string('\u039E', 1);
			_entities["&Omicron;"]	= new string('\u039F', 1);
			_entities["&Pi;"]	= new string('\u03A0', 1);
			_entities["&Rho;"]	= new string('\u03A1', 1);
			_entities["&Sigma;"]	= new string('\u03A3', 1);
			_entities["&Tau;"]	= new string('\u03A4', 1);
			_entities["&Upsilon;"]	= new string('\u03A5', 1);
			_entities["&Phi;"]	= new string('\u03A6', 1);
			_entities["&Chi;"]	= new string('\u03A7', 1);
			_entities["&Psi;"]	= new string('\u03A8', 1);
			_entities["&Omega;"]	= new string('\u03A9', 1);
			_entities["&alpha;"]	= new string('\u03B1', 1);
			_entities["&beta;"]	= new string('\u03B2', 1);
			_entities["&gamma;"]	= new string('\u03B3', 1);
			_entities["&delta;"]	= new string('\u03B4', 1);
			_entities["&epsilon;"]	= new string('\u03B5', 1);
			_entities["&zeta;"]	= new string('\u03B6', 1);
			_entities["&eta;"]	= new string('\u03B7', 1);
			_entities["&theta;"]	= new string('\u03B8', 1);
			_entities["&iota;"]	= new string('\u03B9', 1);
			_entities["&kappa;"]	= new string('\u03BA', 1);
			_entities["&lambda;"]	= new string('\u03BB', 1);
			_entities["&mu;"]	= new string('\u03BC', 1);
			_entities["&nu;"]	= new string('\u03BD', 1);
			_entities["&xi;"]	= new string('\u03BE', 1);
			_entities["&omicron;"]	= new string('\u03BF', 1);
			_entities["&pi;"]	= new string('\u03C0', 1);
			_entities["&rho;"]	= new string('\u03C1', 1);
			_entities["&sigmaf;"]	= new string('\u03C2', 1);
			_entities["&sigma;"]	= new string('\u03C3', 1);
			_entities["&tau;"]	= new string('\u03C4', 1);
			_entities["&upsilon;"]	= new string('\u03C5', 1);
			_entities["&phi;"]	= new string('\u03C6', 1);
			_entities["&chi;"]	= new string('\u03C7', 1);
			_entities["&psi;"]	= new string('\u03C8', 1);
			_entities["&omega;"]	= new string('\u03C9', 1);
			_entities["&thetasym;"]	= new string('\u03D1', 1);
			_entities["&upsih;"]	= new string('\u03D2', 1);
			_entities["&piv;"]	= new string('\u03D6', 1);
			_entities["&ensp;"]	= new string('\u2002', 1);
			_entities["&emsp;"]	= new string('\u2003', 1);
			_entities["&thinsp;"]	= new string('\u2009', 1);
			_entities["&zwnj;"]	= new string('\u200C', 1);
			_entities["&zwj;"]	= new string('\u200D', 1);
			_entities["&lrm;"]	= new string('\u200E', 1);
			_entities["&rlm;"]	= new string('\u200F', 1);
			_entities["&ndash;"]	= new string('\u2013', 1);
			_entities["&mdash;"]	= new string('\u2014', 1);
			_entities["&lsquo;"]	= new string('\u2018', 1);
			_entities["&rsquo;"]	= new string('\u2019', 1);
			_entities["&sbquo;"]	= new string('\u201A', 1);
			_entities["&ldquo;"]	= new string('\u201C', 1);
			_entities["&rdquo;"]	= new string('\u201D', 1);
			_entities["&bdquo;"]	= new string('\u201E', 1);
			_entities["&dagger;"]	= new string('\u2020', 1);
			_entities["&Dagger;"]	= new string('\u2021', 1);
			_entities["&bull;"]	= new string('\u2022', 1);
			_entities["&hellip;"]	= new string('\u2026', 1);
			_entities["&permil;"]	= new string('\u2030', 1);
			_entities["&prime;"]	= new string('\u2032', 1);
			_entities["&Prime;"]	= new string('\u2033', 1);
			_entities["&lsaquo;"]	= new string('\u2039', 1);
			_entities["&rsaquo;"]	= new string('\u203A', 1);
			_entities["&oline;"]	= new string('\u203E', 1);
			_entities["&frasl;"]	= new string('\u2044', 1);
			_entities["&euro;"]	= new string('\u20AC', 1);
			_entities["&image;"]	= new string('\u2111', 1);
			_entities["&weierp;"]	= new string('\u2118', 1);
			_entities["&real;"]	= new string('\u211C', 1);
			_entities["&trade;"]	= new string('\u2122', 1);
			_entities["&alefsym;"]	= new string('\u2135', 1);
			_entities["&larr;"]	= new string('\u2190', 1);
			_entities["&uarr;"]	= new string('\u2191', 1);
			_entities["&rarr;"]	= new string('\u2192', 1);
			_entities["&darr;"]	= new string('\u2193', 1);
			_entities["&harr;"]	= new string('\u2194', 1);
			_entities["&crarr;"]	= new string('\u21B5', 1);
			_entities["&lArr;"]	= new string('\u21D0', 1);
			_entities["&uArr;"]	= new string('\u21D1', 1);
			_entities["&rArr;"]	= new string('\u21D2', 1);
			_entities["&dArr;"]	= new string('\u21D3', 1);
			_entities["&hArr;"]	= new string('\u21D4', 1);
			_entities["&forall;"]	= new string('\u2200', 1);
			_entities["&part;"]	= new string('\u2202', 1);
			_entities["&exist;"]	= new string('\u2203', 1);
			_entities["&empty;"]	= new string('\u2205', 1);
			_entities["&nabla;"]	= new string('\u2207', 1);
			_entities["&isin;"]	= new string('\u2208', 1);
			_entities["&notin;"]	= new string('\u2209', 1);
			_entities["&ni;"]	= new string('\u220B', 1);
			_entities["&prod;"]	= new string('\u220F', 1);
			_entities["&sum;"]	= new string('\u2211', 1);
			_entities["&minus;"]	= new string('\u2212', 1);
			_entities["&lowast;"]	= new string('\u2217', 1);
			_entities["&radic;"]	= new string('\u221A', 1);
			_entities["&prop;"]	= new string('\u221D', 1);
			_entities["&infin;"]	= new string('\u221E', 1);
			_entities["&ang;"]	= new string('\u2220', 1);
			_entities["&and;"]	= new string('\u2227', 1);
			_entities["&or;"]	= new string('\u2228', 1);
			_entities["&cap;"]	= new string('\u2229', 1);
			_entities["&cup;"]	= new string('\u222A', 1);
			_entities["&int;"]	= new string('\u222B', 1);
			_entities["&there4;"]	= new string('\u2234', 1);
			_entities["&sim;"]	= new string('\u223C', 1);
			_entities["&cong;"]	= new string('\u2245', 1);
			_entities["&asymp;"]	= new string('\u2248', 1);
			_entities["&ne;"]	= new string('\u2260', 1);
			_entities["&equiv;"]	= new string('\u2261', 1);
			_entities["&le;"]	= new string('\u2264', 1);
			_entities["&ge;"]	= new string('\u2265', 1);
			_entities["&sub;"]	= new string('\u2282', 1);
			_entities["&sup;"]	= new string('\u2283', 1);
			_entities["&nsub;"]	= new string('\u2284', 1);
			_entities["&sube;"]	= new string('\u2286', 1);
			_entities["&supe;"]	= new string('\u2287', 1);
			_entities["&oplus;"]	= new string('\u2295', 1);
			_entities["&otimes;"] = new string('\u2297', 1);
			_entities["&perp;"] = new string('\u22A5', 1);
			_entities["&sdot;"] = new string('\u22C5', 1);
			_entities["&lceil;"] = new string('\u2308', 1);
			_entities["&rceil;"] = new string('\u2309', 1);
			_entities["&lfloor;"] = new string('\u230A', 1);
			_entities["&rfloor;"] = new string('\u230B', 1);
			_entities["&lang;"] = new string('\u2329', 1);
			_entities["&rang;"] = new string('\u232A', 1);
			_entities["&loz;"] = new string('\u25CA', 1);
			_entities["&spades;"] = new string('\u2660', 1);
			_entities["&clubs;"] = new string('\u2663', 1);
			_entities["&hearts;"] = new string('\u2665', 1);
			_entities["&diams;"] = new string('\u2666', 1);
		}

		/// <summary>
		/// HTMLを解析してTag構造にして返します。
		/// </summary>
		private Tag ParseHtml() {
			// Creates a new parser for each call; the path is set before GetHtmlTag reads the
			// file.
			HtmlParserIF parser = HtmlParserFactory.GetInstance();
			parser.HtmlFilePath = _wordHtmlFilePath;
			
			Tag htmlTag = parser.GetHtmlTag();
			// The parser's TagCount becomes the progress total.
			_targetCount = parser.TagCount;

			// Optional behavior - remove Head tag.
			if( _removeHeadTag ) {
				// Scans the root's children for the first one named head. When RemoveHeadTag is
				// set, such a child must exist, because otherwise the index runs past the list and
				// the exception surfaces as the not-Word-HTML ConversionException.
				int idx = 0;
				while(!htmlTag.Children[idx].Name.Equals("head")) {
					idx++;
				}
				// DescendantCount counts the head itself plus every node under it, so the total
				// drops by the nodes that will no longer be serialized.
				_targetCount -= htmlTag.Children[idx].DescendantCount;
				htmlTag.Children.RemoveAt(idx);
			}

			return htmlTag;
		}

		/// <summary>
		/// 指定されたHTMLファイルをXMLに変換して、指定された出力ファイルに出力します。
		/// </summary>
		public void OutputToFile() {
			// OutFileName is required here, unlike in GetXmlDocument.
			if( _outFileName == null ) {
				throw new NullReferenceException();
			}

			if( _xmlString == null ) {
				ConstructXmlString();
			}

			// Loads the string as XML first, so malformed output raises ConversionException after
			// writing the error file instead of being saved as normal output. When the load
			// succeeds, the string itself, not the document, is written.
			GetXmlDocument();
			WriteFile();
		}

		private void WriteFile() {
			StreamWriter sw;

			// Overwrites any existing file and encodes with _charEncoding to match the declaration
			// at the start of the string.
			sw = new StreamWriter(_outFileName, false, _charEncoding);
			sw.Write(_xmlString);
			sw.Flush();

			sw.Close();
		}

		/// <summary>
		/// Lists the settings and input path, one per CRLF-terminated line, for diagnostics.
		/// </summary>
		public override string ToString() {
			string retVal;
			retVal = "_outFileName:[" + _outFileName + "]\r\n";
			retVal += "_charEncoding:[" + _charEncoding.WebName + "]\r\n";
			retVal += "_removeHeadTag:[" + _removeHeadTag + "]\r\n";
			retVal += "_removeCommentTag:[" + _removeCommentTag + "]\r\n";
			retVal += "_officeCommentMode:[" + _officeCommentMode + "]\r\n";
			retVal += "_htmlFilePath:[" + _wordHtmlFilePath + "]\r\n";

			return retVal;
		}
	}

	/// <summary>
	/// Console entry point: args[0] is the Word HTML file, and args[1] is the path the XML document
	/// is saved to.
	/// </summary>
	class Program
	{
		[STAThread()]
		static int Main(string[] args)
		{
			try {
				// Missing arguments, a missing file or any conversion error all end in the catch
				// below, which returns -1.
				WordToXMLConverter wtoc = new WordToXMLConverter(args[0]);
				// With an empty OutFileName no error file can be written, and GetXmlDocument
				// ignores that failure.
				wtoc.OutFileName = "";
				wtoc.OfficeCommentMode = QuareNex.Enum.OutCommentMode.Comment;
					
					
				XmlDocument xmlDoc = wtoc.GetXmlDocument();
				if( xmlDoc == null ) {
					System.Console.WriteLine(@"Word文書 [" + args[0] + @"] の XML変換に失敗しました。戻り値がありません。");
				}
				else {
					// XmlDocument.Save writes using the encoding named in the document's XML
					// declaration, which here is UTF-16.
					xmlDoc.Save(args[1]);
				}
			}
			catch(System.Exception e) {
				System.Console.WriteLine(@"エラー終了: " + e.Message);
				// The return value is the process exit code: -1 on any failure and 0 on success.
				return -1;
			}

			System.Console.WriteLine(@"正常終了");
			return 0;
		}
	}
}
