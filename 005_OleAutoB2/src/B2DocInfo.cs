/*
 * Holds document-level layout settings as mutable properties: name, page type, total size, paper
 * and composition direction, spread and binding flags, font and character size, spacing, margins
 * and column settings. Each property only reads or writes its own backing field; no setter
 * validates input or derives another value, so keeping size, margins and columns consistent is up
 * to the caller. There is no ToString override, so printing an instance gives the inherited type
 * name rather than its values.
 */
using Microsoft.VisualBasic;


namespace OleAutoB2
{
    /// <summary>
    /// Lengths are longs in H units per the field labels; each bool stands for the 0/1 choice in
    /// its label, false for 0, so a new instance starts on the 0 choice of every flag, e.g. TATE
    /// for PaperDir and CompDir.
    /// </summary>
    public class B2DocInfo
    {

        // 文書名
        private string _DocName;

        // 版型名
        private object _PageType;

        // 総幅[H単位]
        private long _SizeW;

        // 総高[H単位]
        private long _SizeH;

        // 天地方向[0=TATE, 1=SIDE]
        private bool _PaperDir;

        // 見開きフラグ
        private bool _Mihiraki;

        // 組方向[0=TATE, 1=SIDE]
        private bool _CompDir;

        // とじしろフラグ[0=なし, 1=あり]
        private bool _Toji;

        // 書体名
        private string _FontName;

        // 文字幅[H単位]
        private long _CharW;

        // 文字高さ[H単位]
        private long _CharH;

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

        // 文書名
        public string DocName
        {
            get
            {
                return this._DocName;
            }
            set
            {
                this._DocName = value;
            }
        }

        // 版型名
        public object PageType
        {
            // Returns the stored object as is; since the type is object, callers must cast or
            // type-check it themselves.
            get
            {
                return this._PageType;
            }
            // GetObjectValue returns a copy when value is a boxed value type and the argument
            // unchanged for a reference or null, so the stored page type never shares a box with
            // the caller.
            set
            {
                this._PageType = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
            }
        }

        // 総幅[H単位]
        public long SizeW
        {
            // Total width, as distinct from CharW, the character width; MasterPage uses the names
            // SizeW and SizeH for character size instead.
            get
            {
                return this._SizeW;
            }
            set
            {
                this._SizeW = value;
            }
        }

        // 総高[H単位]
        public long SizeH
        {
            get
            {
                return this._SizeH;
            }
            set
            {
                this._SizeH = value;
            }
        }

        // 天地方向[0=TATE, 1=SIDE]
        public bool PaperDir
        {
            get
            {
                return this._PaperDir;
            }
            set
            {
                this._PaperDir = value;
            }
        }

        // 見開きフラグ
        public bool Mihiraki
        {
            get
            {
                return this._Mihiraki;
            }
            set
            {
                this._Mihiraki = value;
            }
        }

        // 組方向[0=TATE, 1=SIDE]
        public bool CompDir
        {
            get
            {
                return this._CompDir;
            }
            set
            {
                this._CompDir = value;
            }
        }

        // とじしろフラグ[0=なし, 1=あり]
        public bool Toji
        {
            get
            {
                return this._Toji;
            }
            set
            {
                this._Toji = value;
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

        // 文字幅[H単位]
        public long CharW
        {
            get
            {
                return this._CharW;
            }
            set
            {
                this._CharW = value;
            }
        }

        // 文字高さ[H単位]
        public long CharH
        {
            get
            {
                return this._CharH;
            }
            set
            {
                this._CharH = value;
            }
        }

        // 字間を調整するか[0=しない, 1=する]
        public bool CharTume
        {
            get
            {
                return this._CharTume;
            }
            // A plain flag: TumeVal keeps its value whether this is true or false, and nothing
            // here applies one to the other.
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
            // Line feed is stored independently of CharH; no relation between the two is kept
            // here.
            set
            {
                this._LineVal = value;
            }
        }

        // 左側（内）マージン量[H単位]
        public long Left
        {
            // Left is the inner and Right the outer margin per the labels; any pair is stored,
            // e.g. SizeW 1000 with Left and Right at 600 each is kept as given.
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
            // A short: zero or negative counts are stored as given, and DanVal is kept regardless
            // of the count.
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

    }

}
