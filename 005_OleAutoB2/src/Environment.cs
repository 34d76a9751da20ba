/*
 * Holds environment settings as plain properties: three unit codes as shorts and six on/off flags.
 * Each property reads or writes only its own field with no checks, so a new instance reports zero
 * for every unit and false for every flag until set.
 */
using Microsoft.VisualBasic;

namespace OleAutoB2
{

    /// <summary>
    /// Inside namespace OleAutoB2 this name hides System.Environment, so code in the namespace that
    /// needs members such as NewLine must write System.Environment in full.
    /// </summary>
    public class Environment
    {

        // 行単位
        private short _LineUnit;

        // 文字単位
        private short _MojiUnit;

        // 段単位
        private short _DanUnit;

        // ポイント基本単位[0=H, 1=DTP]
        private bool _PointType;

        // 画像品位[0=LOW, 1=HIGH]
        private bool _ImageLevel;

        // 画像プレビュー[0=Off, 1=On]
        private bool _ImagePreview;

        private bool _ImportNumber;

        private bool _ImportParen;

        private bool _ImportKatakana;

        // 行単位
        public short LineUnit
        {
            get
            {
                return this._LineUnit;
            }
            // Any short is accepted, zero and negative included; no list of units is checked.
            set
            {
                this._LineUnit = value;
            }
        }

        // 文字単位
        public short MojiUnit
        {
            get
            {
                return this._MojiUnit;
            }
            set
            {
                this._MojiUnit = value;
            }
        }

        // 段単位
        public short DanUnit
        {
            get
            {
                return this._DanUnit;
            }
            set
            {
                this._DanUnit = value;
            }
        }

        // ポイント基本単位[0=H, 1=DTP]
        public bool PointType
        {
            // false stands for the label's 0 (H) and true for 1 (DTP).
            get
            {
                return this._PointType;
            }
            set
            {
                this._PointType = value;
            }
        }

        // 画像品位[0=LOW, 1=HIGH]
        public bool ImageLevel
        {
            get
            {
                return this._ImageLevel;
            }
            set
            {
                this._ImageLevel = value;
            }
        }

        // 画像プレビュー[0=Off, 1=On]
        public bool ImagePreview
        {
            get
            {
                return this._ImagePreview;
            }
            set
            {
                this._ImagePreview = value;
            }
        }

        /// <summary>
        /// ImportNumber, ImportParen and ImportKatakana have no label; each is a bare flag that
        /// starts false and holds whatever was last set.
        /// </summary>
        public bool ImportNumber
        {
            get
            {
                return this._ImportNumber;
            }
            set
            {
                this._ImportNumber = value;
            }
        }

        public bool ImportParen
        {
            get
            {
                return this._ImportParen;
            }
            set
            {
                this._ImportParen = value;
            }
        }

        public bool ImportKatakana
        {
            get
            {
                return this._ImportKatakana;
            }
            set
            {
                this._ImportKatakana = value;
            }
        }

    }

}
