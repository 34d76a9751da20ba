/*
 * Holds one color definition as mutable properties: a name, a definition-type code, RGB and CMYK
 * components as shorts, a spot flag and a spot name. Each property reads and writes only its own
 * backing field, with no checks or side effects, and ToString turns the current field values into
 * a labelled multi-line text block for display. No call order is required; fields never set read
 * as null, zero or false.
 */
using Microsoft.VisualBasic;

using System.Text;

namespace OleAutoB2
{
    /// <summary>
    /// Nothing ties the RGB and CMYK groups together: setting one group leaves the other as it was,
    /// so both may hold unrelated values at once.
    /// </summary>
    public class B2Color
    {

        // カラー名
        private string _ColorName;

        // カラー定義型
        private short _ColorType;

        // Rgbレッド
        private short _RGB_r;

        // Rgbグリーン
        private short _RGB_g;

        // Rgbブルー
        private short _RGB_b;

        // シアン
        private short _CMYK_c;

        // マゼンタ
        private short _CMYK_m;

        // イエロー
        private short _CMYK_y;

        // ブラック
        private short _CMYK_k;

        // 特色扱い別版
        private bool _IsSpot;

        // 特色名
        private string _SpotName;

        // カラー名
        public string ColorName
        {
            get
            {
                return this._ColorName;
            }
            set
            {
                this._ColorName = value;
            }
        }

        // カラー定義型
        public short ColorType
        {
            get
            {
                return this._ColorType;
            }
            // Stores the code as given; no list of valid types is checked, so ToString prints
            // whatever short was set, e.g. 2 prints as "2".
            set
            {
                this._ColorType = value;
            }
        }

        // Rgbレッド
        public short RGB_r
        {
            get
            {
                return this._RGB_r;
            }
            // Any short is kept, negative or above 255, since nothing clamps it; the same holds
            // for the other RGB and CMYK setters.
            set
            {
                this._RGB_r = value;
            }
        }

        // Rgbグリーン
        public short RGB_g
        {
            get
            {
                return this._RGB_g;
            }
            set
            {
                this._RGB_g = value;
            }
        }

        // Rgbブルー
        public short RGB_b
        {
            get
            {
                return this._RGB_b;
            }
            set
            {
                this._RGB_b = value;
            }
        }

        // シアン
        public short CMYK_c
        {
            get
            {
                return this._CMYK_c;
            }
            set
            {
                this._CMYK_c = value;
            }
        }

        // マゼンタ
        public short CMYK_m
        {
            get
            {
                return this._CMYK_m;
            }
            set
            {
                this._CMYK_m = value;
            }
        }

        // イエロー
        public short CMYK_y
        {
            get
            {
                return this._CMYK_y;
            }
            set
            {
                this._CMYK_y = value;
            }
        }

        // ブラック
        public short CMYK_k
        {
            get
            {
                return this._CMYK_k;
            }
            set
            {
                this._CMYK_k = value;
            }
        }

        // 特色扱い別版
        public bool IsSpot
        {
            get
            {
                return this._IsSpot;
            }
            // Setting this leaves SpotName untouched; the flag and the name are stored
            // independently.
            set
            {
                this._IsSpot = value;
            }
        }

        // 特色名
        public string SpotName
        {
            get
            {
                return this._SpotName;
            }
            set
            {
                this._SpotName = value;
            }
        }

        // ToString
        public override string ToString()
        {
            // Emits one line per field in declaration order, each ended by the newline AppendLine
            // adds, so the result ends with a newline.
            StringBuilder sb = new StringBuilder();

            // Concatenating a null string gives just the label, "カラー名 : " with nothing after it,
            // rather than an exception.
            sb.AppendLine("カラー名 : " + this._ColorName);
            sb.AppendLine("カラー定義モデル : " + this._ColorType.ToString());
            sb.AppendLine("R（レッド） : " + this._RGB_r.ToString());
            sb.AppendLine("G（グリーン） : " + this._RGB_g.ToString());
            sb.AppendLine("B（ブルー） : " + this._RGB_b.ToString());
            sb.AppendLine("C（シアン） : " + this._CMYK_c.ToString());
            sb.AppendLine("M（マゼンタ） : " + this._CMYK_m.ToString());
            sb.AppendLine("Y（イエロー） : " + this._CMYK_y.ToString());
            sb.AppendLine("K（ブラック） : " + this._CMYK_k.ToString());
            // bool.ToString gives "True" or "False", not 0 or 1.
            sb.AppendLine("特色扱い別版 : " + this._IsSpot.ToString());
            sb.AppendLine("特色名 : " + this._SpotName);

            return sb.ToString();
        }

    }

}
