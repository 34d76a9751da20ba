/*
 * Collects the border texts found for one element, per side and as a shorthand, in both an MSO set
 * and a general set, and turns one side into a B2Border. GetLineContent asks GetLineString for the
 * side's text, then passes it to GetB2BorderInfo. GetLineString chooses the first non-empty value
 * in this order: the MSO side value, the MSO alternate text, the general shorthand, and the
 * general side value. An MSO side value with one or two tokens is completed from the combined MSO
 * style, color and width. GetB2BorderInfo splits the text into style, color and width, using
 * GetBorderStyle and IsWidthString to classify tokens and the optional color converter to map
 * colors.
 */
using TaldaFen;
using CaldaRa.B2.Data;
using System;
using System.Text.RegularExpressions;

namespace CaldaRa.Word.Data
{
    /// <summary>
    /// MSO枠線タグと一般枠線タグを保持するクラス
    /// </summary>
    public class ListBorder
    {
        /// <summary>
        /// MSO枠線の代替テキストを保持
        /// (線の種類を指定する「v:stroke」タグで指定されるテキスト)
        /// </summary>
        private string _msoborder_alt;

        /// <summary>
        /// MSO枠線(上)を保持
        /// </summary>
        private string _msoborder_top;

        /// <summary>
        /// MSO枠線(下)を保持
        /// </summary>
        private string _msoborder_bottom;

        /// <summary>
        /// MSO枠線(左)を保持
        /// </summary>
        private string _msoborder_left;

        /// <summary>
        /// MSO枠線(右)を保持
        /// </summary>
        private string _msoborder_right;

        /// <summary>
        /// MSO枠線の組み合わせでのスタイルを保持
        /// </summary>
        private string _msoborder_style;

        /// <summary>
        /// MSO枠線の組み合わせでの色を保持
        /// </summary>
        private string _msoborder_color;

        /// <summary>
        /// MSO枠線の組み合わせでの幅を保持
        /// </summary>
        private string _msoborder_width;

        /// <summary>
        /// 枠線の指定を保持
        /// </summary>
        private string _border;

        /// <summary>
        /// 枠線の上の指定を保持
        /// </summary>
        private string _border_top;

        /// <summary>
        /// 枠線の下の指定を保持
        /// </summary>
        private string _border_bottom;

        /// <summary>
        /// 枠線の左の指定を保持
        /// </summary>
        private string _border_left;

        /// <summary>
        /// 枠線の右の指定を保持
        /// </summary>
        private string _border_right;

        /// <summary>
        /// 色名称変換クラス
        /// </summary>
        private HtmlColorConverter _colorConverter;

        /// <summary>
        /// 既定コンストラクタ
        /// </summary>
        public ListBorder()
        {
            // Every string starts empty rather than null because GetLineString reads their Length
            // directly. The color converter stays null until the ColorConverter property is set.
            _msoborder_alt = "";
            _msoborder_top = "";
            _msoborder_bottom = "";
            _msoborder_left = "";
            _msoborder_right = "";
            _msoborder_style = "";
            _msoborder_color = "";
            _msoborder_width = "";

            _border = "";

            _border_top = "";
            _border_bottom = "";
            _border_left = "";
            _border_right = "";
        }

        /// <summary>
        /// 指定向きのB2枠線情報を取得する
        /// </summary>
        /// <param name="direction">取得する辺の向き</param>
        /// <returns>B2枠線情報</returns>
        public B2Border GetLineContent(BorderDirection direction)
        {
            // 枠線に関する文字列を取得する
            string borderStr = GetLineString(direction);

            // B2枠線情報に変換する
            B2Border b2Border = GetB2BorderInfo(borderStr, _colorConverter);

            // The converter is whatever ColorConverter holds at call time. With none set, the
            // border always gets the default color name.
            return b2Border;
        }

        /// <summary>
        /// 指定の枠線文字列データをB2枠線情報に変換する
        /// </summary>
        /// <param name="lineText">枠線文字列</param>
        /// <param name="colorConverter">色情報変換クラスインスタンス</param>
        /// <returns></returns>
        public static B2Border GetB2BorderInfo(string lineText, HtmlColorConverter colorConverter)
        {
            B2Border b2Border = new B2Border();
            // Splitting on single spaces keeps empty tokens. So "solid  1pt" with two spaces gives
            // three tokens and is read by position with an empty color, and an empty text gives
            // one empty token.
            string[] list = lineText.Trim().Split(' ');
            // Text with more than three tokens is not classified; the border is returned just as
            // B2Border.Init left it.
            if (list.Length <= 0 || 3 < list.Length)
            {
                b2Border.Init();

                return b2Border;
            }

            B2BorderStyle style = B2BorderStyle.None;
            string color = null;
            string width = null;

            // Three tokens are taken by position as style, color and width without checking them.
            // An unknown first token leaves the style None, which later becomes Solid, and the
            // third token becomes the width even if it is not a size.
            if (list.Length == 3)
            {
                style = GetBorderStyle(list[0]);
                // 色
                if (colorConverter != null)
                {
                    // Any error from the converter is swallowed and leaves color null, so the
                    // default color name is used instead.
                    try
                    {
                        if (!(string.IsNullOrEmpty(list[1])))
                        {
                            color = colorConverter.GetB2ColorName(list[1]);
                        }
                    }
                    catch { }
                }

                width = list[2];
            }
            else
            {
                // 各文字列を参照して枠線種類、色、幅を特定する
                foreach (string item in list)
                {
                    // With one or two tokens, each is classified in turn: first as a width, then
                    // as a known style, and otherwise tried as a color. A later token of the same
                    // kind overwrites an earlier one. For example, "1.5pt dashed" gives width
                    // "1.5pt" and style Dash, and the color falls back to the default.
                    if (IsWidthString(item))
                    {
                        width = item;   // 幅
                        continue;
                    }

                    B2BorderStyle tmpStyle = GetBorderStyle(item);
                    if (tmpStyle != B2BorderStyle.None)
                    {
                        style = tmpStyle;   // 線種
                        continue;
                    }

                    // 色
                    if (colorConverter != null)
                    {
                        try
                        {
                            if (!(string.IsNullOrEmpty(item)))
                            {
                                color = colorConverter.GetB2ColorName(item);
                            }
                        }
                        catch { }
                    }
                }
            }

            // A missing or unknown style becomes Solid. For an empty line text, the single empty
            // token is neither a width nor a style and is skipped as a color, so the result is
            // Solid with the default color and no width.
            if (style != B2BorderStyle.None)
            {
                b2Border.Style = style;
            }
            else
            {
                b2Border.Style = B2BorderStyle.Solid;
            }

            // Width is only assigned when a width token was found. Otherwise the border keeps
            // whatever width a new B2Border has.
            if (width != null)
            {
                b2Border.Width = new LenSize(width);
            }

            // A missing or unconvertible color falls back to the fixed default color name.
            if (color != null)
            {
                b2Border.Color = color;
            }
            else
            {
                b2Border.Color = "ブラック";
            }

            return b2Border;
        }

        /// <summary>
        /// 枠線スタイルを取得する
        /// </summary>
        /// <param name="styleString">スタイル文字列</param>
        /// <returns>枠線スタイル</returns>
        private static B2BorderStyle GetBorderStyle(string styleString)
        {
            B2BorderStyle ret = B2BorderStyle.None;

            // The match is exact and case-sensitive. The dotted and dashed forms all map to Dash,
            // and the double, triple, gap, 3-D, inset and outset forms map to Multi. Any other
            // text, "none" included, returns None.
            switch (styleString)
            {
                case "solid":
                    ret = B2BorderStyle.Solid;
                    break;
                case "dotted":
                case "dash-small-gap":
                case "dashed":
                case "dash-dot-stroked":
                    ret = B2BorderStyle.Dash;
                    break;
                case "dot-dash":
                    ret = B2BorderStyle.DotDash;
                    break;
                case "dot-dot-dash":
                    ret = B2BorderStyle.DotDotDash;
                    break;
                case "double":
                case "triple":
                case "thin-thick-small-gap":
                case "thick-thin-small-gap":
                case "thin-thick-thin-small-gap":
                case "thin-thick-medium-gap":
                case "thick-thin-medium-gap":
                case "thin-thick-thin-medium-gap":
                case "thin-thick-large-gap":
                case "thick-thin-large-gap":
                case "thin-thick-thin-large-gap":
                case "three-d-emboss":
                case "three-d-engrave":
                case "outset":
                case "inset":
                    ret = B2BorderStyle.Multi;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 文字列が枠線幅を表す文字列か判定する
        /// </summary>
        /// <param name="widthString">判定する文字列</param>
        /// <returns>枠線幅を表す文字列ならtrue</returns>
        private static bool IsWidthString(string widthString)
        {
            // A bare leading dot gets a zero in front so the digit-first pattern accepts it; for
            // example, ".75pt" is tested as "0.75pt".
            if (widthString.StartsWith(".", StringComparison.CurrentCulture))
            {
                widthString = "0" + widthString;
            }

            // The pattern accepts 1 to 9 digits, optional decimal parts, optional spaces, and then
            // a lowercase unit, a percent sign or nothing. "1pt", "3" and "50%" match, while "1PT"
            // and "solid" do not.
            Regex re = new Regex(@"^(?<number>[0-9]{1,9}([\.][0-9]{1,5})*) *(?<unit>([a-z]*|%)$)");
            System.Text.RegularExpressions.Match m = re.Match(widthString);
            if (m.Success)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定向きの枠線文字列を取得する
        /// </summary>
        /// <param name="direction">取得する辺の向き</param>
        /// <returns>指定の向きの枠線文字列</returns>
        public string GetLineString(BorderDirection direction)
        {
            // The MSO value for the side comes first. The general value for the side is used only
            // when the MSO side value, the MSO alternate text and the general shorthand are all
            // empty.
            string val = GetLineEachDirect(direction, true);

            string retVal;
            if (val.Length > 0)
            {
                int delimPos = val.IndexOf(' ');
                // A single token fills the first combined part that is empty, in the order style,
                // color, width. For example, side "red" with combined style "solid", no color and
                // width "1pt" gives "solid red 1pt". Side "solid" with only width "1pt" set gives
                // "solid  1pt", which GetB2BorderInfo reads by position. With all three parts set,
                // the token is returned alone.
                if (delimPos == -1)
                {
                    if (_msoborder_style.Length == 0)
                    {
                        retVal = val + " " + _msoborder_color + " " + _msoborder_width;
                    }
                    else if (_msoborder_color.Length == 0)
                    {
                        retVal = _msoborder_style + " " + val + " " + _msoborder_width;
                    }
                    else if (_msoborder_width.Length == 0)
                    {
                        retVal = _msoborder_style + " " + _msoborder_color + " " + val;
                    }
                    else
                    {
                        retVal = val;
                    }
                }
                else
                {
                    // With two tokens, the missing piece is taken from the first combined part
                    // that is set. Style is put in front, color is put between the two tokens, and
                    // width is appended. For example, side "solid 2pt" with only combined color
                    // "blue" set gives "solid blue 2pt".
                    int delimPos2 = val.IndexOf(' ', delimPos + 1);
                    if (delimPos2 == -1)
                    {
                        if (_msoborder_style.Length > 0)
                        {
                            retVal = _msoborder_style + " " + val;
                        }
                        else
                        {
                            if (_msoborder_color.Length > 0)
                            {
                                string v1 = val.Substring(0, delimPos);
                                string v2 = val.Substring(delimPos + 1);
                                retVal = v1 + " " + _msoborder_color + " " + v2;
                            }
                            else
                            {
                                if (_msoborder_width.Length > 0)
                                {
                                    retVal = val + " " + _msoborder_width;
                                }
                                else
                                {
                                    // With none of the combined parts set, the two tokens are
                                    // returned as they are.
                                    retVal = val;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Three or more tokens are passed on unchanged; GetB2BorderInfo returns a
                        // plain Init border when there are more than three.
                        retVal = val;
                    }
                }
            }
            else if (_msoborder_alt.Length > 0)
            {
                // The MSO alternate text, and after it the general shorthand, apply to all four
                // sides alike.
                retVal = _msoborder_alt;
            }
            else if (_border.Length > 0)
            {
                retVal = _border;
            }
            else
            {
                retVal = GetLineEachDirect(direction, false);
            }

            return retVal;
        }

        /// <summary>
        /// 指定向きの枠線文字列を取得する
        /// </summary>
        /// <param name="direction">取得する辺の向き</param>
        /// <param name="isMsoBorder">MSO枠線を取得するならtrue</param>
        /// <returns>指定の向きの枠線文字列</returns>
        private string GetLineEachDirect(BorderDirection direction, bool isMsoBorder)
        {
            string val = "";

            // A direction outside the four cases leaves the result empty.
            switch (direction)
            {
                case BorderDirection.Top:
                    if (isMsoBorder)
                    {
                        val = _msoborder_top;
                    }
                    else
                    {
                        val = _border_top;
                    }
                    break;

                case BorderDirection.Bottom:
                    if (isMsoBorder)
                    {
                        val = _msoborder_bottom;
                    }
                    else
                    {
                        val = _border_bottom;
                    }
                    break;

                case BorderDirection.Left:
                    if (isMsoBorder)
                    {
                        val = _msoborder_left;
                    }
                    else
                    {
                        val = _border_left;
                    }
                    break;

                case BorderDirection.Right:
                    if (isMsoBorder)
                    {
                        val = _msoborder_right;
                    }
                    else
                    {
                        val = _border_right;
                    }
                    break;
            }

            return val;
        }

        /// <summary>
        /// MSO枠線の代替テキストを取得/設置する
        /// </summary>
        public string Msoborder_alt
        {
            get { return _msoborder_alt; }
            set { _msoborder_alt = value; }
        }

        /// <summary>
        /// MSO枠線の上の枠線を取得/設置する
        /// </summary>
        public string Msoborder_top
        {
            get { return _msoborder_top; }
            set { _msoborder_top = value; }
        }

        /// <summary>
        /// MSO枠線の下の枠線を取得/設置する
        /// </summary>
        public string Msoborder_bottom
        {
            get { return _msoborder_bottom; }
            set { _msoborder_bottom = value; }
        }

        /// <summary>
        /// MSO枠線の左の枠線を取得/設置する
        /// </summary>
        public string Msoborder_left
        {
            get { return _msoborder_left; }
            set { _msoborder_left = value; }
        }

        /// <summary>
        /// MSO枠線の右の枠線を取得/設置する
        /// </summary>
        public string Msoborder_right
        {
            get { return _msoborder_right; }
            set { _msoborder_right = value; }
        }

        /// <summary>
        /// MSO枠線のスタイルを取得/設置する
        /// </summary>
        public string Msoborder_style
        {
            get { return _msoborder_style; }
            set { _msoborder_style = value; }
        }

        /// <summary>
        /// MSO枠線の色を取得/設置する
        /// </summary>
        public string Msoborder_color
        {
            get { return _msoborder_color; }
            set { _msoborder_color = value; }
        }

        /// <summary>
        /// MSO枠線幅を取得/設置する
        /// </summary>
        public string Msoborder_width
        {
            get { return _msoborder_width; }
            set { _msoborder_width = value; }
        }

        /// <summary>
        /// 枠線を取得/設置する
        /// </summary>
        public string Border
        {
            get { return _border; }
            set { _border = value; }
        }

        /// <summary>
        /// 上の枠線を取得/設置する
        /// </summary>
        public string Border_top
        {
            get { return _border_top; }
            set { _border_top = value; }
        }

        /// <summary>
        /// 下の枠線を取得/設置する
        /// </summary>
        public string Border_bottom
        {
            get { return _border_bottom; }
            set { _border_bottom = value; }
        }

        /// <summary>
        /// 左の枠線を取得/設置する
        /// </summary>
        public string Border_left
        {
            get { return _border_left; }
            set { _border_left = value; }
        }

        /// <summary>
        /// 右の枠線を取得/設置する
        /// </summary>
        public string Border_right
        {
            get { return _border_right; }
            set { _border_right = value; }
        }

        /// <summary>
        /// 色情報の変換を行うインスタンスを取得/設置する
        /// </summary>
        public HtmlColorConverter ColorConverter
        {
            // This is null by default, and GetB2BorderInfo skips color conversion while it is
            // null.
            get { return _colorConverter; }
            set { _colorConverter = value; }
        }
    }
}
