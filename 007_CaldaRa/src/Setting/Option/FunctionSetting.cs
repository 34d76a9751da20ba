/*
 * Holds the on/off switches, folder and size texts and math letter-style choices for a conversion
 * run, and gives them value equality, hashing, a text dump and copying. A new instance takes the
 * field initializers. Init instead assigns every field a separate set of defaults, so the two
 * starting points differ. Equals compares every field. The == and != operators settle null cases
 * before deferring to Equals, and GetHashCode combines each field's hash with XOR so equal
 * instances hash alike. Clone makes a member-by-member copy, which the settings code can edit
 * without touching the source.
 */
using CaldaRa.B2.Data;
using CaldaRa.Configuration;
using System;
using System.ComponentModel;

namespace CaldaRa.Setting.Option
{
    /// <summary>
    /// 変換オプション設定を保持するクラス
    /// </summary>
    public class FunctionSetting : ICloneable
    {
        // 文字色変換オプション
        private bool _fontColor;

        // ルビ変換オプション
        private bool _ruby;

        // 下線変換オプション
        private bool _underLine;

        // 取消線変換オプション
        private bool _denialLine;

        // 外字(上付き文字)変換オプション
        private bool _sup;

        // 外字(下付き文字)変換オプション
        private bool _sub;

        // 文字間隔変換オプション
        private bool _charInterval = true;

        // 文字幅変換オプション
        private bool _charWidth = true;

        // 配置変換オプション
        private bool _textAlign;

        // 字下げ変換オプション
        private bool _margin;

        // インデント変換オプション
        private bool _charIndent;

        // 行送り変換オプション
        private bool _lineHeight;

        // 目次生成オプション
        private bool _contents;

        // 索引生成オプション
        private bool _index;

        // 索引挿入オプション
        private bool _indexField;

        // 図表生成オプション
        private bool _figureContents;

        // キャプション変換オプション
        private bool _caption;

        // クラックノート変換オプション
        private bool _crackNote;

        // 脚注コマンド生成オプション
        private bool _footNoteCommand;

        // 他ファイル脚注取込み オプション
        private bool _impFootNoteAnother;

        // 脚注非対応クラックノート変換先B2ドキュメント種類
        private string _footNoteB2Doc;

        // 図版生成オプション
        private bool _figure;

        // 図版フォルダ
        private string _figureDir = "";

        // 図版代替テキスト変換オプション
        private bool _altTextFigure;

        // 縮小図版生成オプション
        private bool _reduceFigure;

        // 縮小図版サイズ
        private string _reduceFigureSize = "590 pt";

        // 拡張図表素材生成オプション
        private bool _extMaterial;

        // 注釈挿入オプション
        private bool _comment;

        // 数式変換オプション
        private bool _math;

        /// <summary>
        /// WordMath形式直接貼付オプション
        /// </summary>
        private bool _wordMath;

        // 数式の変換方式
        private B2MathKind _mathKind = B2MathKind.Type1;

        // 数式の文字変換オプション
        private bool _convertMathChar;

        // 数式の斜体Kロゴ体
        private B2MathAlphabetType _letterformK;

        // 数式の斜体Pロゴ体
        private B2MathAlphabetType _letterformP;

        // 数式の斜体Xロゴ体
        private B2MathAlphabetType _letterformX;

        // 数式の斜体Yロゴ体
        private B2MathAlphabetType _letterformY;

        // 数式の∑(総和)文字種類
        private B2MathSigmaType _letterformSigma;

        // 数式の積分記号文字種類
        private B2MathIntegralType _letterformIntegral = B2MathIntegralType.Bold;

        /// <summary>
        /// 既定コンストラクタ
        /// </summary>
        public FunctionSetting()
        {

        }

        #region メソッドのオーバーライド

        /// <summary>
        /// このインスタンスを初期化する(プログラムアップデートで項目追加された時に使用)
        /// </summary>
        public void Init()
        {
            // Init assigns every field, so afterwards nothing depends on the field initializers.
            // An instance after Init and a freshly constructed one compare unequal; for example,
            // FontColor starts false at construction but is true here.
            this._fontColor = true;
            this._ruby = true;
            this._underLine = true;
            this._denialLine = true;
            this._sup = true;
            this._sub = true;
            this._charInterval = true;
            this._charWidth = true;
            this._textAlign = true;
            this._margin = true;
            this._charIndent = true;
            this._lineHeight = true;
            this._contents = true;
            this._index = true;
            // The switches Init turns off are IndexField, FootNoteCommand, ImpFootNoteAnother,
            // AltTextFigure, ReduceFigure, ExtMaterial, Comment, WordMath and ConvertMathChar.
            // Every other switch is turned on.
            this._indexField = false;
            this._figureContents = true;
            this._caption = true;
            this._crackNote = true;
            this._footNoteCommand = false;
            this._impFootNoteAnother = false;
            // Init gives FootNoteB2Doc an empty string, whereas a new instance holds null. Equals
            // treats null and "" as different, so this field alone already makes the two states
            // unequal.
            this._footNoteB2Doc = "";
            this._figure = true;
            this._altTextFigure = false;
            this._figureDir = "";
            this._reduceFigure = false;
            // The reduced figure size is kept as text with its unit, the same value the field
            // initializer gives.
            this._reduceFigureSize = "590 pt";
            this._extMaterial = false;
            this._comment = false;
            this._math = true;
            this._wordMath = false;
            // Init picks OpenTypeLight, while the field initializer picks Type1, so the math kind
            // also differs between a constructed instance and one after Init.
            this._mathKind = B2MathKind.OpenTypeLight;

            this._convertMathChar = false;
            // The four letterform choices and the sigma type are set explicitly here. At
            // construction they hold the default value of their types instead.
            this._letterformK = B2MathAlphabetType.Latin;
            this._letterformP = B2MathAlphabetType.Latin;
            this._letterformX = B2MathAlphabetType.Latin;
            this._letterformY = B2MathAlphabetType.Latin;
            this._letterformSigma = B2MathSigmaType.Normal;
            // The integral style is Bold both here and in the field initializer.
            this._letterformIntegral = B2MathIntegralType.Bold;
        }

        /// <summary>
        /// 2個のFunctionSettingクラスのインスタンスの値が同じかを判定する
        /// </summary>
        /// <param name="x">2個のうちの1個</param>
        /// <param name="y">もう1個</param>
        /// <returns>同じならTRUE、同じでなければFALSE</returns>
        public static bool operator ==(FunctionSetting x, FunctionSetting y)
        {
            // 両方NULLのとき、同じとみなす
            if (object.ReferenceEquals(x, null) && object.ReferenceEquals(y, null))
            {
                return true;
            }

            // xかyの一方がNULLの場合はFALSE(両方NULLは上でTRUE)
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
            {
                return false;
            }

            // ReferenceEquals is used for the null tests because x == null inside this operator
            // would call the operator again. Past those tests both sides are non-null, and Equals
            // compares them field by field.
            return x.Equals(y);
        }

        /// <summary>
        /// 2個のFunctionSettingクラスのインスタンスの値が違うかを判定する
        /// </summary>
        /// <param name="x">2個のうちの1個</param>
        /// <param name="y">もう1個</param>
        /// <returns>違うならTRUE、同じならFALSE</returns>
        public static bool operator !=(FunctionSetting x, FunctionSetting y)
        {
            // 両方NULLのとき、同じとみて「==」の逆を返す
            if (object.ReferenceEquals(x, null) && object.ReferenceEquals(y, null))
            {
                return false;
            }

            // xかyの一方がNULLの場合はTRUE(両方NULLは上でFALSE)
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null))
            {
                return true;
            }

            // This mirrors operator == case by case, returning its negation for both-null,
            // one-null and non-null inputs, so the two operators never disagree.
            return !x.Equals(y);
        }

        /// <summary>
        /// 指定されたオブジェクトがこのインスタンスと等しいかどうかを示す値を返す。
        /// </summary>
        /// <param name="obj">このインスタンスと比較するオブジェクト</param>
        /// <returns>指定されたオブジェクトがこのインスタンスと等しい場合は true、それ以外の場合は false。</returns>
        public override bool Equals(object obj)
        {
            // The exact runtime types must match, so an instance of a derived type never equals a
            // base instance, even with the same field values. A null argument gives false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            FunctionSetting _cmp = (FunctionSetting)obj;

            // Every field takes part, strings included. String == compares by value, with null
            // equal only to null. For example, two instances that differ only in FigureDir, "a"
            // against "", are unequal.
            return (
                this._fontColor == _cmp._fontColor &&
                this._ruby == _cmp._ruby &&
                this._underLine == _cmp._underLine &&
                this._denialLine == _cmp._denialLine &&
                this._sup == _cmp._sup &&
                this._sub == _cmp._sub &&
                this._charInterval == _cmp._charInterval &&
                this._charWidth == _cmp._charWidth &&
                this._textAlign == _cmp._textAlign &&
                this._margin == _cmp._margin &&
                this._charIndent == _cmp._charIndent &&
                this._lineHeight == _cmp._lineHeight &&
                this._contents == _cmp._contents &&
                this._index == _cmp._index &&
                this._indexField == _cmp._indexField &&
                this._figureContents == _cmp._figureContents &&
                this._altTextFigure == _cmp._altTextFigure &&
                this._figureDir == _cmp._figureDir &&
                this._reduceFigure == _cmp._reduceFigure &&
                this._reduceFigureSize == _cmp._reduceFigureSize &&
                this._extMaterial == _cmp._extMaterial &&
                this._caption == _cmp._caption &&
                this._crackNote == _cmp._crackNote &&
                this._footNoteCommand == _cmp._footNoteCommand &&
                this._impFootNoteAnother == _cmp._impFootNoteAnother &&
                this._footNoteB2Doc == _cmp._footNoteB2Doc &&
                this._figure == _cmp._figure &&
                this._comment == _cmp._comment &&
                this._math == _cmp._math &&
                this._wordMath == _cmp._wordMath &&
                this._mathKind == _cmp._mathKind &&
                this._convertMathChar == _cmp._convertMathChar &&
                this._letterformK == _cmp._letterformK &&
                this._letterformP == _cmp._letterformP &&
                this._letterformX == _cmp._letterformX &&
                this._letterformY == _cmp._letterformY &&
                this._letterformSigma == _cmp._letterformSigma &&
                this._letterformIntegral == _cmp._letterformIntegral
            );
        }

        /// <summary>
        /// このインスタンスのハッシュ コードを返す
        /// </summary>
        /// <returns>32 ビット符号付き整数のハッシュ コード。</returns>
        public override int GetHashCode()
        {
            // Each field hashed here is one that Equals compares, so equal instances always
            // produce equal hashes. FootNoteB2Doc is null on a new instance, so it is coalesced to
            // "" before hashing. Null and "" then hash the same while Equals tells them apart,
            // which still keeps equal instances hashing alike.
            return
                this._fontColor.GetHashCode() ^
                this._ruby.GetHashCode() ^
                this._underLine.GetHashCode() ^
                this._denialLine.GetHashCode() ^
                this._sup.GetHashCode() ^
                this._sub.GetHashCode() ^
                this._charInterval.GetHashCode() ^
                this._charWidth.GetHashCode() ^
                this._textAlign.GetHashCode() ^
                this._margin.GetHashCode() ^
                this._charIndent.GetHashCode() ^
                this._lineHeight.GetHashCode() ^
                this._contents.GetHashCode() ^
                this._index.GetHashCode() ^
                this._indexField.GetHashCode() ^
                this._figureContents.GetHashCode() ^
                this._altTextFigure.GetHashCode() ^
                this._figureDir.GetHashCode() ^
                this._reduceFigure.GetHashCode() ^
                this._reduceFigureSize.GetHashCode() ^
                this._extMaterial.GetHashCode() ^
                this._caption.GetHashCode() ^
                this._crackNote.GetHashCode() ^
                this._footNoteCommand.GetHashCode() ^
                this._impFootNoteAnother.GetHashCode() ^
                (this._footNoteB2Doc ?? "").GetHashCode() ^
                this._figure.GetHashCode() ^
                this._comment.GetHashCode() ^
                this._math.GetHashCode() ^
                this._wordMath.GetHashCode() ^
                this._mathKind.GetHashCode() ^
                this._convertMathChar.GetHashCode() ^
                this._letterformK.GetHashCode() ^
                this._letterformP.GetHashCode() ^
                this._letterformX.GetHashCode() ^
                this._letterformY.GetHashCode() ^
                this._letterformSigma.GetHashCode() ^
                this._letterformIntegral.GetHashCode();
        }

        /// <summary>
        /// 文字列表記を返す
        /// </summary>
        /// <returns>文字列に変換された現在のオブジェクト</returns>
        public override string ToString()
        {
            // Builds one "Name : value" line per setting with CRLF endings. String fields are
            // appended as they are, so a null FootNoteB2Doc prints as nothing after the colon.
            string _ret = "[FunctionSetting]\r\n";

            _ret += "FontColor : " + this._fontColor.ToString() + "\r\n";
            _ret += "Ruby : " + this._ruby.ToString() + "\r\n";
            _ret += "UnderLine : " + this._underLine.ToString() + "\r\n";
            _ret += "DenialLine : " + this._denialLine.ToString() + "\r\n";
            _ret += "Sup : " + this._sup.ToString() + "\r\n";
            _ret += "Sub : " + this._sub.ToString() + "\r\n";
            _ret += "CharInterval : " + this._charInterval.ToString() + "\r\n";
            _ret += "CharWidth : " + this._charWidth.ToString() + "\r\n";
            _ret += "TextAlign : " + this._textAlign.ToString() + "\r\n";
            _ret += "Margin : " + this._margin.ToString() + "\r\n";
            _ret += "CharIndent : " + this._charIndent.ToString() + "\r\n";
            _ret += "LineHeight : " + this._lineHeight.ToString() + "\r\n";
            _ret += "Contents : " + this._contents.ToString() + "\r\n";
            _ret += "Index : " + this._index.ToString() + "\r\n";
            _ret += "IndexField : " + this._indexField.ToString() + "\r\n";
            _ret += "FigureContents : " + this._figureContents.ToString() + "\r\n";
            _ret += "Caption : " + this._caption.ToString() + "\r\n";
            _ret += "CrackNote : " + this._crackNote.ToString() + "\r\n";
            _ret += "FootNoteCommand : " + this._footNoteCommand.ToString() + "\r\n";
            _ret += "ImpFootNoteAnother : " + this._impFootNoteAnother.ToString() + "\r\n";
            _ret += "FootNoteB2Doc : " + this._footNoteB2Doc + "\r\n";
            _ret += "Figure : " + this._figure.ToString() + "\r\n";
            _ret += "AltTextFigure : " + this._altTextFigure.ToString() + "\r\n";
            // The figure folder is printed under the label ImageDir.
            _ret += "ImageDir : " + this._figureDir + "\r\n";
            _ret += "ReduceFigure : " + this._reduceFigure.ToString() + "\r\n";
            _ret += "ReduceFigureSize : " + this._reduceFigureSize.ToString() + "\r\n";
            _ret += "ExtMaterial : " + this._extMaterial.ToString() + "\r\n";
            _ret += "Comment : " + this._comment.ToString() + "\r\n";
            _ret += "Math : " + this._math.ToString() + "\r\n";
            _ret += "WordMath : " + this._wordMath.ToString() + "\r\n";
            // The math kind is written twice. The line labelled Math uses its ToString, and the
            // MathKind line passes it through the TypeDescriptor converter for its type.
            _ret += "Math : " + this._mathKind.ToString() + "\r\n";
            _ret += "MathKind : " + TypeDescriptor.GetConverter(this._mathKind).ConvertToString(this._mathKind) + "\r\n";
            _ret += "ConvertMathChar : " + this._convertMathChar.ToString() + "\r\n";
            _ret += "LetterformK : " + this._letterformK.ToString() + "\r\n";
            _ret += "LetterformP : " + this._letterformP.ToString() + "\r\n";
            _ret += "LetterformX : " + this._letterformX.ToString() + "\r\n";
            _ret += "LetterformY : " + this._letterformY.ToString() + "\r\n";
            _ret += "LetterformSigma : " + this._letterformSigma.ToString() + "\r\n";
            _ret += "LetterformIntegral : " + this._letterformIntegral.ToString() + "\r\n";

            return _ret;
        }

        #endregion

        #region パブリックプロパティの定義

        /// <summary>
        /// 文字色指定オプションの取得/設置
        /// </summary>
        public bool FontColor
        {
            // Each property getter and setter reads or assigns its field directly, with no
            // validation or change notification, so every value, null strings included, is stored
            // as given.
            get { return this._fontColor; }
            set { this._fontColor = value; }
        }

        /// <summary>
        /// ルビオプションの取得/設置
        /// </summary>
        public bool Ruby
        {
            // A new instance holds false for this switch and Init sets it true; most switches
            // follow this same pattern.
            get { return this._ruby; }
            set { this._ruby = value; }
        }

        /// <summary>
        /// 下線オプションの取得/設置
        /// </summary>
        public bool UnderLine
        {
            get { return this._underLine; }
            set { this._underLine = value; }
        }

        /// <summary>
        /// 取消線オプションの取得/設置
        /// </summary>
        public bool DenialLine
        {
            get { return this._denialLine; }
            set { this._denialLine = value; }
        }

        /// <summary>
        /// 上付き文字オプションの取得/設置
        /// </summary>
        public bool Sup
        {
            get { return this._sup; }
            set { this._sup = value; }
        }

        /// <summary>
        /// 下付き文字オプションの取得/設置
        /// </summary>
        public bool Sub
        {
            get { return this._sub; }
            set { this._sub = value; }
        }

        /// <summary>
        /// 文字間隔オプションの取得/設置
        /// </summary>
        public bool CharInterval
        {
            // CharInterval and CharWidth are the only switches whose field initializers are true.
            // Every other switch starts false until Init or a setter changes it.
            get { return this._charInterval; }
            set { this._charInterval = value; }
        }

        /// <summary>
        /// 文字幅オプションの取得/設置
        /// </summary>
        public bool CharWidth
        {
            // Like CharInterval, this is true both on a new instance and after Init.
            get { return this._charWidth; }
            set { this._charWidth = value; }
        }

        /// <summary>
        /// 配置オプションの取得/設置
        /// </summary>
        public bool TextAlign
        {
            get { return this._textAlign; }
            set { this._textAlign = value; }
        }

        /// <summary>
        /// 字下げオプションの取得/設置
        /// </summary>
        public bool Margin
        {
            get { return this._margin; }
            set { this._margin = value; }
        }

        /// <summary>
        /// インデントオプションの取得/設置
        /// </summary>
        public bool CharIndent
        {
            get { return this._charIndent; }
            set { this._charIndent = value; }
        }

        /// <summary>
        /// 行送りオプションの取得/設置
        /// </summary>
        public bool LineHeight
        {
            get { return this._lineHeight; }
            set { this._lineHeight = value; }
        }

        /// <summary>
        /// 目次生成オプションの取得/設置
        /// </summary>
        public bool Contents
        {
            // The table-of-contents switch is false on a new instance and true after Init.
            get { return this._contents; }
            set { this._contents = value; }
        }

        /// <summary>
        /// 索引生成オプションの取得/設置
        /// </summary>
        public bool Index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        /// 索引挿入オプションの取得/設置
        /// </summary>
        public bool IndexField
        {
            // IndexField is false both on a new instance and after Init; it is kept separate from
            // Index, which Init turns on.
            get { return this._indexField; }
            set { this._indexField = value; }
        }

        /// <summary>
        /// 図表生成オプションの取得/設置
        /// </summary>
        public bool FigureContents
        {
            get { return this._figureContents; }
            set { this._figureContents = value; }
        }

        /// <summary>
        /// キャプション生成オプションの取得/設置
        /// </summary>
        public bool Caption
        {
            // This is false on a new instance and true after Init, as with CrackNote below.
            get { return this._caption; }
            set { this._caption = value; }
        }

        /// <summary>
        /// クラックノート生成オプションの取得/設置
        /// </summary>
        public bool CrackNote
        {
            get { return this._crackNote; }
            set { this._crackNote = value; }
        }

        /// <summary>
        /// 脚注生成オプションの取得/設置
        /// </summary>
        public bool FootNoteCommand
        {
            get
            {
                // FootNoteCommand stays false after Init, unlike CrackNote, which Init turns on.
                return this._footNoteCommand;
            }
            set
            {
                this._footNoteCommand = value;
            }
        }

        /// <summary>
        /// 脚注取込みオプションの取得/設置
        /// </summary>
        public bool ImpFootNoteAnother
        {
            get
            {
                return this._impFootNoteAnother;
            }
            set
            {
                this._impFootNoteAnother = value;
            }
        }


        /// <summary>
        /// 脚注非対応クラックノート変換先B2ドキュメント種類の取得・設定
        /// </summary>
        public string FootNoteB2Doc
        {
            get
            {
                // This returns null on a new instance, "" after Init, or whatever text the setter
                // stored; nothing here checks the text.
                return this._footNoteB2Doc;
            }
            set
            {
                this._footNoteB2Doc = value;
            }
        }

        /// <summary>
        /// 図版オプションの取得/設置
        /// </summary>
        public bool Figure
        {
            // This is false on a new instance and true after Init.
            get { return this._figure; }
            set { this._figure = value; }
        }

        /// <summary>
        /// 図版フォルダの取得/設置
        /// </summary>
        public string FigureDir
        {
            // This starts as "" both at construction and after Init. It is compared and hashed as
            // plain text.
            get { return this._figureDir; }
            set { this._figureDir = value; }
        }

        /// <summary>
        /// 図版代替テキスト変換オプションの取得/設置
        /// </summary>
        public bool AltTextFigure
        {
            // AltTextFigure stays false after Init, though Figure is turned on there.
            get { return this._altTextFigure; }
            set { this._altTextFigure = value; }
        }

        /// <summary>
        /// 縮小図版生成オプションの取得/設置
        /// </summary>
        public bool ReduceFigure
        {
            get { return this._reduceFigure; }
            set { this._reduceFigure = value; }
        }

        /// <summary>
        /// 縮小図版サイズの取得/設置
        /// </summary>
        public string ReduceFigureSize
        {
            // This is free text with its unit, "590 pt" both at construction and after Init.
            // Nothing in this class parses or checks it.
            get { return this._reduceFigureSize; }
            set { this._reduceFigureSize = value; }
        }

        /// <summary>
        /// 拡張図表素材生成オプションの取得/設置
        /// </summary>
        public bool ExtMaterial
        {
            get { return this._extMaterial; }
            set { this._extMaterial = value; }
        }

        /// <summary>
        /// 注釈挿入オプションの取得/設置
        /// </summary>
        public bool Comment
        {
            // Comment stays false after Init.
            get { return this._comment; }
            set { this._comment = value; }
        }

        /// <summary>
        /// 数式変換オプションの取得/設置
        /// </summary>
        public bool Math
        {
            // The math switch is false on a new instance and true after Init. MathKind,
            // ConvertMathChar and the letterform choices are stored and compared independently of
            // it.
            get { return this._math; }
            set { this._math = value; }
        }

        /// <summary>
        /// WordMath形式直接貼付オプションの取得・設定
        /// </summary>
        public bool WordMath
        {
            get
            {
                // WordMath is false both on a new instance and after Init.
                return this._wordMath;
            }
            set
            {
                this._wordMath = value;
            }
        }

        /// <summary>
        /// 数式変換方式の取得/設置
        /// </summary>
        public B2MathKind MathKind
        {
            // This is Type1 on a new instance and OpenTypeLight after Init.
            get { return this._mathKind; }
            set { this._mathKind = value; }
        }

        /// <summary>
        /// 数式の文字変換オプションの取得/設置
        /// </summary>
        public bool ConvertMathChar
        {
            // This is false both on a new instance and after Init.
            get { return this._convertMathChar; }
            set { this._convertMathChar = value; }
        }

        /// <summary>
        /// 数式の斜体Kのロゴ体の取得・設定
        /// </summary>
        public B2MathAlphabetType LetterformK
        {
            get
            {
                // This holds the default value of B2MathAlphabetType on a new instance and Latin
                // after Init. The same holds for P, X and Y below.
                return this._letterformK;
            }
            set
            {
                this._letterformK = value;
            }
        }

        /// <summary>
        /// 数式の斜体Pのロゴ体の取得・設定
        /// </summary>
        public B2MathAlphabetType LetterformP
        {
            get
            {
                return this._letterformP;
            }
            set
            {
                this._letterformP = value;
            }
        }

        /// <summary>
        /// 数式の斜体Xのロゴ体の取得・設定
        /// </summary>
        public B2MathAlphabetType LetterformX
        {
            get
            {
                return this._letterformX;
            }
            set
            {
                this._letterformX = value;
            }
        }

        /// <summary>
        /// 数式の斜体Yのロゴ体の取得・設定
        /// </summary>
        public B2MathAlphabetType LetterformY
        {
            get
            {
                return this._letterformY;
            }
            set
            {
                this._letterformY = value;
            }
        }

        /// <summary>
        /// 数式の∑(総和)記号の文字形の取得・設定
        /// </summary>
        public B2MathSigmaType LetterformSigma
        {
            get
            {
                // This holds the default value of B2MathSigmaType on a new instance and Normal
                // after Init.
                return this._letterformSigma;
            }
            set
            {
                this._letterformSigma = value;
            }
        }

        /// <summary>
        /// 数式の積分記号の文字形の取得・設定
        /// </summary>
        public B2MathIntegralType LetterformIntegral
        {
            get
            {
                // This is Bold both on a new instance and after Init.
                return this._letterformIntegral;
            }
            set
            {
                this._letterformIntegral = value;
            }
        }
        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// 現在のインスタンスの複製を行います
        /// </summary>
        /// <returns>浅いコピー(値のクローン)</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field's value or reference, and strings are immutable.
            // Setting a property on the copy therefore never changes the source, and the copy
            // compares equal to the source until one of them is changed.
            return this.MemberwiseClone();
        }

        #endregion

    }
}
