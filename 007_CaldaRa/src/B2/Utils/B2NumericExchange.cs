/*
 * Converts size strings such as "10mm" or "12.5 pt" to integer STAR units, 10000 per millimetre,
 * and back. Parsing trims trailing non-numeric characters, rounds the number to three decimals,
 * scales it through UnitsMM, and rounds by the chosen mode. GetTextSTAR chains the steps: it
 * parses, formats back to text, parses again, and returns the normalized text only when the value
 * differs from the caller's and survives the round trip.
 */
using System;
using System.Collections.Generic;

using System.Globalization;

namespace CaldaRa.B2.Utils {
	/// <summary>
	/// サイズ指定の文字列と数値の変換をユーティリティ化
	/// </summary>
	public sealed class B2NumericExchange {
	
		/// <summary>
		/// These are the nRound values for GetTextSTAR and RoundToStar; any value other than 0 or 1
		/// rounds half away from zero.
		/// </summary>
		private const int ROUND_DOWN = 0;	   //切捨て
		private const int ROUND_UP	= 1;	   //切上げ
		private const int ROUND_OFF	= 2;	   //四捨五入

		/// <summary>
		/// Indexed by the unit number from GetUnit (0 Q, 1 pt, 2 mm, 3 in) and kept in the same
		/// order as unitStr; points use JIS_POINT_MM, not DTP_POINT_MM.
		/// </summary>
		private static double[] UnitsMM = { Q_MM,		//Q
											JIS_POINT_MM,		//Pt
											1,			//Mm
											INCH_MM		//Inch
										  };

		private static string[] unitStr = { " Q",
											" pt",
											" mm",
											" in"
										  };

		private const double DTP_POINT_MM = 0.35277777777777775;	//DTP Pointの1mmの値			
		private const double  JIS_POINT_MM = 0.3514;				//JISのPointの1mmの値			
		private const double  Q_MM		= 0.25;						//Qの1mmの値			
		private const double  INCH_MM	= 25.4;						//InchのInmの値			
  
		/// <summary>
		/// STAR units per millimetre; INCH_STAR and Q_STAR equal 25.4 mm and 0.25 mm times this
		/// value.
		/// </summary>
		private const int MM_STAR = 10000;
		private const int INCH_STAR = 254000;
		private const int Q_STAR = 2500;


		private  B2NumericExchange() {
		}

		//数値文字列から単位を取得する	※違う単位が含まれている可能性もあるので注意
		//対象文字は（小文字）[pt	mm	in	Q]
		private static int GetUnit(string sizeTxt) {
			int unit = -1;

			// The search starts at index 1, so a unit at the very first character is not found.
			// An empty string has no unit. Q is tested first, so any 'q'
			// wins over a later unit.
			if (sizeTxt.Length == 0) {
				return unit;
			}
			if (sizeTxt.ToLower().IndexOf("q", 1) != -1) { 
				unit = 0; 
			} else if (sizeTxt.ToLower().IndexOf("pt", 1) != -1) { 
				unit = 1; 
			} else if (sizeTxt.ToLower().IndexOf("mm", 1) != -1) {
				unit = 2; 
			} else if (sizeTxt.ToLower().IndexOf("in", 1) != -1) { 
				unit = 3; 
			}

			return unit;
		}

		//数値文字列をSTAR単位の数値に変換をし、文字列付きに再変換する
		//制限：テキストに数値以外が左側に存在しないようにしてください
		//単位が何も指定されていない場合はpt指定とする
		public static string GetTextSTAR(string sizeTxt, ref long svalue, int	nRound) {
			string ret = "";

			long value = 0;
			long newValue = 0;

			int unit = GetUnit(sizeTxt);
			if (unit == -1) { unit = 1; }  //Pt指定にしておく

			//渡されたものを一回Star値に変換
			if (!StrToSTAR(sizeTxt, ref value, unit, nRound)) {
				// A parse failure returns an empty string and leaves svalue unchanged.
				return ""; 
			}

			//比較後
			if (value != svalue) {
				//新規の文字列の作成と変換
				STARToStr(ref sizeTxt, ref value, unit);
				// Example: "10mm" with svalue 0 parses to 100000 STAR, is rewritten as "10 mm",
				// and parses back to 100000. svalue then becomes 100000 and "10 mm" is returned.
				StrToSTAR(sizeTxt, ref newValue, unit, nRound);

				if (value == newValue) {//丸め処理をした後で等しいなら
					svalue = value;
					return  sizeTxt;
				}   
			}    
			// Also reached when the parsed value already equals svalue, so a second call with
			// "10mm" and svalue 100000 returns an empty string.
			return ret;
		}  

		//---------------------------------------------------------
		//小数点以下を何桁目まで残すかを指定して
		//小数点以下を切り捨てまたは四捨五入する関数
		//引数:	数値 値,小数点以下を残す桁数,切り捨てならtrue 四捨五入ならfalse
		//戻値:	丸めた値
		private static double CalcDecimal(double val, int place, bool drop) {

			// Places outside 0 to 3 return 0, not the value.
			if(place < 0 || place > 3) {
				return 0;
			}

			double f;
			if(drop == true) {
                f = 0;
			} else {
				if(val > 0) {
					f = 0.5;
				} else {
					f = -0.5;
				}
			}
			double p = Math.Pow(10, place);

			// Example: 1.23456 with place 3 and drop false gives (long)(1234.56 + 0.5) = 1235,
			// divided by 1000, which is 1.235; the cast truncates toward zero, which is why
			// negative values add -0.5.
			return((long)(val * p + f)) / p;
		}
		private static double CalcDecimal(double val, int place) {
			return CalcDecimal(val, place, false);
		}
 
		//小数点以下の値を3桁まで残して四捨五入する
		private static double CalcDecimal(double val) {
			return CalcDecimal(val, 3, false);
		}

		//数値をSTAR単位の数値に（近似値に）「丸めて」返す
		private static long RoundToStar(double val, int nRound) {

			if (nRound == ROUND_DOWN) {
				// Truncates toward zero: 2.7 becomes 2 and -2.7 becomes -2.
				return (long)val; 
			}

			long roundsize = (long)val;
			if (val - roundsize != 0) {

				// A value with a fraction moves away from zero: 2.3 becomes 3 and -2.3 becomes -3.
				if (nRound == ROUND_UP) {
						if (roundsize > 0) {
							++roundsize;
						} else {
							--roundsize;
						}
				} else {
						if (roundsize > 0) {
							roundsize = (long)(val + 0.5);
						} else {
							roundsize = (long)(val - 0.5);
						}
				}
			}
		
			return roundsize;
		}

		//文字列から数値を取り出しSTAR単位で返す
		private static bool StrToSTAR(string numstr, ref long star, int defUnit, int nRound) {

			if (numstr.Length == 0) return false;  //数値がない場合は失敗で返る
  
			string fwStr = numstr;  //変換するStr
			int i;

			//数値のみにする
			for (i = fwStr.Length - 1; i >= 0; i--) {
				// Drops characters from the end until a digit or '.' is last, so "12.5 mm" becomes
				// "12.5". Text with no digit ends up empty, and the parse below fails and returns
				// false.
				if (('0' <= fwStr[i] && fwStr[i] <= '9') || fwStr[i] == '.') { break; }
				fwStr = fwStr.Substring(0, i);
			}

			double value = 0.0;

			try {
				value = double.Parse(fwStr, NumberStyles.Any);
			} catch(Exception) {//例外が発生したら
				return false;//変換失敗
			}

			// Example: "10" in mm gives 10 × 1 × 10000 = 100000 before rounding.
			int unit = defUnit;		//初期単位設定

			//単位に合わせた値に変換する
			value = CalcDecimal(value) * UnitsMM[unit] * MM_STAR;

			//丸め処理
			star = RoundToStar(value, nRound);

			return true;
		}

		//単位ありの文字列で返す。
		//数値：decimalNumは少数点以下の桁数を指定する
		//decimalNumの設定が3以下の場合は、場合によっては同じ値にならない場合があるので注意
		//できればデフォルトの3桁で返すこと
		public static void STARToStr(ref string numstr, ref long star, int unit, int decimalNum) {
			string format = "F";
			format += decimalNum.ToString();
			// Divides back by the unit factor and MM_STAR and formats with decimalNum fixed
			// decimals: 100000 in mm with 3 decimals gives "10.000", which is trimmed to "10" and
			// suffixed with " mm".
			numstr = string.Format("{0:" + format + "}", ((double)star / UnitsMM[unit] / MM_STAR));
			//小数点列の後のゼロを切る
			numstr = CutEndZero(numstr);
			//単位を入れる	
			numstr += unitStr[unit];
		}
		//再変換用
		public static void STARToStr(ref string numstr, ref long star, int unit) {
			STARToStr(ref numstr, ref star, unit, 3);
		}

		// -----------------------------------------
		//小数点以下の末尾の0と、末尾に残った小数点を削除
		// -----------------------------------------
		private static string CutEndZero(string numstr) {

			//小数点の含まれていない文字列なら返す
			if (numstr.IndexOf(".") < 0) {
				return numstr;
			}
			
			int i;
			// Example: "10.500" becomes "10.5" and "10.000" becomes "10"; strings without a '.',
			// such as "100", keep their zeros.
			for (i = numstr.Length - 1; i >= 0; i--) {
				if (numstr[i] == '0') {
					numstr = numstr.Remove(i); 
				} else if (numstr[i] == '.') {
					numstr = numstr.Remove(i);
					break;
				} else {
					break;
				}
			}

			return numstr;
		}
    }
}
