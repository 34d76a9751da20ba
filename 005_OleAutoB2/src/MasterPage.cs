/*
 * Holds one master page's layout as mutable properties: name, composition direction, font and
 * character size, spacing, margins, columns, typesetting mode name, and a group of flag, spacing
 * and rule-line settings. Each property only reads or writes its own backing field, with no
 * validation or derived values. ToString renders the fields as labelled lines for display. Several
 * names match B2DocInfo, but SizeH and SizeW here hold character height and width rather than
 * total size.
 */
using Microsoft.VisualBasic;

using System.Text;

namespace OleAutoB2
{
    /// <summary>
    /// A new instance holds null strings, zero lengths and false flags; the rule color and shade
    /// are stored as strings, not B2Color objects, so nothing here links them to a defined color.
    /// </summary>
    public class MasterPage
    {

        // マスターページ名
        private string _Name;

        // 組方向[0=TATE, 1=SIDE]
        private bool _CompDir;

        // 書体名
        private string _FontName;

        // 文字高さ[H単位]
        private long _SizeH;

        // 文字幅[H単位]
        private long _SizeW;

        // 字間を調整するか[0=しない, 1=する]
        private bool _CharTume;

        // 字間量[H単位]
        private long _TumeVal;

        // 行送り[H単位]
        private long _LineVal;

        // 左側（内）マージン量[H単位]
        private long _Left;

        // 上マージン量[H単位]
        private long _Top;

        // 右側（外）マージン量[H単位]
        private long _Right;

        // 下マージン量[H単位]
        private long _Bottom;

        // 段数
        private short _DanNum;

        // 段の間のアキ量[H単位]
        private long _DanVal;

        // 組版モード名
        private string _KumiModeName;

        // 段間罫使用フラグ[0=FALSE, 1=TRUE]
        private bool _DanKei;

        // 前アキ量[H単位]
        private long _ForeSpace;

        // 後アキ量[H単位]
        private long _BackSpace;

        // 罫線種名
        private string _LineName;

        // 罫線カラー
        private string _LineColor;

        // 罫線カラー濃度
        private string _LineColorShade;

        // 罫線太さ[H単位]
        private long _LineThick;

        // マスターページ名
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        // 組方向[0=TATE, 1=SIDE]
        public bool CompDir
        {
            get
            {
                return this._CompDir;
            }
            // false stands for the label's 0 (TATE) and true for 1 (SIDE).
            set
            {
                this._CompDir = value;
            }
        }

        // 書体名
        public string FontName
        {
            get
            {
                return this._FontName;
            }
            set
            {
                this._FontName = value;
            }
        }

        // 文字高さ[H単位]
        public long SizeH
        {
            get
            {
                return this._SizeH;
            }
            // Character height is set separately from SizeW; nothing keeps the two equal or
            // proportional.
            set
            {
                this._SizeH = value;
            }
        }

        // 文字幅[H単位]
        public long SizeW
        {
            get
            {
                return this._SizeW;
            }
            set
            {
                this._SizeW = value;
            }
        }

        // 字間を調整するか[0=しない, 1=する]
        public bool CharTume
        {
            get
            {
                return this._CharTume;
            }
            set
            {
                this._CharTume = value;
            }
        }

        // 字間量[H単位]
        public long TumeVal
        {
            get
            {
                return this._TumeVal;
            }
            set
            {
                this._TumeVal = value;
            }
        }

        // 行送り[H単位]
        public long LineVal
        {
            get
            {
                return this._LineVal;
            }
            set
            {
                this._LineVal = value;
            }
        }

        // 左側（内）マージン量[H単位]
        public long Left
        {
            get
            {
                return this._Left;
            }
            set
            {
                this._Left = value;
            }
        }

        // 上マージン量[H単位]
        public long Top
        {
            get
            {
                return this._Top;
            }
            set
            {
                this._Top = value;
            }
        }

        // 右側（外）マージン量[H単位]
        public long Right
        {
            get
            {
                return this._Right;
            }
            set
            {
                this._Right = value;
            }
        }

        // 下マージン量[H単位]
        public long Bottom
        {
            get
            {
                return this._Bottom;
            }
            set
            {
                this._Bottom = value;
            }
        }

        // 段数
        public short DanNum
        {
            get
            {
                return this._DanNum;
            }
            // Any short is stored, including zero or negative, and DanVal is kept whatever the
            // count.
            set
            {
                this._DanNum = value;
            }
        }

        // 段の間のアキ量[H単位]
        public long DanVal
        {
            get
            {
                return this._DanVal;
            }
            set
            {
                this._DanVal = value;
            }
        }

        // 組版モード名
        public string KumiModeName
        {
            get
            {
                return this._KumiModeName;
            }
            set
            {
                this._KumiModeName = value;
            }
        }

        // 段間罫使用フラグ[0=FALSE, 1=TRUE]
        public bool DanKei
        {
            get
            {
                return this._DanKei;
            }
            // A flag only: the spacing and rule fields that follow are stored and printed
            // regardless of its value.
            set
            {
                this._DanKei = value;
            }
        }

        // 前アキ量[H単位]
        public long ForeSpace
        {
            get
            {
                return this._ForeSpace;
            }
            set
            {
                this._ForeSpace = value;
            }
        }

        // 後アキ量[H単位]
        public long BackSpace
        {
            get
            {
                return this._BackSpace;
            }
            set
            {
                this._BackSpace = value;
            }
        }

        // 罫線種名
        public string LineName
        {
            get
            {
                return this._LineName;
            }
            set
            {
                this._LineName = value;
            }
        }

        // 罫線カラー
        public string LineColor
        {
            get
            {
                return this._LineColor;
            }
            set
            {
                this._LineColor = value;
            }
        }

        // 罫線カラー濃度
        public string LineColorShade
        {
            get
            {
                return this._LineColorShade;
            }
            // Kept as text, so a shade such as "50" stays a string and is never parsed or
            // range-checked here.
            set
            {
                this._LineColorShade = value;
            }
        }

        // 罫線太さ[H単位]
        public long LineThick
        {
            get
            {
                return this._LineThick;
            }
            // Any long is accepted, zero or negative included.
            set
            {
                this._LineThick = value;
            }
        }

        // ToString
        public override string ToString()
        {
            // Emits one line per field in declaration order from Name to LineThick, with CompDir
            // not among them.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("マスターページ名 : " + this._Name);
            sb.AppendLine("書体名 : " + this._FontName);
            // Height prints before width, matching field order; the labels name character size,
            // not page size.
            sb.AppendLine("文字高さ : " + this._SizeH.ToString());
            sb.AppendLine("文字幅 : " + this._SizeW.ToString());
            // Flags print as "True" or "False" through bool.ToString, not as 0 or 1.
            sb.AppendLine("字間調整フラグ : " + this._CharTume.ToString());
            sb.AppendLine("字間量 : " + this._TumeVal.ToString());
            sb.AppendLine("行送り : " + this._LineVal.ToString());
            sb.AppendLine("左（内）マージン量 : " + this._Left.ToString());
            sb.AppendLine("上マージン量 : " + this._Top.ToString());
            sb.AppendLine("右（外）マージン量 : " + this._Right.ToString());
            sb.AppendLine("下マージン量 : " + this._Bottom.ToString());
            // For example, DanNum 2 and DanVal 500 give "段数 : 2" and "段間 : 500".
            sb.AppendLine("段数 : " + this._DanNum.ToString());
            sb.AppendLine("段間 : " + this._DanVal.ToString());
            sb.AppendLine("組版モード名 : " + this._KumiModeName);
            sb.AppendLine("段間罫使用フラグ : " + this._DanKei.ToString());
            sb.AppendLine("前アキ量 : " + this._ForeSpace.ToString());
            sb.AppendLine("後アキ量 : " + this._BackSpace.ToString());
            // String fields are appended directly; a null value leaves only the label, e.g. "罫線種名
            // : ".
            sb.AppendLine("罫線種名 : " + this._LineName);
            sb.AppendLine("罫線カラー : " + this._LineColor);
            sb.AppendLine("罫線カラー濃度 : " + this._LineColorShade);
            sb.AppendLine("罫線太さ : " + this._LineThick.ToString());

            // The text ends with a newline, because every line went through AppendLine.
            return sb.ToString();
        }

    }

}
