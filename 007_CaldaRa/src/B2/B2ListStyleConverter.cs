/*
 * Turns each outermost table in an XML document into a B2ListStyle and writes the generated class
 * names back into the document as tb_class, tr_class and pa_class attributes. Create handles one
 * table at a time. AnalyzeListLine walks the rows and AnalyzeListColum walks the cells, building
 * one B2ListColumInfo per cell with start and end positions in points, and collecting them in a
 * table-wide columnList. The later steps share that list and several re-sort it in place: they
 * derive a grid of column widths, fix colspans, align rows and find the outer border lines. Before
 * Create runs, the caller must set StyleManage, ListStyleNameManager, PsSize and ListSetting, and
 * may set Mode and ColorConverter to enable colour conversion. Finished styles are appended to the
 * style manager's ListStyles, and cells or continuation paragraphs with equal styles are merged
 * under one name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Xml.XPath;
using System.Web;
using System.Collections.Generic;
using CaldaRa.Utils;
using Word = Microsoft.Office.Interop.Word;
using CaldaRa.Configuration;
using CaldaRa.Setting;
using CaldaRa.Setting.Option;
using CaldaRa.Word.Data;
using CaldaRa.B2.Data;
using TaldaFen;


namespace CaldaRa.B2
{
	/// <summary>
	/// B2の罫線付きテーブル（リスト）の処理管理を行います。
	/// </summary>
	public class B2ListStyleConverter
	{
		 //モードタイプ　記録0, 履歴1
		private int _mode = (int)SettingConvertMode.Record;
		//XMLドキュメント
		private XmlDocument _styleDoc = null;
		//B2スタイル管理
		private CaldaRa.B2.Data.B2StyleManager _styleManage = null;
		//フォントマネージャ
		private CaldaRa.Font.FontInfoMan _fontInfo = null;

		private int _tableStyleCnt = 1;
		private int _trStyleCnt = 1;
		private int _tdStyleCnt = 1;

		//出力属性をまとめるかどうか
		private bool _isTogetherStyle = true;

		private XmlNamespaceManager _nsManager = null;

		//TaldaFenカラー
		private HtmlColorConverter _colorConverter = null;
		/// <summary>
		/// Supplies the generated names for tables, rows, cells and continuation paragraphs, and
		/// must be set before Create because every table with rows asks it for names.
		/// </summary>
		private CaldaRa.B2.Data.B2ListStyleNameManager _listStyleNameManager = null;

		//解析された版面トンボの大きさ
		private LenSize _psSize;

		//リストのマージン設定
		private CaldaRa.Setting.Option.ListSetting _listSetting = null;

		//丸め誤差の判定値
		private double _roundOffValue = 1d;

		//現在出力させているリストスタイル名（連続したスタイルの出力かどうか）
		private string _curListStyleName = "";

		/// <summary>
		/// B2スタイルコンバータのコンストラクタ
		/// </summary>
		public B2ListStyleConverter()
		{
		}
		/// <summary>
		/// B2リストスタイルの作成
		/// </summary>
		/// <param name="targetDoc">XMLドキュメントオブジェクト</param>
		public void Create(XmlDocument targetDoc)
		{
			//B2リストスタイルに変換
			XmlNodeList tables = targetDoc.SelectNodes("//table[not(ancestor::table) and not(ancestor::p)]");
			// The XPath drops tables nested in another table or inside a paragraph, so only
			// outermost tables become list styles; with none, the style manager is left untouched.
			if (tables.Count <= 0) return;

			// Styles are collected here and handed to the style manager in one AddRange after
			// every table has been processed.
			List<B2ListStyle> addListStyles = new List<B2ListStyle>();
			// Numbers the inner names of tables that produce a style; it advances only when a
			// table yields rows, so skipped tables leave no gap.
			int tbl_cnt = 1;

			B2ListStyle listStyle;
			ListPadding cellPadding;
			string backColor;

			XmlNode tableparent;
			XmlAttribute attr;
			Dictionary<string, string> tableAttrStyles;

			foreach (XmlNode tableNode in tables)
			{
				// Reset for every table so that a stylename read from the previous table does not
				// leak into name generation for this one.
				_curListStyleName = "";

				// If the nearest enclosing div declares mso-element in its style, the table is
				// skipped entirely: it gets no tb_class, no style and does not advance tbl_cnt.
				tableparent = tableNode.SelectSingleNode("ancestor::div[1]");
				if (tableparent != null)
				{
					attr = (tableparent.Attributes.GetNamedItem("style") as XmlAttribute);
					if (attr != null)
					{
						tableAttrStyles = StringUtil.CreateStyleDictionary(attr.Value);
						if (tableAttrStyles.ContainsKey("mso-element")) continue;
					}
				}

				// Fresh style, padding and colour for each table, so nothing from the previous
				// table carries over.
				listStyle = new B2ListStyle();
				cellPadding = new ListPadding();
				backColor = "";

				List<B2ListColumInfo> columnList = new List<B2ListColumInfo>();
				attr = (tableNode.Attributes.GetNamedItem("style") as XmlAttribute);
				if (attr != null)
				{
					tableAttrStyles = StringUtil.CreateStyleDictionary(attr.Value);
					if (tableAttrStyles.ContainsKey("width") && tableAttrStyles["width"] != null)
					{
						// A percentage width is resolved against the text-area size _psSize
						// through RefSize; any other unit is converted to points, rounding down.
						if (tableAttrStyles["width"].EndsWith("%"))
						{
							RefSize refSize = new RefSize(_psSize);
							listStyle.Width = new LenSize(tableAttrStyles["width"], refSize);
						}
						else
						{
							listStyle.Width = new LenSize(tableAttrStyles["width"]);
							if (listStyle.Width.Unit != SizeUnit.pt)
							{
								listStyle.Width.ConvertUnit(SizeUnit.pt, RoundMode.Floor);
							}
						}
					}
					else
					{
						listStyle.Width = _psSize;
					}
					// Background colour is converted only in Record mode with a converter set; any
					// exception from the conversion is swallowed and backColor stays empty, so
					// cells then get no inherited colour.
					if (tableAttrStyles.ContainsKey("background") && tableAttrStyles["background"] != null &&
						_mode == (int)SettingConvertMode.Record && _colorConverter != null &&
                        !String.IsNullOrEmpty(tableAttrStyles["background"]))
					{
						try
						{
							backColor = _colorConverter.GetB2ColorName(tableAttrStyles["background"]);
						}
						catch
						{
						}
					}
					// Under BaseOnWord the padding comes from mso-padding-alt, read as four
					// space-separated values in the order top, right, bottom, left; fewer than
					// four values leaves the padding empty.
					if (_listSetting.Empty == ListEmpty.BaseOnWord)
					{
						if (tableAttrStyles.ContainsKey("mso-padding-alt") && tableAttrStyles["mso-padding-alt"] != null)
						{
							string[] paddings = tableAttrStyles["mso-padding-alt"].Split(' ');
							if (paddings.Length > 3)
							{
								cellPadding.Top = paddings[0];
								cellPadding.Right = paddings[1];
								cellPadding.Bottom = paddings[2];
								cellPadding.Left = paddings[3];
							}
						}
					}
					else
					{
						string padSize = "";

						// The ji sizes are character-relative and are resolved later by
						// GetPaddingSize against each cell's font size; an unmatched setting
						// leaves padSize empty, which GetPaddingSize turns into no padding.
						if (_listSetting.Empty == ListEmpty.One) padSize = "1ji";
						else if (_listSetting.Empty == ListEmpty.Half) padSize = "0.5ji";
						else if (_listSetting.Empty == ListEmpty.Quarter) padSize = "0.25ji";
						else if (_listSetting.Empty == ListEmpty.Size) padSize = _listSetting.EmptySize;

						cellPadding.Top = padSize;
						cellPadding.Right = padSize;
						cellPadding.Bottom = padSize;
						cellPadding.Left = padSize;
					}
				}

				// A table without a style attribute also spans the whole text area.
				if (listStyle.Width == null) listStyle.Width = _psSize;

				// A non-empty stylename makes all names for this table derive from it and stops
				// NextID from being called at the end of the table.
				XmlAttribute styleNameAttr = (tableNode.Attributes.GetNamedItem("stylename") as XmlAttribute);
				if (styleNameAttr != null && !String.IsNullOrEmpty(styleNameAttr.Value))
				{
					_curListStyleName = styleNameAttr.Value;
				}


				// Besides returning the rows, this fills columnList with one B2ListColumInfo per
				// kept cell; those are the same objects held in each line's ColumList.
				List<B2ListLine> listLines = AnalyzeListLine(targetDoc, tableNode, columnList, tbl_cnt, listStyle.Width, cellPadding, backColor);

				// Null means the table had no direct tr children; such a table gets no style, no
				// tb_class and does not advance tbl_cnt.
				if (listLines != null)
				{
                    //幅が0の列がある場合は列幅を割り当て直す
					bool isZeroCol = false;
					// A single cell with zero width, such as one whose style gave no width,
					// switches the whole table to the evenly divided widths from
					// SetUndecidedColumSize.
					foreach (B2ListLine line in listLines)
					{
						foreach (B2ListColum col in line.ColumList)
						{
                            if (col.Width.Star == 0)
                            {
                                isZeroCol = true;
                                break;
                            }
						}
                        if (isZeroCol) break;
					}
					if (isZeroCol)
					{
						// RowSynthNum has to be known before SetUndecidedColumSize, which adds it
						// to each row's colspan total when finding the largest column count.
						SetRowSynthNum(listLines);
						// Every width is zeroed so all cells are treated as undecided; because
						// line.ColumList and columnList share the same objects,
						// SetUndecidedColumSize sees these zeros.
						listLines.ForEach(
                            delegate(B2ListLine line)
                            {
                                line.ColumList.ForEach(
                                    delegate(B2ListColum col)
                                    {
                                        col.Width.SetSizeValue(0, SizeUnit.pt);
                                    }
                                );
                            }
                        );

						SetUndecidedColumSize(columnList, listLines, listStyle.Width);
					}
					// Runs before CalcColumSize so that the stretched end positions of each row's
					// last cell are included when the grid is built.
					JustifyLineLength(tableNode, listLines, columnList);

					listStyle.ColSizeList = CalcColumSize(columnList);
					// On the zero-width path the colspans read from the colspan attribute are kept
					// and RowSynthNum has already been set. Otherwise colspans are recomputed from
					// positions, and SetRowSynthNum must follow because it adds each spanning
					// cell's Colspan.
					if (!isZeroCol)
					{
						SetColSpan(listStyle.ColSizeList, columnList);
						SetRowSynthNum(listLines);
					}

					listStyle.LineList = listLines;
					// Needs both the grid and RowSynthNum, so it comes after the colspan steps; it
					// makes every row's column total match the grid column count.
					AdjustListColNum(listStyle);

					// Does anything only when ReduceList is on and the grid's total width exceeds
					// _psSize.
					StoreListInSide(listStyle);	// 原稿指定幅を超えた場合の対処


					// Row mode needs OutRowIndex on every cell, because TogetherListColumByRow
					// matches cells by it.
					if (_listSetting.StyleUnit == ListCellStyleUnit.Row)
					{
						SetOutRowIndex(listStyle.ColSizeList, columnList);
					}

					// The style's font size becomes RefCharSize, the same size
					// ConvertCellSizeToCharNum divides by, so the character counts refer to that
					// font.
					if (_listSetting.CellSizeToNum)
					{
						if (listStyle.CharAttr == null) listStyle.CharAttr = new B2CharAttr();
						listStyle.CharAttr.FontSize = new LenSize(_listSetting.RefCharSize);
						ConvertCellSizeToCharNum(listStyle);
					}

					XmlNode outnode = null;

					// The attribute is created empty when missing; its value is filled in below
					// once the style name is known.
					if (tableNode.Attributes.GetNamedItem("tb_class") == null)
					{
						outnode = targetDoc.CreateNode(XmlNodeType.Attribute, "tb_class", null);
						tableNode.Attributes.SetNamedItem(outnode);
					}

					//外線の線情報を取得
					SetOutSideLine(listStyle, columnList);

					// InnerName always follows the table counter, for example the second converted
					// table is 表_2, whatever public name is chosen below.
					listStyle.InnerName = "表_" + tbl_cnt.ToString();
					// Merged styles get a name from the name manager, based on the table's
					// stylename when it has one; without merging, the inner name is used as the
					// public name.
					if (_isTogetherStyle)
					{
						if (String.IsNullOrEmpty(_curListStyleName)) listStyle.Name = _listStyleNameManager.GetNewListName();
						else listStyle.Name = _listStyleNameManager.GetNewListName(_curListStyleName);

						tableNode.Attributes["tb_class"].Value = listStyle.Name;
					}
					else
					{
						listStyle.Name = listStyle.InnerName;
						tableNode.Attributes["tb_class"].Value = listStyle.Name;
					}
					// Cell mode merges cells whose whole style is equal, while Row mode merges
					// cells sharing grid position, colspan and rowspan.
					if (_listSetting.StyleUnit == ListCellStyleUnit.Cell)
					{
						TogetherListColum(targetDoc, listStyle);
					}
					else
					{
						TogetherListColumByRow(targetDoc, listStyle);
					}

					addListStyles.Add(listStyle);

					// The shared table counter in the name manager moves on only for tables
					// without their own stylename.
					if (String.IsNullOrEmpty(_curListStyleName)) _listStyleNameManager.NextID();
					tbl_cnt++;
				}
			}

			// Styles are added only after the loop, so a failure partway through leaves ListStyles
			// without any of this document's tables.
			_styleManage.ListStyles.AddRange(addListStyles);

		}
		/// <summary>
		///リストスタイルの行末を統一する
		/// </summary>
		/// <param name="tbNode">テーブルノード</param>
		/// <param name="listLines">Ｂ２リストライン情報</param>
		/// <param name="columnList">Ｂ２リストスタイル列情報</param>
		private void JustifyLineLength(XmlNode tbNode, List<B2ListLine> listLines,
									   List<B2ListColumInfo> columnList)
		{
			// Finds the rightmost end position among all cells, then moves the last cell of each
			// row to end there, so CalcColumSize sees every row closing at the same edge.
			double maxEndPositon = 0;
			columnList.ForEach
				(
					delegate(B2ListColumInfo ci)
					{
						if (ci.EndPosition > maxEndPositon) maxEndPositon = ci.EndPosition;
					}
				);
			LenSize totalsize = new LenSize(maxEndPositon.ToString() + "pt");

			// When a row's last cell spans several rows, the rows it covers are skipped; for
			// example with Rowspan 3 the next two rows are passed over, since that cell already
			// closes them.
			int nextStop = 0;
			foreach (B2ListLine line in listLines)
			{
				if (nextStop > 0)
				{
					nextStop--;
					continue;
				}
				if (line.ColumList.Count > 0)
				{
					B2ListColum col = line.ColumList[line.ColumList.Count - 1];
					if (col.Rowspan > 0) nextStop = col.Rowspan - 1;

					// Cell InnerNames include the table, row and cell numbers, so the match finds
					// this row's cell in columnList.
					B2ListColumInfo ci = columnList.Find(
						delegate(B2ListColumInfo cinfo)
						{
							return cinfo.InnerName == col.InnerName;
						}
					);

					// EndPosition is moved to the maximum, and Width is recomputed from totalsize,
					// so later steps that read end positions see a flush right edge.
					if (ci.EndPosition < maxEndPositon)
					{
                        ci.EndPosition = maxEndPositon;
                        ci.Width = ci.Width + (totalsize - ci.Width);
					}
				}
			}

		}

		/// <summary>
		/// セルサイズを文字数に変換する
		/// </summary>
		/// <param name="listStyle">リストスタイル情報</param>
		private void ConvertCellSizeToCharNum(B2ListStyle listStyle)
		{
			// RefCharSize is the reference character size; when it is missing or not positive, the
			// grid stays in points.
			LenSize ptEmSize = new LenSize(_listSetting.RefCharSize);
			if (ptEmSize == null || ptEmSize.Star <= 0) return;
			ptEmSize.ConvertUnit(SizeUnit.pt);

			for (int i = 0; i < listStyle.ColSizeList.Count; i++)
			{
				// Each grid width in points is divided by the character size in points; for
				// example 45pt over a 10pt character gives 4.5 characters.
				double num = listStyle.ColSizeList[i].Size / ptEmSize.Size;
				double roundNum = 0.0f;
				// With ReduceList off the count goes through NumericUtil.BaseCeiling, and with it
				// on through NumericUtil.RoundDownCeiling, both given a 0.5 step.
				if (!_listSetting.ReduceList)
				{
                    roundNum = NumericUtil.BaseCeiling(num, 0.5);
				}
				else
				{
					roundNum = NumericUtil.RoundDownCeiling(num, 0.5);
				}
				RefSize refSize = new RefSize(ptEmSize);
				// Each grid entry is replaced by a moji size that refers to the character size, so
				// the list style carries character counts instead of points.
				listStyle.ColSizeList[i] = new LenSize(roundNum.ToString() + SizeUnit.moji, refSize);
			}
		}
		/// <summary>
		/// 版面からあまる分を切り取る
		/// </summary>
		/// <param name="listStyle">リストスタイル情報</param>
		private void StoreListInSide(B2ListStyle listStyle)
		{
			// Shrinks the grid only when ReduceList is on and the summed Star values exceed the
			// text area.
			if (!_listSetting.ReduceList) return;

			long total = 0;
			listStyle.ColSizeList.ForEach(delegate(LenSize size) { total += size.Star; });
			if (total <= _psSize.Star) return;

			// The excess is divided evenly over the columns and rounded up to a whole number; for
			// example a total of 420 against 400 with 3 columns gives 20 / 3 = 6.67, so 7 is taken
			// from each.
			double reduceSiz = NumericUtil.ToRoundUp((double)(total - _psSize.Star) / listStyle.ColSizeList.Count, 0);

			// If any column would fall below _roundOffValue after the cut, the even cut is
			// dropped. Every column then gets the area divided by the column count, rounded up;
			// for example 400 over 3 gives 134 each.
			bool isCutOneLine = true;
			int i = 0;
            for (i = 0; i < listStyle.ColSizeList.Count; i++)
            {
                long siz = listStyle.ColSizeList[i].Star - (long)reduceSiz;
                if (siz < _roundOffValue)
                {
                    isCutOneLine = false;
                    break;
                }
            }

            if (isCutOneLine)
            {
                for (i = 0; i < listStyle.ColSizeList.Count; i++)
                {
                    long siz = listStyle.ColSizeList[i].Star - (long)reduceSiz;
                    if (siz < _roundOffValue)
                    {
                        continue;
                    }
                    listStyle.ColSizeList[i] = new LenSize(siz, SizeUnit.pt);
                }
            }
            else
            {
                double cellAveSize = NumericUtil.ToRoundUp((double)_psSize.Star / listStyle.ColSizeList.Count, 0);
                for (i = 0; i < listStyle.ColSizeList.Count; i++)
                {
                    listStyle.ColSizeList[i] = new LenSize((long)cellAveSize, SizeUnit.pt);
                }
            }
		}
		/// <summary>
		///同じスタイルのリストコラムをまとめる
		/// </summary>
		/// <param name="targetDoc">XMLドキュメント</param>
		/// <param name="style">Ｂ２リストスタイル情報</param>
		private void TogetherListColum(XmlDocument targetDoc, B2ListStyle style)
		{
			// Merges cells with equal styles in this table; the first cell of each distinct style
			// keeps a generated name and later equal cells point at it.
			if (!_isTogetherStyle) return;

			// B2リストコラムを同一にする処理
			List<B2ListColum> comColumList = new List<B2ListColum>();
			List<B2ContParaStyle> compContColums = new List<B2ContParaStyle>();
			string orgStyleName;
			string newStyleName;
			XmlNodeList paNodeList;

			foreach (B2ListLine line in style.LineList)
			{
				foreach (B2ListColum colum in line.ColumList)
				{
					string sameStyleName = null;
					orgStyleName = null;
					newStyleName = null;

					// Every stored style is compared through EqualStyle; the loop does not stop at
					// a match, so the last matching stored cell supplies the name.
					comColumList.ForEach(
						delegate(B2ListColum cmpStyle)
						{
							if (cmpStyle.EqualStyle(colum))
							{
								sameStyleName = cmpStyle.Name;
							}
						}
					);

					// A new distinct style is numbered by its position among distinct styles; for
					// example the third distinct cell style is numbered 3, along with its colspan
					// and rowspan.
					if (sameStyleName == null)
					{
						orgStyleName = colum.Name;
						if (String.IsNullOrEmpty(_curListStyleName)) newStyleName = _listStyleNameManager.GetNewColumName(comColumList.Count + 1, colum.Colspan, colum.Rowspan);
						else newStyleName = _listStyleNameManager.GetNewColumName(comColumList.Count + 1, colum.Colspan, colum.Rowspan, _curListStyleName);
						colum.Name = newStyleName;
						comColumList.Add(colum);
					}
					else
					{
						// A duplicate keeps its old name only long enough to rename its
						// paragraphs. Its Name is cleared and InnerName is set to the shared name,
						// which TogetherListFolColum then uses as the cell's name.
						orgStyleName = colum.Name;
						newStyleName = sameStyleName;
						colum.InnerName = sameStyleName;
						colum.Name = "";
					}

					// CreateFollowListColums tagged the cell's first paragraph with the cell's
					// inner name, so this renames that paragraph to the merged name.
					paNodeList = targetDoc.SelectNodes("//p[@pa_class='" + orgStyleName + "']");
					foreach (XmlNode pNode in paNodeList) pNode.Attributes["pa_class"].Value = newStyleName;

					//まとめられた属性を再設定する
					TogetherListFolColum(targetDoc, colum, ref compContColums);
				}
			}
		}


		/// <summary>
		///行単位でリストコラムをまとめる
		/// </summary>
		/// <param name="targetDoc">XMLドキュメント</param>
		/// <param name="style">Ｂ２リストスタイル情報</param>
		private void TogetherListColumByRow(XmlDocument targetDoc, B2ListStyle style)
		{
			// Same merging as TogetherListColum, except that cells are grouped by grid position,
			// colspan and rowspan instead of by full style equality.
			if (!_isTogetherStyle) return;

			// B2リストコラムを同一にする処理
			List<B2ListColum> comColumList = new List<B2ListColum>();
			List<B2ContParaStyle> compContColums = new List<B2ContParaStyle>();
			string orgStyleName;
			string newStyleName;
			XmlNodeList paNodeList;

			foreach (B2ListLine line in style.LineList)
			{
				foreach (B2ListColum colum in line.ColumList)
				{
					string sameStyleName = null;
					orgStyleName = null;
					newStyleName = null;

					// OutRowIndex is filled only by SetOutRowIndex, which Create calls in Row mode
					// before this method.
					comColumList.ForEach(
						delegate(B2ListColum cmpStyle)
						{
							if (cmpStyle.OutRowIndex == colum.OutRowIndex
							   && cmpStyle.Colspan == colum.Colspan
							   && cmpStyle.Rowspan == colum.Rowspan)
							{
								sameStyleName = cmpStyle.Name;
							}
						}
					);

					if (sameStyleName == null)
					{
						orgStyleName = colum.Name;
						// The generated name is numbered by the grid position OutRowIndex instead
						// of a running count, so cells in the same grid column share a number.
						if (String.IsNullOrEmpty(_curListStyleName)) newStyleName = _listStyleNameManager.GetNewColumName(colum.OutRowIndex, colum.Colspan, colum.Rowspan);
						else newStyleName = _listStyleNameManager.GetNewColumName(colum.OutRowIndex, colum.Colspan, colum.Rowspan, _curListStyleName);
						colum.Name = newStyleName;
						comColumList.Add(colum);
					}
					else
					{
						orgStyleName = colum.Name;
						newStyleName = sameStyleName;
						colum.InnerName = sameStyleName;
						colum.Name = "";
					}

					paNodeList = targetDoc.SelectNodes("//p[@pa_class='" + orgStyleName + "']");
					foreach (XmlNode pNode in paNodeList) pNode.Attributes["pa_class"].Value = newStyleName;

					//まとめられた属性を再設定する
					TogetherListFolColum(targetDoc, colum, ref compContColums);
				}
			}
		}

		/// <summary>
		///リストスタイルの継続段落を統一する
		/// </summary>
		/// <param name="targetDoc">XMLドキュメント</param>
		/// <param name="colum">Ｂ２リストコラム情報</param>
		/// <param name="compContColums">まとめられた継続段落情報</param>
		private void TogetherListFolColum(XmlDocument targetDoc, B2ListColum colum, ref List<B2ContParaStyle> compContColums)
		{
			// Names each continuation paragraph style of the cell relative to the cell's final
			// name, and renames the matching paragraphs in the document.
			if (!_isTogetherStyle) return;
			if (colum.FolColumList == null) return;

			string orgName;
			string curName;
			string newName;
			foreach (B2ContParaStyle cTag in colum.FolColumList)
			{
				// A cell that kept its own style has a Name; a merged duplicate has an empty Name
				// and its InnerName holds the shared name, so either way orgName is the name the
				// cell is output under.
				if (!String.IsNullOrEmpty(colum.Name)) orgName = colum.Name;
				else orgName = colum.InnerName;
				cTag.RefParagraphName = orgName;

				string sameStyleName = null;
				curName = null;
				newName = null;
				compContColums.ForEach(
					delegate(B2ContParaStyle cmpStyle)
					{
						// Looks for this same continuation style among those already named,
						// compared with ==.
						if (cmpStyle == cTag) { sameStyleName = cmpStyle.Name; return; }
					}
					);

				if (sameStyleName == null)
				{
					// Counts the already-named continuation styles that refer to the same cell
					// name, so the next one is numbered one higher; for example two existing ones
					// give number 3.
					int contCnt = 0;
					compContColums.ForEach(
						delegate(B2ContParaStyle cmpStyle)
						{
								if(cmpStyle.RefParagraphName == cTag.RefParagraphName) contCnt++;
						}
					);

					curName = cTag.Name;
					if (!String.IsNullOrEmpty(colum.Name)) newName = _listStyleNameManager.GetNewContColumName(contCnt + 1, colum.Name);
					else newName = _listStyleNameManager.GetNewContColumName(contCnt + 1, colum.InnerName);

					cTag.Name = newName;
					compContColums.Add(cTag);
				}
				else
				{
					// A repeated continuation style is kept but marked NonOutput, with an empty
					// name, and its paragraphs take the existing name.
					curName = cTag.Name;
					newName = sameStyleName;
					cTag.Name = "";
					cTag.NonOutput = true;
				}

				XmlNodeList paNodeList = targetDoc.SelectNodes("//p[@pa_class='" + curName + "']");
				foreach (XmlNode pNode in paNodeList)
				{
					pNode.Attributes["pa_class"].Value = newName;
				}
			}
		}

		/// <summary>
		/// リスト列情報をＢ２リストスタイルに変換する
		/// </summary>
		/// <param name="targetDoc">MorエンジンのXMLドキュメント</param>
		/// <param name="tbNode">テーブルのXMLドキュメント</param>
		/// <param name="columnList">Ｂ２リストスタイル仕組み列情報</param>
		/// <param name="tbl_cnt">テーブルの通し番号</param>
		/// <param name="curListSize">原稿指定の一行の大きさ</param>
		/// <param name="listPadding">テーブルの間隙白</param>
		/// <param name="backColor">テーブルの背景色</param>
		/// <returns>Ｂ２リストライン情報に変換されたリスト</returns>
        private List<B2ListLine> AnalyzeListLine(XmlDocument targetDoc, XmlNode tbNode,
														  List<B2ListColumInfo> columnList, int tbl_cnt, LenSize curListSize, ListPadding listPadding, string backColor)
		{
			// colIndex runs across all rows of the table and is passed by reference, so each
			// cell's ColumIndex is its position in the whole table in document order.
			int colIndex = 0;
            // Becomes true after the first row, so every later row is marked NonOutput while still
            // getting its own generated name.
            bool isNextHeadoff = false;
		   // Only direct tr children are read.
		   XmlNodeList rowList = tbNode.SelectNodes("./tr");
			if (rowList.Count <= 0) return null;

			// Row numbers start at 1, matching the 1-based LineIndex that SetColSpan,
			// SetOutRowIndex and SetUndecidedColumSize expect.
			int tr_Cnt = 1;
			List<B2ListLine> listLines = new List<B2ListLine>();
			foreach (XmlNode trNode in rowList)
			{
				B2ListLine line = new B2ListLine();
				XmlAttribute attr = trNode.Attributes.GetNamedItem("height") as XmlAttribute;
				// A row with height 0 is skipped without advancing tr_Cnt, so the numbering of
				// later rows has no gap.
				if (attr != null && attr.Value == "0") continue; // heightの値が０ならばスルー
				// AnalyzeListColum returns an empty list, not null, for a row without td, so such
				// a row still becomes a line with no columns.
				List<B2ListColum> colList = AnalyzeListColum(targetDoc, trNode, columnList, listPadding, curListSize, tbl_cnt, ref tr_Cnt, ref colIndex, backColor);
				if (colList != null)
				{
					line.ColumList = colList;
					line.InnerName = "表行_" + tbl_cnt + "－" + tr_Cnt;
					XmlNode newOutNode = targetDoc.CreateNode(XmlNodeType.Attribute, "tr_class", null);

					if (_isTogetherStyle)
					{
						if (isNextHeadoff) line.NonOutput = true;

						if (String.IsNullOrEmpty(_curListStyleName)) line.Name = _listStyleNameManager.GetNewLineName();
						else line.Name = _listStyleNameManager.GetNewLineName(_curListStyleName);

						newOutNode.Value = line.Name;
						trNode.Attributes.SetNamedItem(newOutNode);

						if (!isNextHeadoff) isNextHeadoff = true;
					}
					else
					{
						line.Name = line.InnerName;
						newOutNode.Value = line.Name;
						trNode.Attributes.SetNamedItem(newOutNode);
					}
					listLines.Add(line);
					tr_Cnt++;
				}
			}
			return listLines;
		}
		/// <summary>
		/// For each cell spanning several rows, adds its Colspan to RowSynthNum of each following
		/// row it covers, stopping at the last row. For example a cell in row 0 with Rowspan 3 and
		/// Colspan 2 adds 2 to rows 1 and 2. The value is added rather than set, and Create calls
		/// this once per table.
		/// </summary>
		private void SetRowSynthNum(List<B2ListLine> listLines)
		{
			for (int ll = 0; ll < listLines.Count; ll++)
			{
				foreach (B2ListColum column in listLines[ll].ColumList)
				{
					if (column.Rowspan > 1)
					{
						for (int rs = 1; rs < column.Rowspan; rs++)
						{
							if ((ll + rs) < listLines.Count)
							{
								listLines[ll + rs].RowSynthNum += column.Colspan;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// リストセル情報をＢ２リストスタイル列に変換する
		/// </summary>
		/// <param name="targetDoc">MorエンジンのXMLドキュメント</param>
		/// <param name="trNode">テーブルの行のXMLドキュメント</param>
		/// <param name="columnList">Ｂ２リストスタイル仕組み列情報</param>
		/// <param name="listPadding">テーブルの間隙白</param>
		/// <param name="curListSize">原稿指定の一行の大きさ</param>
		/// <param name="tbl_cnt">テーブルの通し番号</param>
		/// <param name="curLineIdx">このテーブルの何行目か</param>
		/// <param name="colIndex">何列目か</param>
		/// <param name="backColor">テーブルの背景色</param>
		/// <returns>Ｂ２リストコラム情報に変換されたリスト列</returns>
		private List<B2ListColum> AnalyzeListColum(XmlDocument targetDoc, XmlNode trNode,
													List<B2ListColumInfo> columnList,
													ListPadding listPadding,
													LenSize curListSize, int tbl_cnt,
													ref int curLineIdx, ref int colIndex, string backColor)
		{
			// The row starts at the first position not already held by a cell from a row above
			// that spans into this one.
			double nowPos = 0;
			nowPos = GetNextStartPosition(columnList, curLineIdx, nowPos);

			XmlNodeList colList = trNode.SelectNodes("./td");
			if (colList.Count <= 0) return new List<B2ListColum>();

			int tdCnt = 1;
			List<B2ListColum> b2ColList = new List<B2ListColum>();
			foreach (XmlNode tdNode in colList)
			{
				// Each cell works on its own copy of the table padding, so per-cell overrides
				// under BaseOnWord do not affect the cells after it.
				ListPadding cellLocalPadding = new ListPadding { Top = listPadding.Top, Right = listPadding.Right, Bottom = listPadding.Bottom, Left = listPadding.Left };
				XmlAttribute attr = tdNode.Attributes.GetNamedItem("width") as XmlAttribute;
				// A cell with width 0 is dropped without advancing tdCnt or colIndex, so it leaves
				// no trace in numbering or positions.
				if (attr != null && attr.Value == "0") continue; // widthの値が０ならばスルー

				XmlAttribute style = tdNode.Attributes.GetNamedItem("style") as XmlAttribute;
				Dictionary<string, string> styleStore = StringUtil.CreateStyleDictionary(style != null ? style.Value : "");
				// Placeholder cells are removed from the document and get no column information.
				if (styleStore.ContainsKey("mso-cell-special") && styleStore["mso-cell-special"] != null &&
					styleStore["mso-cell-special"] == "placeholder")
				{
					tdNode.ParentNode.RemoveChild(tdNode);
				}
				else
				{
					B2ListColumInfo colInfo = CreateListColumInfo(tdNode, columnList, cellLocalPadding, curListSize,
														  ref nowPos, curLineIdx, tdCnt, colIndex, backColor);
					// The inner name combines the table number, row number and the cell's number
					// within the row.
					colInfo.InnerName = "こま_" + tbl_cnt + "－" + curLineIdx + "－" + tdCnt;
					List<B2ContParaStyle> followStyles =
						CreateFollowListColums(targetDoc, tdNode, colInfo, cellLocalPadding);
					// CreateFollowListColums returns null when the cell has no paragraph; the cell
					// then has no continuation styles.
					if (followStyles != null) colInfo.FolColumList.AddRange(followStyles);
					b2ColList.Add(colInfo);
					// The same object goes into the row's list and into the table-wide columnList,
					// so position changes made later through either list are seen by both.
					columnList.Add(colInfo);
					tdCnt++;
					colIndex++;
				}
			}
			return b2ColList;
		}
		/// <summary>
		/// 継続段落情報を出力するための属性値をXmlドキュメントにセットする
		/// </summary>
		/// <param name="targetDoc">MorエンジンのXMLドキュメント</param>
		/// <param name="tdNode">リストセルのXMLドキュメント</param>
		/// <param name="colInfo">Ｂ２リストスタイル仕組み列情報</param>
		/// <param name="cellPadding">リストの間隙白</param>
		/// <returns>継続段落リスト情報</returns>
		private List<B2ContParaStyle> CreateFollowListColums(XmlDocument targetDoc, XmlNode tdNode, B2ListColumInfo colInfo, ListPadding cellPadding)
		{
			// The first styled paragraph of a cell sets the cell's own attributes, name and
			// padding; each later styled paragraph becomes a continuation style that refers to it.
			List<B2ContParaStyle> followStyles = new List<B2ContParaStyle>();
			XmlNodeList paNodeList = tdNode.SelectNodes(".//p");
			// Returning null here means the cell's Name, CharAttr and LineAttr are not set by this
			// method.
			if (paNodeList.Count <= 0) return null;

			bool isFirst = true;
			string firstName = "";
			int cCnt = 1;
			LenSize leftPadSize = null;
			LenSize rightPadSize = null;

			foreach (XmlNode pNode in paNodeList)
			{
				// Paragraphs without any of the class attributes are ignored and get no pa_class.
				XmlAttribute classAttr = GetStyleNameAttribute(pNode);
				if (classAttr != null)
				{
					B2ParaStyle paraStyle = null;
					// Heading styles are searched before paragraph styles, so a name present in
					// both resolves to the heading style; if neither list has it, an empty style
					// is used.
					B2HeadingStyle hStyle = this._styleManage.HeadingStyles.Find(
						delegate(B2HeadingStyle hs)
						{
							return hs.Name == classAttr.Value;
						}
					);
					if (hStyle != null)
					{
						paraStyle = hStyle;
					}
					else
					{
						B2ParaStyle pStyle = this._styleManage.ParaStyles.Find(
						delegate(B2ParaStyle ps)
						{
							return ps.Name == classAttr.Value;
						}
						);
						if (pStyle != null)
						{
							paraStyle = pStyle;
						}
					}
					if (paraStyle == null)
					{
						paraStyle = new B2ParaStyle();
						paraStyle.CharAttr = new B2CharAttr();
						paraStyle.LineAttr = new B2LineAttr();

					}

					if (isFirst)
					{
						if (paraStyle != null)
						{
							// The cell takes clones of the first paragraph's character and line
							// attributes, so the margin changes below do not alter the shared
							// paragraph style.
							colInfo.CharAttr = paraStyle.CharAttr.Clone() as B2CharAttr;
							colInfo.LineAttr = paraStyle.LineAttr.Clone() as B2LineAttr;

							colInfo.ParaStyleName = paraStyle.Name;
						}
						else
						{
							colInfo.CharAttr = new B2CharAttr();

							colInfo.LineAttr = new B2LineAttr();
						}
						//間隙白
						leftPadSize = GetPaddingSize(cellPadding.Left, colInfo.CharAttr);
						rightPadSize = GetPaddingSize(cellPadding.Right, colInfo.CharAttr);

						colInfo.PaddingLeft = leftPadSize;
						colInfo.PaddingRight = rightPadSize;

						colInfo.Name = colInfo.InnerName;
						// Any existing class attribute is swapped for pa_class, which now carries
						// the cell's name.
						AddParagraphAttrNode(targetDoc, pNode);
						pNode.Attributes["pa_class"].Value = colInfo.Name;

						firstName = colInfo.Name;
						//余白を再設定する
						if (leftPadSize != null)
						{
							if (colInfo.LineAttr.MarginLeft != null && colInfo.LineAttr.MarginLeft.Unit != leftPadSize.Unit)
							{
								if (colInfo.LineAttr.MarginLeft.Unit == SizeUnit.moji)
								{
									colInfo.LineAttr.MarginLeft.ConvertUnit(SizeUnit.pt, RoundMode.RoundDown);
								}
								if (leftPadSize.Unit == SizeUnit.moji)
								{
									leftPadSize.ConvertUnit(SizeUnit.pt, RoundMode.RoundDown);
								}
							}
							colInfo.LineAttr.MarginLeft = leftPadSize + colInfo.LineAttr.MarginLeft;
						}
						if (rightPadSize != null)
						{
							if (colInfo.LineAttr.MarginRight != null && colInfo.LineAttr.MarginRight.Unit != rightPadSize.Unit)
							{
								if (colInfo.LineAttr.MarginRight.Unit == SizeUnit.moji)
								{
									colInfo.LineAttr.MarginRight.ConvertUnit(SizeUnit.pt, RoundMode.RoundDown);
								}
								if (rightPadSize.Unit == SizeUnit.moji)
								{
									rightPadSize.ConvertUnit(SizeUnit.pt, RoundMode.RoundDown);
								}
							}
							colInfo.LineAttr.MarginRight = rightPadSize + colInfo.LineAttr.MarginRight;
						}

						isFirst = false;
					}
					else
					{
						// Later paragraphs become continuation styles of type CN that refer to the
						// first paragraph's name, numbered from 1 within the cell.
						B2ContParaStyle saveStyle = new B2ContParaStyle();

						saveStyle.InnerName = colInfo.InnerName + "継続" + cCnt;
						saveStyle.ParagraphType = "CN";
						saveStyle.RefParagraphName = firstName;

						if (paraStyle != null)
						{
							saveStyle.ParaStyleName = paraStyle.Name;
						}

						B2CharAttr charAttr = paraStyle.CharAttr.Clone() as B2CharAttr;
						B2LineAttr lineAttr = paraStyle.LineAttr.Clone() as B2LineAttr;


						// Where the continuation paragraph differs from the cell's first paragraph
						// in colour, character spacing, character width, line height or indent,
						// that attribute is reset. Colour becomes ブラック, width becomes 1bai and the
						// sizes become empty.
						if (!String.IsNullOrEmpty(colInfo.CharAttr.FontColor) &&
						   charAttr.FontColor != colInfo.CharAttr.FontColor)
						{
							charAttr.FontColor = "ブラック";
						}
						if (colInfo.CharAttr.CharInterval != null && colInfo.CharAttr.CharInterval.Star != 0 &&
						   charAttr.CharInterval != colInfo.CharAttr.CharInterval)
						{
				            charAttr.CharInterval = new LenSize();
						}
						if (!String.IsNullOrEmpty(colInfo.CharAttr.FontWidth) &&
						   charAttr.FontWidth != colInfo.CharAttr.FontWidth)
						{
							charAttr.FontWidth = "1bai";
						}
						if (colInfo.LineAttr.LineHeight != null && colInfo.LineAttr.LineHeight.Star != 0 &&
						   lineAttr.LineHeight != colInfo.LineAttr.LineHeight)
						{
				            lineAttr.LineHeight = new LenSize();
						}
						if (colInfo.LineAttr.CharIndent != null && colInfo.LineAttr.CharIndent.Star != 0 &&
						   lineAttr.CharIndent != colInfo.LineAttr.CharIndent)
						{
				            lineAttr.CharIndent = new LenSize();
						}

						// The character attributes are attached only when Marge returns true;
						// otherwise the continuation style has no CharAttr of its own.
						if (charAttr.Marge(colInfo.CharAttr))
						{
							saveStyle.CharAttr = charAttr;
						}

						saveStyle.LineAttr = lineAttr;

						// Continuation paragraphs get the same padding as the first, added onto
						// their own margins.
						saveStyle.PaddingLeft = leftPadSize;
						saveStyle.PaddingRight = rightPadSize;

						if (leftPadSize != null) saveStyle.LineAttr.MarginLeft = leftPadSize + saveStyle.LineAttr.MarginLeft;
						if (rightPadSize != null) saveStyle.LineAttr.MarginRight = rightPadSize + saveStyle.LineAttr.MarginRight;

						saveStyle.Name = saveStyle.InnerName;
						AddParagraphAttrNode(targetDoc, pNode);
						pNode.Attributes["pa_class"].Value = saveStyle.Name;

						followStyles.Add(saveStyle);
						cCnt++;
					}
				}
			}

			return followStyles;
		}


		/// <summary>
		/// 段落属性がなければ出力用の属性値をXmlドキュメントに付与します。
		/// </summary>
		/// <param name="targetDoc">MorエンジンのXMLドキュメント</param>
		/// <param name="pNode">段落ノード</param>
		private void AddParagraphAttrNode(XmlDocument targetDoc, XmlNode pNode)
		{
			// If pa_class already exists nothing changes. Otherwise an empty pa_class is added and
			// at most one other class attribute is removed, checked in the order co, in, fi, ca.
			// That is the order GetStyleNameAttribute reads them, so the attribute that supplied
			// the style name is the one removed.
			if (pNode.Attributes["pa_class"] != null) return;

			XmlNode newNode = targetDoc.CreateNode(XmlNodeType.Attribute, "pa_class", null);
			pNode.Attributes.SetNamedItem(newNode);

			if (pNode.Attributes["co_class"] != null)
			{
				pNode.Attributes.RemoveNamedItem("co_class");
			}
			else if (pNode.Attributes["in_class"] != null)
			{
				pNode.Attributes.RemoveNamedItem("in_class");
			}
			else if (pNode.Attributes["fi_class"] != null)
			{
				pNode.Attributes.RemoveNamedItem("fi_class");
			}
			else if (pNode.Attributes["ca_class"] != null)
			{
				pNode.Attributes.RemoveNamedItem("ca_class");
			}
		}

		/// <summary>
		/// Empty padding text gives null, meaning no padding. Text ending in ji is
		/// character-relative and resolved against the font size when one is known; anything else
		/// is parsed as it stands.
		/// </summary>
		private LenSize GetPaddingSize(string padText, B2CharAttr charAttr)
		{
			if (string.IsNullOrEmpty(padText)) return null;

			LenSize padSize = null;

			if (!padText.EndsWith("ji"))
			{
				padSize = new LenSize(padText);
			}
			else
			{
				RefSize refSize = null;
				if (charAttr != null && charAttr.FontSize != null)
				{
					refSize = new RefSize(charAttr.FontSize);
				}
				if (refSize != null)
				{
					padSize = new LenSize(padText, refSize);
				}
				else
				{
					padSize = new LenSize(padText);
				}
			}
			return padSize;
		}

		/// <summary>
		/// ノードからスタイル名を取得する
		/// </summary>
		/// <param name="pNode">ノード</param>
		/// <returns>スタイル属性（なければnull）</returns>
		private XmlAttribute GetStyleNameAttribute(XmlNode pNode)
		{
			// Returns the first class attribute present, in the order pa, co, in, fi, ca, so
			// pa_class set by an earlier step takes precedence.
			XmlAttribute classAttr = null;
			classAttr = pNode.Attributes.GetNamedItem("pa_class") as XmlAttribute;
			if (classAttr != null) return classAttr;
			classAttr = pNode.Attributes.GetNamedItem("co_class") as XmlAttribute;
			if (classAttr != null) return classAttr;
			classAttr = pNode.Attributes.GetNamedItem("in_class") as XmlAttribute;
			if (classAttr != null) return classAttr;
			classAttr = pNode.Attributes.GetNamedItem("fi_class") as XmlAttribute;
			if (classAttr != null) return classAttr;
			classAttr = pNode.Attributes.GetNamedItem("ca_class") as XmlAttribute;
			if (classAttr != null) return classAttr;

			return null;
		}

		/// <summary>
		/// Ｂ２リストスタイルの外力線を設定する
		/// </summary>
		/// <param name="listStyle">Ｂ２リストスタイル情報</param>
		/// <param name="columnList">Ｂ２リストスタイル仕組み列情報</param>
		private void SetOutSideLine(B2ListStyle listStyle, List<B2ListColumInfo> columnList)
		{
			// Cells starting at the smallest position form the left edge; the one with the lowest
			// ColumIndex, the first in document order, gives the table's left side and top line.
			columnList.Sort(B2ListColumInfo.sortStartPositionAscending());
			List<B2ListColumInfo> leftColums = new List<B2ListColumInfo>();
			double startPos = columnList[0].StartPosition;
			foreach (B2ListColumInfo ci in columnList)
			{
				if (ci.StartPosition > startPos) break;
				leftColums.Add(ci);
			}
			leftColums.Sort(B2ListColumInfo.sortColumIndexAscending());
			listStyle.Sside = leftColums[0].Border_left;
			listStyle.Sline = leftColums[0].Border_top;
			// The right edge is found the same way: cells ending at the largest position, and
			// among them the one with the highest ColumIndex gives the right side and bottom line.
			// columnList is left sorted by end position, descending.
			columnList.Sort(B2ListColumInfo.sortEndPositionDescending());

			List<B2ListColumInfo> rightColums = new List<B2ListColumInfo>();
			double endPos = columnList[0].EndPosition;
			foreach (B2ListColumInfo ci in columnList)
			{
				if (ci.EndPosition < endPos) break;
				rightColums.Add(ci);
			}
			rightColums.Sort(B2ListColumInfo.sortColumIndexDescending());
			listStyle.Eside = rightColums[0].Border_right;
			listStyle.Eline = rightColums[0].Border_bottom;

			leftColums.Clear();
			rightColums.Clear();

		}
		/// <summary>
		/// Ｂ２リストコラム情報クラスを作成
		/// </summary>
		private B2ListColumInfo CreateListColumInfo(XmlNode tdNode, List<B2ListColumInfo> columnList,
													ListPadding cellPadding, LenSize curListSize, ref double nowPos,
													int curLineIdx, int curRowIdx, int colIndex, string backColor)
		{
			B2ListColumInfo colInfo = new B2ListColumInfo();
			// ColumIndex is the cell's running index in the whole table, LineIndex its row number,
			// and RowIndex its number within the row.
			colInfo.ColumIndex = colIndex;
			colInfo.LineIndex = curLineIdx;
			colInfo.RowIndex = curRowIdx;

			XmlAttribute rowspan = tdNode.Attributes.GetNamedItem("rowspan") as XmlAttribute;
			// rowspan is read with int.Parse, so a non-numeric value throws and stops the
			// conversion.
			if (rowspan != null) colInfo.Rowspan = int.Parse(rowspan.Value);
			XmlAttribute valign = tdNode.Attributes.GetNamedItem("valign") as XmlAttribute;
			if (valign != null) colInfo.Valign = valign.Value;

			XmlAttribute style = tdNode.Attributes.GetNamedItem("style") as XmlAttribute;
			Dictionary<string, string> styleStore = StringUtil.CreateStyleDictionary(style != null ? style.Value : "");

			if (styleStore.ContainsKey("layout-flow") && styleStore["layout-flow"] != null &&
				styleStore["layout-flow"] == "vertical-ideographic")
			{
				colInfo.CompDir = "V";
			}
			// A percentage cell width is resolved against curListSize, the table width, not the
			// text area; other units are converted to points, rounding down.
			if (styleStore.ContainsKey("width") && styleStore["width"] != null)
			{
				if (styleStore["width"].EndsWith("%"))
				{
					RefSize refSize = new RefSize(curListSize);
					colInfo.Width = new LenSize(styleStore["width"], refSize);
				}
				else
				{
					colInfo.Width = new LenSize(styleStore["width"]);
					if (colInfo.Width.Unit != SizeUnit.pt)
					{
						colInfo.Width.ConvertUnit(SizeUnit.pt, RoundMode.Floor);
					}
				}
			}
			else
			{
                // Without a width style the cell gets an empty size and its colspan attribute is
                // read. With a width the colspan is left for SetColSpan to compute from positions.
                colInfo.Width = new LenSize();

				XmlAttribute colspan = tdNode.Attributes.GetNamedItem("colspan") as XmlAttribute;
				if (colspan != null) colInfo.Colspan = int.Parse(colspan.Value);
			}

			colInfo.LineAttr = new B2LineAttr();

			// Cell padding from the cell's own style only under BaseOnWord; otherwise the
			// table-level padding passed in is kept. cellLocalPadding is a copy of the table's
			// ListPadding, so changes here stay with this cell.
			if (ListSetting.Empty == ListEmpty.BaseOnWord)
			{
				// The four-value padding shorthand is read first so that the padding-top,
				// padding-right, padding-bottom and padding-left entries below override it.
				if (styleStore.ContainsKey("padding") && styleStore["padding"] != null)
				{
					string[] paddings = styleStore["padding"].Split(' ');
					if (paddings.Length > 3)
					{
						cellPadding.Top = paddings[0];
						cellPadding.Right = paddings[1];
						cellPadding.Bottom = paddings[2];
						cellPadding.Left = paddings[3];
					}
				}
				if (styleStore.ContainsKey("padding-top") && styleStore["padding-top"] != null)
				{
					cellPadding.Top = styleStore["padding-top"];
				}
				if (styleStore.ContainsKey("padding-right") && styleStore["padding-right"] != null)
				{
					cellPadding.Right = styleStore["padding-right"];
				}
				if (styleStore.ContainsKey("padding-bottom") && styleStore["padding-bottom"] != null)
				{
					cellPadding.Bottom = styleStore["padding-bottom"];
				}
				if (styleStore.ContainsKey("padding-left") && styleStore["padding-left"] != null)
				{
					cellPadding.Left = styleStore["padding-left"];
				}
			}

			// Top and bottom padding become the cell's space before and after; left and right
			// padding are applied later to the paragraph margins in CreateFollowListColums.
			if (!string.IsNullOrEmpty(cellPadding.Top)) colInfo.ForwardEmpty = new LenSize(cellPadding.Top);
			if (!string.IsNullOrEmpty(cellPadding.Bottom)) colInfo.RearEmpty = new LenSize(cellPadding.Bottom);

			// Skips positions already held in this row, including cells from rows above with a
			// rowspan. For example, if the row above has a cell at 0 to 100pt with Rowspan 2, a
			// cell here starting at 0 moves to 100.
			nowPos = GetNextStartPosition(columnList, curLineIdx, nowPos);

			colInfo.StartPosition = nowPos;
			// Position advances by the width in points; a cell with an empty width takes up no
			// room here, which SetUndecidedColumSize later corrects.
			nowPos += colInfo.Width.Size;
			colInfo.EndPosition = nowPos;
			// The returned ListBorder is not kept; the call writes each side's line description
			// into colInfo.
			GetBorderInfo(colInfo, styleStore);

			// A cell background is converted only in Record mode with a converter. A cell that has
			// a background entry never inherits the table colour, even when its own is not
			// converted.
			if (styleStore.ContainsKey("background") && styleStore["background"] != null)
			{
				if (this._mode == (int)SettingConvertMode.Record && this._colorConverter != null &&
					!String.IsNullOrEmpty(styleStore["background"]))
				{
					try
					{
						colInfo.Background = _colorConverter.GetB2ColorName(styleStore["background"]);
					}
					catch
					{
					}
				}
			}
			else if (!String.IsNullOrEmpty(backColor))
			{
				colInfo.Background = backColor;
			}
			if (styleStore.ContainsKey("mso-diagonal-up") && styleStore["mso-diagonal-up"] != null)
			{
				string msoDiagonalUp = styleStore["mso-diagonal-up"];
				int spaceIndex = msoDiagonalUp.IndexOf(" ");
				// The diagonal value is rearranged by moving its first space-separated token to
				// the end before GetB2BorderInfo reads it. A value with no space is read as it is.
				string colorStyle = msoDiagonalUp.Substring(spaceIndex + 1);
				colorStyle += " ";
				colorStyle += msoDiagonalUp.Substring(0, Math.Max(spaceIndex, 0));
				colInfo.Diagonal_up = ListBorder.GetB2BorderInfo(colorStyle, _colorConverter);
			}
			if (styleStore.ContainsKey("mso-diagonal-down") && styleStore["mso-diagonal-down"] != null)
			{
				string msoDiagonalDown = styleStore["mso-diagonal-down"];
				int spaceIndex = msoDiagonalDown.IndexOf(" ");
				// For a value of three tokens x y z, the result is y z x. With no space, IndexOf
				// gives -1, so the result is the whole value followed by a single space.
				string colorStyle = msoDiagonalDown.Substring(spaceIndex + 1);
				colorStyle += " ";
				colorStyle += msoDiagonalDown.Substring(0, Math.Max(spaceIndex, 0));
				colInfo.Diagonal_down = ListBorder.GetB2BorderInfo(colorStyle, _colorConverter);
			}

			return colInfo;
		}

		/// <summary>
		/// Gathers the cell's border properties into a ListBorder and writes each side's line
		/// description into colInfo; a side with its border value exactly none gets no description.
		/// Colours are converted only in Record mode.
		/// </summary>
		private ListBorder GetBorderInfo(B2ListColumInfo colInfo, Dictionary<string, string> tblStyleDic)
		{
			ListBorder border = new ListBorder();
			if (this._mode == (int)SettingConvertMode.Record) border.ColorConverter = this._colorConverter;

			if (tblStyleDic.ContainsKey("mso-border-alt") && tblStyleDic["mso-border-alt"] != null)
			{
				border.Msoborder_alt = tblStyleDic["mso-border-alt"];
			}
			// A shorthand border of none is not stored, so it does not feed into the sides.
			if (tblStyleDic.ContainsKey("border") && tblStyleDic["border"] != null && tblStyleDic["border"] != "none")
			{
				border.Border = tblStyleDic["border"];
			}
			if (tblStyleDic.ContainsKey("mso-border-style-alt") && tblStyleDic["mso-border-style-alt"] != null)
			{
				border.Msoborder_style = tblStyleDic["mso-border-style-alt"];
			}
			if (tblStyleDic.ContainsKey("mso-border-color-alt") && tblStyleDic["mso-border-color-alt"] != null)
			{
				border.Msoborder_color = tblStyleDic["mso-border-color-alt"];
			}
			if (tblStyleDic.ContainsKey("mso-border-width-alt") && tblStyleDic["mso-border-width-alt"] != null)
			{
				border.Msoborder_width = tblStyleDic["mso-border-width-alt"];
			}
			if (tblStyleDic.ContainsKey("border-top") && tblStyleDic["border-top"] != null)
			{
				border.Border_top = tblStyleDic["border-top"];
			}
			// The shared values above are all assigned before any side is read, so each
			// GetLineContent call has them available.
			if (border.Border_top != "none")
			{
				if (tblStyleDic.ContainsKey("mso-border-top-alt") && tblStyleDic["mso-border-top-alt"] != null)
				{
					border.Msoborder_top = tblStyleDic["mso-border-top-alt"];
				}
				colInfo.Border_top = border.GetLineContent(BorderDirection.Top);
			}
			if (tblStyleDic.ContainsKey("border-bottom") && tblStyleDic["border-bottom"] != null)
			{
				border.Border_bottom = tblStyleDic["border-bottom"];
			}
			if (border.Border_bottom != "none")
			{
				if (tblStyleDic.ContainsKey("mso-border-bottom-alt") && tblStyleDic["mso-border-bottom-alt"] != null)
				{
					border.Msoborder_bottom = tblStyleDic["mso-border-bottom-alt"];
				}
				colInfo.Border_bottom = border.GetLineContent(BorderDirection.Bottom);
			}
			if (tblStyleDic.ContainsKey("border-left") && tblStyleDic["border-left"] != null)
			{
				border.Border_left = tblStyleDic["border-left"];
			}
			if (border.Border_left != "none")
			{
				if (tblStyleDic.ContainsKey("mso-border-left-alt") && tblStyleDic["mso-border-left-alt"] != null)
				{
					border.Msoborder_left = tblStyleDic["mso-border-left-alt"];
				}
				colInfo.Border_left = border.GetLineContent(BorderDirection.Left);
			}
			if (tblStyleDic.ContainsKey("border-right") && tblStyleDic["border-right"] != null)
			{
				border.Border_right = tblStyleDic["border-right"];
			}
			if (border.Border_right != "none")
			{
				if (tblStyleDic.ContainsKey("mso-border-right-alt") && tblStyleDic["mso-border-right-alt"] != null)
				{
					border.Msoborder_right = tblStyleDic["mso-border-right-alt"];
				}
				colInfo.Border_right = border.GetLineContent(BorderDirection.Right);
			}
			return border;
		}

		/// <summary>
		/// Calls GetNextPos until the position stops moving, because one jump can land on the start
		/// of a cell listed earlier in columnList; after 100000 rounds it returns the last position
		/// reached.
		/// </summary>
		private double GetNextStartPosition(List<B2ListColumInfo> columnList, int curLineIdx, double nowPos)
		{
			int loopLimit = 0;
			double ret_nowPos = nowPos;
			double before_nowPos = nowPos;
			while (true)
			{
				ret_nowPos = GetNextPos(columnList, curLineIdx, before_nowPos);
				if (ret_nowPos == before_nowPos) break;
				if (loopLimit > 100000) return ret_nowPos;
				before_nowPos = ret_nowPos;
				loopLimit++;
			}
			return ret_nowPos;
		}
		/// <summary>
		/// A cell occupies pos when its start lies less than _roundOffValue at or beyond pos, with
		/// the gap rounded down to two decimals, and it reaches the current row (LineIndex +
		/// Rowspan - 1 ≥ curLineIdx); pos then jumps to its end. For example pos 100 and start
		/// 100.5 gives 0.5, which counts.
		/// </summary>
		private double GetNextPos(List<B2ListColumInfo> columnList, int curLineIdx, double nowPos)
		{
			double pos = nowPos;
			double sa;
			foreach (B2ListColumInfo ci in columnList)
			{
				sa = NumericUtil.ToRoundDown((ci.StartPosition - pos), 2);
				if (sa >= 0 && sa < _roundOffValue)
				{
					if (ci.Rowspan + ci.LineIndex - 1 >= curLineIdx)
					{
						pos = ci.EndPosition;
					}
				}
			}
			return pos;
		}
		/// <summary>
		/// Ｂ２リストスタイルの列数を求める
		/// </summary>
		/// <param name="colSizeList">Ｂ２リストスタイルの仕組み列情報</param>
		/// <param name="columnList">Ｂ２リストスタイル列情報</param>
		private void SetColSpan(List<LenSize> colSizeList, List<B2ListColumInfo> columnList)
		{
			// Sorting by ColumIndex puts the cells back into document order, whatever order
			// earlier steps left them in.
			columnList.Sort(B2ListColumInfo.sortColumIndexAscending());
			int lieno = 1;
			foreach (B2ListColumInfo colInfo in columnList)
			{
				if (lieno != colInfo.LineIndex)
				{
					lieno = colInfo.LineIndex;
				}
				// Finds the grid column where the cell starts by taking grid widths off its start
				// until under 1pt. For example, start 150 with grid 100, 50, 80: 150-100 = 50,
				// then 50-50 = 0, so startIndex is 2.
				double nowPos = colInfo.StartPosition;
				int startIndex = 0;
				if (nowPos != 0)
				{
					for (int i = 0; i < colSizeList.Count; i++)
					{
						nowPos = NumericUtil.ToRoundDown((nowPos - colSizeList[i].Size), 2);
						if (nowPos < _roundOffValue)
						{
							startIndex = i + 1;
							break;
						}
					}
				}
				// Counts the grid columns the cell covers. For example width 130 from index 2 of
				// grid 100, 50, 80, 50: 130-80 = 50 keeps going (colspan 2), then 50-50 = 0 stops,
				// so colspan is 2.
				int colspan = 1;
				double size = NumericUtil.ToRoundDown((colInfo.EndPosition - colInfo.StartPosition), 2);
				for (int i = startIndex; i < colSizeList.Count; i++)
				{
					size = NumericUtil.ToRoundDown((size - colSizeList[i].Size), 2);
					if (size < _roundOffValue)
					{
						break;
					}
					colspan++;
				}
				colInfo.Colspan = colspan;
			}
		}
		/// <summary>
		/// Ｂ２リストスタイルの列情報を外部参照列情報に修正する
		/// </summary>
		/// <param name="colSizeList">Ｂ２リストスタイルの仕組み列情報</param>
		/// <param name="columnList">Ｂ２リストスタイル列情報</param>
		private void SetOutRowIndex(List<LenSize> colSizeList, List<B2ListColumInfo> columnList)
		{
			// Recomputes every cell's start and end from the grid widths, and gives each cell a
			// 1-based grid position OutRowIndex; positions and counts restart for each row.
			double nowPos = 0;
			columnList.Sort(B2ListColumInfo.sortColumIndexAscending());
			int curLino = 1;
			int gridColCount = 0;

			List<B2ListRowSpanInfo> spanList = new List<B2ListRowSpanInfo>();
			foreach (B2ListColumInfo ci in columnList)
			{
				if (curLino != ci.LineIndex)
				{
					curLino = ci.LineIndex;
					nowPos = 0;
					gridColCount = 0;
				}
				ci.StartPosition = nowPos;

				double spanEndPos = 0;
				spanList.Sort(B2ListRowSpanInfo.sortStartPositionAscending());
				// A span from an earlier row covers this cell when the row lies in
				// StartLineIndex+1 to EndLineIndex and the cell's start falls inside the span; the
				// cell is then pushed to the span's end. Sorting by start lets adjacent spans push
				// it along in turn.
				foreach (B2ListRowSpanInfo spanInfo in spanList)
				{
					if (ci.LineIndex >= spanInfo.StartLineIndex + 1 &&
						ci.LineIndex <= spanInfo.EndLineIndex &&
						ci.StartPosition >= spanInfo.StartPosition &&
						ci.StartPosition <= spanInfo.EndPosition &&
						spanInfo.EndPosition > spanEndPos)
					{
						spanEndPos = spanInfo.EndPosition;
						ci.StartPosition = spanEndPos;
						// Grid columns held by a rowspan from above are counted into gridColCount so
						// OutRowIndex gives the cell's grid position rather than its order in the
						// row.
						gridColCount += spanInfo.ColSpan;
					}
				}
				if (spanEndPos != 0)
				{
					ci.StartPosition = spanEndPos;
				}
				ci.EndPosition = ci.StartPosition;
				// For example, if a cell above with Rowspan 2 holds grid column 1, the first cell
				// of the next row has gridColCount 1 and gets OutRowIndex 2.
				ci.OutRowIndex = gridColCount + 1;
				for (int colSpanCnt = 0; colSpanCnt < ci.Colspan; colSpanCnt++)
				{
					// Index colSpanCnt + gridColCount must stay below the grid count; a colspan that does
					// not fit the grid would throw here.
					ci.EndPosition += colSizeList[colSpanCnt + gridColCount].Size;
				}
				gridColCount += ci.Colspan;
				// Only cells spanning several rows are recorded, so later rows can step past them.
				if (ci.Rowspan > 1)
				{
					B2ListRowSpanInfo spanInfo = new B2ListRowSpanInfo();
					spanInfo.StartPosition = ci.StartPosition;
					spanInfo.EndPosition = ci.EndPosition;
					spanInfo.ColSpan = ci.Colspan;
					spanInfo.StartLineIndex = ci.LineIndex;
					spanInfo.EndLineIndex = ci.LineIndex + ci.Rowspan - 1;
					spanList.Add(spanInfo);
				}

				nowPos = ci.EndPosition;
			}
		}

		/// <summary>
		/// Ｂ２リストスタイルの列数をあわせる
		/// </summary>
		/// <param name="style">Ｂ２リストスタイル情報</param>
		private void AdjustListColNum(B2ListStyle style)
		{
			// For each row, sums the colspans of its cells plus RowSynthNum and compares the total
			// with the grid column count. A mismatch is passed on as a signed difference; for
			// example grid 5 and row total 4 gives +1.
			int colNum = 0;
			style.LineList.ForEach
				(
					delegate(B2ListLine line)
					{
                        colNum = 0;
						line.ColumList.ForEach(
							delegate(B2ListColum col)
							{
								colNum += col.Colspan;
							}
						);
						colNum += line.RowSynthNum;
						if (colNum != style.ColSizeList.Count)
						{
							AdjustLineColNum(line, style.ColSizeList.Count - colNum);
						}
					}
				);
		}
		/// <summary>
		/// Ｂ２リストスタイル行の列数をあわせる
		/// </summary>
		private void AdjustLineColNum(B2ListLine line, int excess)
		{
			// Walks a row right to left. A surplus goes entirely to the rightmost cell that spans
			// several columns within one row. A deficit is taken one column at a time from such
			// cells, never below colspan 1. A row with no such cell is left unchanged.
			for (int colCnt = line.ColumList.Count - 1; -1 < colCnt; colCnt--)
			{
				if (excess > 0)
				{
					if (line.ColumList[colCnt].Colspan > 1 &&
						line.ColumList[colCnt].Rowspan == 1)
					{
						line.ColumList[colCnt].Colspan += excess;
						excess = 0;
					}
				}
				else
				{
					if (line.ColumList[colCnt].Colspan > 1 &&
						line.ColumList[colCnt].Rowspan == 1)
					{
						while (line.ColumList[colCnt].Colspan > 1)
						{
							line.ColumList[colCnt].Colspan -= 1;
							excess += 1;
							if (excess == 0) break;
						}
					}
				}
				if (excess == 0) break;
			}
		}


		/// <summary>
		/// Ｂ２リストスタイル列情報からＢ２リストスタイルの幅の配列を作る
		/// </summary>
		/// <param name="columnList">Ｂ２リストスタイル列情報</param>
		/// <returns>Ｂ２リストスタイル幅の配列</returns>
		private List<LenSize> CalcColumSize(List<B2ListColumInfo> columnList)
		{
			// Sorts by end position and makes each end more than 1pt past the last a grid
			// boundary; for example ends 100, 100.4, 250 and 300 give grid widths 100, 150 and 50.
			// Leaves columnList sorted by end position, ascending.
			List<LenSize> colSizeList = new List<LenSize>();
			columnList.Sort(B2ListColumInfo.sortEndPositionAscending());
			double nowPos = 0;
			double size;
			foreach (B2ListColumInfo ci in columnList)
			{
				if (ci.EndPosition > nowPos)
				{
					size = NumericUtil.ToRoundDown((ci.EndPosition - nowPos), 2);
					if (size < _roundOffValue) continue;
					LenSize lenSize = new LenSize(size.ToString() + "pt");
					colSizeList.Add(lenSize);
					nowPos += size;
				}
			}
			return colSizeList;
		}

		/// <summary>
		/// まだ幅が決まっていない列について、残りのスペースを割り当てる
		/// </summary>
		/// <param name="columnList">Ｂ２リストスタイル列情報</param>
		/// <param name="listLines">Ｂ２リスト行情報</param>
		/// <param name="curListSize">原稿指定の一行の大きさ</param>
		private void SetUndecidedColumSize(List<B2ListColumInfo> columnList, List<B2ListLine> listLines, LenSize curListSize)
		{
			// Gives every cell an even share of the table width per grid column, then recomputes
			// positions. columnList is still in document order here, grouped by row.
			int curLineIdx = -1;
			int curColNum = 0;
			int nullColCnt = 0;
			LenSize nullColTotalSize = null;
			int maxColNum = 0;
			List<int> nullColList = new List<int>();
			Hashtable spaceSizeList = new Hashtable();
			int nextStop = 0;

			listLines.ForEach(
				delegate(B2ListLine line)
				{
				    // A row's column count is the columns held by rowspans from above plus its own
				    // colspans; the largest over all rows sets the share.
				    curColNum = line.RowSynthNum;

					line.ColumList.ForEach(
						delegate(B2ListColum col)
						{
							curColNum += col.Colspan;
						}
					);
					if (curColNum > maxColNum) maxColNum = curColNum; // MAX列数確保
				}
			);

			// Integer division, so the fraction is dropped; for example 400 over 3 columns gives
			// 133, used as points.
			long gisoSiz = curListSize.Star / maxColNum; // 最大列数の割り算した値を格納する
			LenSize gisoSize = new LenSize(gisoSiz, SizeUnit.pt);

			for (int colCnt = 0; colCnt < columnList.Count; colCnt++)
			{
				// At each row change, every cell from nextStop up to this point gets Colspan times
				// the share, capped at the table width. A cell spanning rows also adds its width
				// to spaceSizeList for each row below.
				if (curLineIdx != -1 && columnList[colCnt].LineIndex != curLineIdx)
				{
					// １行分が計算し終わった
					LenSize remndSize = curListSize - nullColTotalSize;
					if (spaceSizeList.Contains(curLineIdx))
					{
						remndSize -= (LenSize)spaceSizeList[curLineIdx];
					}
					nullColTotalSize = null;
					for (int upCnt = nextStop; upCnt < colCnt; upCnt++)
					{
						double size = columnList[upCnt].Colspan * gisoSize.Size;
						if (size > curListSize.Size)
						{
							size = curListSize.Size;
						}
						columnList[upCnt].Width = new LenSize(size.ToString() + "pt");
						if (columnList[upCnt].Rowspan > 1)
						{
							for (int usCnt = 1; usCnt <= columnList[upCnt].Rowspan - 1; usCnt++)
							{
								if (!spaceSizeList.Contains(curLineIdx + usCnt))
								{
									spaceSizeList.Add(curLineIdx + usCnt, new LenSize(0, SizeUnit.pt));
								}
								spaceSizeList[curLineIdx + usCnt] = (LenSize)spaceSizeList[curLineIdx + usCnt] + columnList[upCnt].Width;
							}
						}
					}
					curLineIdx = -1;
					nullColCnt = 0;
					nextStop = colCnt;
					nullColList.Clear();
				}

				// On the Create path every width has been zeroed, so the first cell of each row
				// sets curLineIdx, and each row change goes through the branch above.
				if (columnList[colCnt].Width.Star == 0)
				{
					if (curLineIdx == -1) curLineIdx = columnList[colCnt].LineIndex;
					nullColList.Add(colCnt);
					nullColCnt++;
				}
                else if (nullColTotalSize == null)
				{
					nullColTotalSize = columnList[colCnt].Width;
				}
				else
				{
					nullColTotalSize += columnList[colCnt].Width;
				}
				// At the last cell, the cells from nextStop to the end get Colspan times the share
				// in the same way.
				if (colCnt == columnList.Count - 1) // 最後
				{
					LenSize remndSize = curListSize - nullColTotalSize;
					if (spaceSizeList.Contains(curLineIdx))
					{
						remndSize -= (LenSize)spaceSizeList[curLineIdx];
					}
					for (int upCnt = nextStop; upCnt < colCnt + 1; upCnt++)
					{
						double size = columnList[upCnt].Colspan * gisoSize.Size;
						columnList[upCnt].Width = new LenSize(size.ToString() + "pt");
					}
				}
			}

			// Positions are rebuilt row by row. Each cell checks only the cells before it for
			// occupied positions, so it skips cells to its left and rowspans from above. With
			// share 133 and cells of colspan 1 and 2, they run 0 to 133 and 133 to 399.
			double startPos = 0;
			int curLine = 1;
			for (int colCnt = 0; colCnt < columnList.Count; colCnt++)
			{
				if (columnList[colCnt].LineIndex != curLine)
				{
					startPos = 0;
					curLine = columnList[colCnt].LineIndex;
				}
				startPos = GetNextStartPosition(columnList.GetRange(0, colCnt), columnList[colCnt].LineIndex, startPos);
				columnList[colCnt].StartPosition = startPos;
				startPos += columnList[colCnt].Width.Size;
				columnList[colCnt].EndPosition = startPos;
			}
		}

		/// <summary>
		///変換モード
		/// </summary>
		public int Mode
		{
			// Compared with SettingConvertMode.Record; only in that mode are table and cell
			// backgrounds and border colours converted.
			set { this._mode = value; }
			get { return this._mode; }
		}
		/// <summary>
		///B2ドキュメント
		/// </summary>
		public XmlDocument StyleDoc
		{
			set { this._styleDoc = value; }
			get { return this._styleDoc; }
		}
		/// <summary>
		///Ｂ２スタイルクラス
		/// </summary>
		public CaldaRa.B2.Data.B2StyleManager StyleManage
		{
			// Must be set before Create: cell paragraphs are looked up in its heading and
			// paragraph styles, and finished list styles are appended to its ListStyles.
			set { this._styleManage = value; }
			get { return this._styleManage; }
		}
		/// <summary>
		///フォントマネージャ
		/// </summary>
		public CaldaRa.Font.FontInfoMan FontInfo
		{
			set { this._fontInfo = value; }
			get { return this._fontInfo; }
		}
		/// <summary>
		///テーブルスタイル数
		/// </summary>
		public int TableStyleCnt
		{
			get { return this._tableStyleCnt; }
		}
		/// <summary>
		///行スタイル数
		/// </summary>
		public int TrStyleCnt
		{
			get { return this._trStyleCnt; }
		}
		/// <summary>
		///セルスタイル数
		/// </summary>
		public int TdStyleCnt
		{
			get { return this._tdStyleCnt; }
		}
		public XmlNamespaceManager NsManager
		{
			get { return _nsManager; }
			set { _nsManager = value; }
		}
		public B2ListStyleNameManager ListStyleNameManager
		{
			set { this._listStyleNameManager = value; }
			get { return this._listStyleNameManager; }
		}
		/// <summary>
		/// Text-area width: the default table width, the base for percentage table widths, and the
		/// limit used by StoreListInSide.
		/// </summary>
		public LenSize PsSize
		{
			set { this._psSize = value; }
			get { return this._psSize; }
		}
		/// <summary>
		/// Read throughout Create for the padding mode, style unit, ReduceList, CellSizeToNum and
		/// RefCharSize, so it must be set before Create runs.
		/// </summary>
		public ListSetting ListSetting
		{
			set { this._listSetting = value; }
			get { return this._listSetting; }
		}

		/// <summary>
		/// Used for background and diagonal colours and, in Record mode, border colours; when null,
		/// backgrounds are not converted.
		/// </summary>
		public HtmlColorConverter ColorConverter
		{
			set { this._colorConverter = value; }
			get { return this._colorConverter; }
		}

	}
}
