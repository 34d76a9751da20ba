using System;

namespace CaldaRa.Utils {
    /// <summary>
    /// 数値型の計算を行うクラス
    /// </summary>
    public sealed class NumericUtil {
        /// <summary>
        /// インスタンス化を防ぐためにコンストラクタをプライベート定義
        /// </summary>
        private NumericUtil() { }

        /// <summary>
        /// 引数に指定した値を小数点以下を切り上げて指定した桁のdouble値に変換します。
        /// </summary>
        /// <param name="dValue">変換する値。</param>
        /// <param name="iDigits">戻り値の有効桁数の精度。</param>
        /// <returns>dValue に等しいdouble値。ただし、演算が切り上げ方向である。</returns>
        /// <remark>切り上げとは整数に直した時に大きい値に座標を移動すること。</remark>
        public static Double ToRoundUp(Double dValue, Int32 iDigits) {
            // Values are scaled by 10^iDigits before rounding, for example 1.234 with 2 digits
            // becomes ceil(123.4)/100 = 1.24; doubles can add small binary errors.
            Double dExponent = Math.Pow(10, iDigits);

            if (dValue > 0) {
                return Math.Ceiling(dValue * dExponent) / dExponent;
            } else {
                return Math.Floor(dValue * dExponent) / dExponent;
            }
        }

        /// <summary>
        /// 引数に指定した値を小数点以下を切り捨てて指定した桁のdouble値に変換します。
        /// </summary>
        /// <param name="dValue">変換する値。</param>
        /// <param name="iDigits">戻り値の有効桁数の精度。</param>
        /// <returns>dValue に等しいdouble値。ただし、演算が切り捨て方向である。</returns>
        /// <remark>切り捨てとは整数に直した時に小さい値に座標を移動すること。</remark>
        public static Double ToRoundDown(Double dValue, Int32 iDigits) {
            Double dExponent = Math.Pow(10, iDigits);

            if (dValue > 0) {
                return Math.Floor(dValue * dExponent) / dExponent;
            } else {
                return Math.Ceiling(dValue * dExponent) / dExponent;
            }
        }

        /// <summary>
        /// 引数に指定した値を小数点以下を四捨五入して指定した桁のdouble値に変換します。
        /// </summary>
        /// <param name="dValue">変換する値。</param>
        /// <param name="iDigits">戻り値の有効桁数の精度。</param>
        /// <returns>dValue に等しいdouble値。ただし、演算が四捨五入方向である。</returns>
        /// <remark>四捨五入とは整数に直した時に半分以上は切り上げ未満は切捨てにすること。</remark>
        public static Double ToHalfAdjust(Double dValue, Int32 iDigits) {
            Double dExponent = Math.Pow(10, iDigits);

            if (dValue > 0) {
                // Halves round away from zero: 1.235 with 2 digits aims at 1.24 and -1.235 at
                // -1.24, but the binary form of the input can shift the result.
                return Math.Floor(dValue * dExponent + 0.5) / dExponent;
            } else {
                return Math.Ceiling(dValue * dExponent - 0.5) / dExponent;
            }
        }

        /// <summary>
        /// iDigits 単位で切り上げる
        /// </summary>
        /// <param name="dValue">変換する値。</param>
        /// <param name="iDigits">切り上げの単位。</param>
        /// <returns >iDigits の倍数に切り上げたdouble値。</returns>
        /// <remark>切り上げとは整数に直した時に大きい値に座標を移動すること。</remark>
        public static Double BaseCeiling(Double dValue, Double iDigits) {
            // Rounds up to a multiple of the step: 7 with step 5 gives 10; a step of 0 gives NaN
            // or infinity.
            return (Math.Ceiling(dValue / iDigits) * iDigits);
        }

        /// <summary>
        /// iDigits 単位で切り上げた値から iDigits を引く
        /// </summary>
        /// <param name="dValue">変換する値。</param>
        /// <param name="iDigits">計算の単位。</param>
        /// <returns >iDigits の倍数のdouble値。</returns>
        public static Double RoundDownCeiling(Double dValue, Double iDigits) {
            // Equal to BaseCeiling minus one step: 7 with step 5 gives 5, and 10 gives 5.
            return (Math.Ceiling((dValue - iDigits) / iDigits) * iDigits);
        }

    }
}
