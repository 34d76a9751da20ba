/*
 * Maps an HTML color, given as a name or a '#RRGGBB' code, to a color name usable in the target B2
 * document, and can then add any colors it had to create to that document. GetB2ColorName turns
 * the input into RGB through the NametoCode resource and CodeToRGB. It then looks for a matching
 * non-spot color, first in the document's list and then in the list of colors created so far. If
 * none matches, it makes a 'Wordカラー ' name and records the color in the new list, which
 * RegisterB2Doc later writes to the document. The caller must set ExistingColorList before these
 * calls; GetWordColorName does the same conversion without reading either list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualBasic;

namespace TaldaFen
{
    /// <summary>
    /// HTMLのカラー名をB2のカラー名に変換して、B2形式のカラー名を取得するクラス
    /// </summary>
    public class HtmlColorConverter
    {
        /// <summary>
        /// Not set by the constructor; it must be assigned through ExistingColorList, or
        /// GetB2ColorName throws and IsExistingColor cannot run.
        /// </summary>
        private List<OleAutoB2.B2Color> _ExistingColorList; // 出力先文書のカラーリスト
        /// <summary>
        /// Starts empty and grows by one entry for each RGB value that GetB2ColorName could not
        /// find in either list, so a repeated color reuses the name made the first time.
        /// </summary>
        private List<OleAutoB2.B2Color> _NewColorList;      // 新規に作成されたB2Color情報リスト

        public HtmlColorConverter()
        {
            _NewColorList = new List<OleAutoB2.B2Color>();
        }

        /// <summary>
        /// Returns "なし" unchanged, or the name of the first matching non-spot color in the existing
        /// list, then in the new list, or else a freshly made name. For example, "#123456" with no
        /// match yields "Wordカラー 1" when no 'Wordカラー 1' exists in either list, and a second call
        /// with "#123456" finds that entry in the new list and returns the same name.
        /// </summary>
        public string GetB2ColorName(string htmColorName)
        {
            try
            {
                string outputColorName = "";        // 出力用のB2カラー名
                string outputColorNameForAdd = "";  // 新規作成カラー情報をリストに追加するための出力カラー名
                short R;                            // 処理中のRGB値（R）
                short G;                            // 処理中のRGB値（G）
                short B;                            // 処理中のRGB値（B）
                if (htmColorName == "" | htmColorName == null)
                {
                    throw (new ArgumentException("HTMLの色名が空またはnullです。"));
                }

                // HTMLの"color:"の指定を削除する。
                if (Strings.Left(htmColorName, 6).ToLower() == "color:")
                {
                    // Strings.Mid is 1-based, so position 7 is the first character after the
                    // six-character prefix; ToLower above makes the prefix check case-insensitive.
                    htmColorName = Strings.Mid(htmColorName, 7);
                }
                // Keeps the input before NametoCode rewrites it into a code, so SameWordColor
                // later matches the original name.
                var wordColorName = htmColorName;
                if (Strings.Left(htmColorName, 1) != "#")
                {
                    // Input without a leading '#' is looked up by name and replaced by the code
                    // from the resource; an unknown name throws.
                    if (!NametoCode(ref htmColorName))
                    {
                        throw (new Exception("HTMLの色名をカラーコードに変換できませんでした。"));
                    }
                }
                // 変換した結果、"なし"の場合。HTMLの指定にnoneがある場合。
                if (htmColorName == "なし")
                {
                    outputColorName = "なし";
                    return outputColorName;
                }

                // HTMLのカラー名をRGB値に変換する

                if (!CodeToRGB(htmColorName, out R, out G, out B))
                {
                    throw (new Exception("HTMLの色名をRGB値に変換できませんでした。"));
                }


                // 対象文書の文書色リストと照合して、該当する条件のカラー名を探す
                if (_ExistingColorList == null)
                {
                    throw (new Exception("MC-B2文書のカラー情報リストを取得できませんでした。"));
                }

                // An empty document list is treated the same as a missing one, which also means
                // NewNameCheck always receives a non-empty ExistList from here.
                if (_ExistingColorList.Count != 0)
                {
                    outputColorNameForAdd = SearchList(_ExistingColorList, R, G, B);
                    if (outputColorNameForAdd != "")
                    {
                        outputColorName = outputColorNameForAdd;
                        return outputColorName;
                    }
                }
                else
                {
                    throw (new Exception("MC-B2文書のカラー情報リストを取得できませんでした。"));
                }

                if (_NewColorList.Count != 0)
                {
                    outputColorNameForAdd = SearchList(_NewColorList, R, G, B);
                    if (outputColorNameForAdd != "")
                    {
                        outputColorName = outputColorNameForAdd;
                        return outputColorName;
                    }
                }

                // 入力された色名と同じ色名があるか。
                outputColorNameForAdd = SameWordColor(wordColorName);
                // An empty string from SameWordColor means no Word color row matched, so a free
                // number is used instead.
                if (outputColorNameForAdd == "")
                {
                    outputColorNameForAdd = NewNameCheck(_ExistingColorList, _NewColorList);
                }
                // The prefix is added to both kinds of suffix, a Word color name or a number.
                outputColorNameForAdd = "Wordカラー " + outputColorNameForAdd;

                OleAutoB2.B2Color newColorInfo;
                newColorInfo = new OleAutoB2.B2Color();
                newColorInfo.ColorName = outputColorNameForAdd;
                // Type 1 is the RGB form that SearchList compares by RGB fields, which is what
                // lets a later call with the same RGB find this entry.
                newColorInfo.ColorType = 1;
                newColorInfo.RGB_r = R;
                newColorInfo.RGB_g = G;
                newColorInfo.RGB_b = B;

                try
                {
                    _NewColorList.Add(newColorInfo);
                }
                catch (Exception ex)
                {
                    // カラー情報リストへの追加失敗時は例外発生
                    throw (new Exception("新規作成リストへのカラー情報の追加に失敗しました。"));
                }
                outputColorName = newColorInfo.ColorName;
                return outputColorName;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Throws when the document is null or nothing has been created yet. A color is added when
        /// isOverride is true or its name is absent from the existing list. The new list is cleared
        /// only when every add succeeded and isClearList is true, so after any failure it stays
        /// intact for another attempt and the method returns false.
        /// </summary>
        public bool RegisterB2Doc(ref object objMCB2Doc, bool isClearList, bool isOverride)
        {
            int i; // for文カウンター
            int ErrorCount = 0; // 新規作成リストへの追加失敗回数

            try
            {
                if (objMCB2Doc == null)
                {
                    throw (new Exception("指定されたMC-B2ドキュメントがnullです。"));
                }

                // 新規作成されたカラー情報リスト
                if (_NewColorList.Count == 0)
                {
                    throw (new Exception("新規作成されたカラー情報リストはありません。"));
                }

                for (i = 0; i <= _NewColorList.Count - 1; i++)
                {
                    // IsExistingColor reads _ExistingColorList, so that list must be set whenever
                    // isOverride is false.
                    if (isOverride | !IsExistingColor(_NewColorList[i].ColorName))
                    {
                        var status = OleAutoB2.OperateB2.AddColor(ref objMCB2Doc, _NewColorList[i].ColorName,
                                                0, _NewColorList[i].RGB_r, _NewColorList[i].RGB_g, _NewColorList[i].RGB_b, 0);
                        if (!status)
                        {
                            ErrorCount = ErrorCount + 1;
                        }
                    }
                }

                if (ErrorCount == 0)
                {
                    if (isClearList)
                    {
                        _NewColorList.Clear();
                    }
                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Exact, case-sensitive name comparison; RGB values are not considered here.
        /// </summary>
        private bool IsExistingColor(string colorName)
        {
            foreach (OleAutoB2.B2Color color in _ExistingColorList)
            {
                if (color.ColorName == colorName)
                {
                    return true;
                }
            }

            return false;
        }

        public bool OutputToFile(string outFileName)
        {
            return false;
        }

        /// <summary>
        /// Returns the Word color name when the input, after the "color:" prefix is removed,
        /// matches a row of WordColorNameList. Otherwise it returns "なし", or the RGB as text, for
        /// example "#FF8000" gives "R255G128B0".
        /// </summary>
        public string GetWordColorName(string htmColorName)
        {
            try
            {
                string outputColorName = ""; // 出力用のB2カラー名
                short R;                    // 処理中のRGB値（R）
                short G;                    // 処理中のRGB値（G）
                short B;                    // 処理中のRGB値（B）
                string sameWordColor = "";

                if (htmColorName == "" | htmColorName == null)
                {
                    throw (new ArgumentException("HTMLの色名が空またはnullです。"));
                }

                // HTMLの"color:"の指定を削除する。
                if (Strings.Left(htmColorName, 6).ToLower() == "color:")
                {
                    htmColorName = Strings.Mid(htmColorName, 7);
                }

                // Unlike GetB2ColorName, the Word name lookup runs before any conversion, so a
                // listed name is returned as it is, without an RGB check.
                sameWordColor = SameWordColor(htmColorName);
                if (sameWordColor != "")
                {
                    outputColorName = sameWordColor;
                    return outputColorName;
                }


                if (Strings.Left(htmColorName, 1) != "#")
                {
                    if (!NametoCode(ref htmColorName))
                    {
                        throw (new Exception("HTMLの色名をカラーコードに変換できませんでした。"));
                    }
                }
                if (htmColorName == "なし")
                {
                    outputColorName = "なし";
                    return outputColorName;
                }

                if (!CodeToRGB(htmColorName, out R, out G, out B))
                {
                    throw (new Exception("HTMLの色名をRGB値に変換できませんでした。"));
                }

                outputColorName = "R" + Convert.ToString(R) + "G" + Convert.ToString(G) + "B" + Convert.ToString(B);
                return outputColorName;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Each resource row is a name and a code separated by a tab. The input is lowercased but
        /// the resource name is not, so only lowercase names in the resource can match. Any
        /// exception, such as a matched row without a tab, turns into false.
        /// </summary>
        private bool NametoCode(ref string colorname)
        {
            int i;
            string NametoCodeList = My.Resources.Resources.NametoCode;
            string[] arString;

            try
            {
                var arNametoCodeList = NametoCodeList.Split('\r');
                for (i = 0; i <= Information.UBound(arNametoCodeList, 1); i++)
                {
                    arString = arNametoCodeList[i].Split(new char[] { '\t' });

                    if (i > 0)
                    {
                        // Drops the leading character that splitting on '\r' alone leaves on each
                        // row after the first.
                        arString[0] = Strings.Mid(arString[0], 2);
                    }

                    if (colorname.ToLower() == arString[0])
                    {
                        colorname = arString[1];
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private bool CodeToRGB(string colorname, out short R, out short G, out short B)
        {
            // HTMLのカラーコード指定のRGB値をB2のRGB値に変換する
            // HTMLのカラー名をRGB値に変換すれば、出力用のB2カラー名にできる
            // HTML形式のカラーコードは先頭の"#"

            try
            {
                // Drops the first character, the '#' in a code such as "#FF8000". The next three
                // lines read two hex digits each, giving R=255, G=128, B=0 for that example. Any
                // parse failure is caught below and returns false with all three set to 0.
                colorname = Strings.Mid(colorname, 2);
                R = System.Convert.ToInt16(Strings.Left(colorname, 2), 16);
                G = System.Convert.ToInt16(Strings.Mid(colorname, 3, 2), 16);
                B = System.Convert.ToInt16(Strings.Mid(colorname, 5, 2), 16);
                return true;
            }
            catch (Exception ex)
            {
                R = 0;
                G = 0;
                B = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns the first matching entry in list order, or "" when none matches; spot colors are
        /// never returned.
        /// </summary>
        private string SearchList(List<OleAutoB2.B2Color> ListName, short R, short G, short B)
        {
            try
            {
                for (int i = 0; i <= ListName.Count -1; i++)
                {
                    // Non-short-circuit '&' is used here, so every comparison is evaluated even
                    // after one fails.
                    if (ListName[i].ColorType == 1 &
                        ListName[i].RGB_r == R & ListName[i].RGB_g == G & ListName[i].RGB_b == B & ListName[i].IsSpot != true)
                    {
                        return (ListName[i].ColorName);
                    }
                    else if (ListName[i].ColorType == 2 &
                        ListName[i].CMYK_c == 0 & ListName[i].CMYK_k == 1000 & ListName[i].CMYK_m == 0 & ListName[i].CMYK_y == 0 &
                        R == 0 & G == 0 & B == 0 & ListName[i].IsSpot != true)
                    {
                        return ListName[i].ColorName;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Each row holds the Word color name in column 0 and the name compared against in column
        /// 1. The comparison ignores case on both sides, and empty rows are skipped.
        /// </summary>
        private string SameWordColor(string ColorName)
        {
            try
            {
                var wordColorList = My.Resources.Resources.WordColorNameList;
                var rows = wordColorList.Split(new char[] { '\r' });

                for (int i = 0; i < rows.Length; i++)
                {
                    if (rows[i] != "")
                    {
                        var columns = rows[i].Split(new char[] { '\t' });

                        // This strips the same leading '\n' as in NametoCode. A row without a tab
                        // throws IndexOutOfRange at columns[1], and SameWordColor rethrows it.
                        if (i > 0)
                        {
                            columns[0] = Strings.Mid(columns[0], 2);
                        }

                        if (ColorName.ToLower() == columns[1].ToLower())
                        {
                            return columns[0];
                        }
                    }
                }

                return "";
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns only the number; the caller adds the 'Wordカラー ' prefix. For example, with
        /// existing 'Wordカラー 1' and new 'Wordカラー 2', the first pass bumps the number to 2, then the
        /// inner scan bumps it to 3 and restarts. The next pass finds nothing, so the result is
        /// "3".
        /// </summary>
        private string NewNameCheck(List<OleAutoB2.B2Color> ExistList, List<OleAutoB2.B2Color> NewList)
        {
            try
            {
                // Numbering starts at 1. Each pass over an existing color bumps the number once if
                // that color holds the current candidate, then scans every new color for the
                // updated candidate. Any bump restarts the scan, so the result is free in both
                // lists regardless of their order.
                var resultNumber = 1;

                // The new list is scanned only inside this loop, so with an empty ExistList the
                // result is "1" without checking NewList.
                for (int i = 0; i <= ExistList.Count - 1; i++)
                {
                        if (ExistList[i].ColorName == "Wordカラー " + Convert.ToString(resultNumber))
                        {
                            resultNumber += 1;
                            // Set to -1 so the loop's i++ restarts the scan at 0 for the new
                            // candidate.
                            i = -1;
                        }

                        for (int j = 0; j <= NewList.Count - 1; j++)
                        {
                            if (NewList[j].ColorName == "Wordカラー " + Convert.ToString(resultNumber))
                            {
                                resultNumber += 1;
                                i = -1;
                            }
                        }
                }
                return Convert.ToString(resultNumber);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        private bool IsZenkaku(String Value)
        {
            //バイト数を取得する
            int byteCount = Encoding.GetEncoding("Shift_JIS").GetByteCount(Value);
            //文字数とバイト数が違えば全角
            return !(Strings.Len(Value) == byteCount);
        }

        /// <summary>
        /// 出力先文書のカラーリスト
        /// </summary>
        public List<OleAutoB2.B2Color> ExistingColorList
        {
            get
            {
                return _ExistingColorList;
            }
            set
            {
                _ExistingColorList = value;
            }
        }

        /// <summary>
        /// 新規に作成されたB2Color情報リスト
        /// </summary>
        public List<OleAutoB2.B2Color> NewColorList
        {
            get
            {
                return _NewColorList;
            }
            // Replacing the list changes what both GetB2ColorName and RegisterB2Doc work with from
            // then on.
            set
            {
                _NewColorList = value;
            }
        }
    }
}
