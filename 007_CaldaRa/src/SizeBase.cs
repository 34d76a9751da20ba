/*
 * Holds the numeric state shared by sizes: value, unit, star, decimal digits and rounding, all
 * with plain property access. LenSize parses and converts into these fields, and RefSize snapshots
 * them.
 */
using CaldaRa.Configuration;
using System.ComponentModel;
using CaldaRa.B2.Utils;

namespace CaldaRa
{
	/// <summary>
	/// SizeBase の概要の説明です。
	/// </summary>
	public class SizeBase
		{
		//===============================
		// メンバ変数
		protected double _size;							//サイズ [値,単位]
		/// <summary>
		/// Equality in this class and in LenSize looks at this value only.
		/// </summary>
		protected long _star;							//"*"
		protected SizeUnit _unit = SizeUnit.None;		//サイズ単位
		protected int _decimalNum = 1;					//小数点以下の桁数
		/// <summary>
		/// LenSize passes this to B2NumericExchange.GetTextSTAR, and its ConvertUnit overload sets
		/// it from a RoundMode.
		/// </summary>
		protected int _round = 2;						//小数点以下の桁数
		
		//========================================
		// メンバ変数に値をセットする

		public SizeBase()
			{
			}

		#region プロパティ
		public double Size
			{
			set{_size = value;}
			get{return _size;}
			}

		public SizeUnit Unit
			{
			set{_unit = value;}
			get{return _unit;}
			}

		public long Star
			{
			set{_star = value;}
			get{return _star;}
			}

		public int DecimalNum
			{
			set{_decimalNum = value;}
			get{return _decimalNum;}
			}

		public int Round
			{
			set{_round = value;}
			get{return _round;}
			}
		#endregion

		#region メンバ

		/// <summary>
		/// オブジェクトを比較する
		/// </summary>
		/// <param name="obj">比較するオブジェクト</param>
		/// <returns>true : 等しい false ; 等しくない</returns>
		public override bool Equals(object obj)
			{
			if(obj == null || this.GetType() != obj.GetType())
				{
				return false;
				}
			
			SizeBase other = (SizeBase)obj;
			// Exact runtime type plus equal star, so a LenSize never equals a RefSize holding the
			// same star.
			return (_star == other._star);
			}

		/// <summary>
		/// B2LenSizeオブジェクトのもつ値のハッシュ値を返す
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode()
			{
			return _size.GetHashCode()^_unit.GetHashCode()^_star.GetHashCode();
			}

		/// <summary>
		/// size/unitで設定された内容を文字列化する
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
			{
			// A zero star prints as an empty string, so an unset size renders as nothing.
			if(_star == 0)
				{
				return "";
				}
			return _size.ToString() + TypeDescriptor.GetConverter(_unit).ConvertToString(_unit);
			}
		#endregion
		}
}
