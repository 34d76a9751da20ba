/*
 * Holds a number followed by an optional unit and computes its own text instead of stepping
 * through Items. Up, down and validation all pass normalized text through GetChangedText. That
 * method splits number and unit, rejects non-numbers and values outside Minimum..Maximum, steps by
 * Increment with clamping, and rebuilds the text with AddUnitToNumString. Up and down replace
 * rejected text with DefaultValue plus AddUnit, while validation instead shows the error through
 * the ErrorProvider and cancels. The unit kept is a matching PermitUnit entry, otherwise AddUnit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using CaldaRa.Utils;


namespace B2WordInApp.Forms.Controls
{
	/// <summary>
	/// 単位付きDomainUpDownコントロール
	/// </summary>
	public class DomainUpDownUnit : DomainUpDown
	{
		/// <summary> 必要なデザイナ変数 </summary>
		private Container components = null;
		/// <summary>
		/// Created in InitializeComponent and owned by components, so it is disposed with that
		/// container.
		/// </summary>
		private ErrorProvider errorProvider;

		/// <summary> 許可単位の入った文字列コレクション </summary>
		private List<string> permitUnit = new List<string>();

		/// <summary> 付随させる単位 </summary>
		private string addUnit;

		/// <summary> 単位と数値の間の空白数 </summary>
		private int spaceNum = 1;

		/// <summary> Maximum値 </summary>
		private double maximum = 100;

		/// <summary> Minimum値 </summary>
		private double minimum = 0;

		/// <summary> DefaultValue値 </summary>
		private double defaultValue = 0;

		/// <summary> 数値のインクリメント値 </summary>
		private double increment = 1;

		/// <summary> 入力確定時の判定に単位の大文字小文字を無視するかどうか </summary>
		private bool ignoreCase = false;

		/// <summary> バリデート失敗時のエラーメッセージ </summary>
		private string errorMessage = "数値文字列が正しく入力されていません。";


		/// <summary>
		/// 初期化
		/// </summary>
		public DomainUpDownUnit()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 上ボタンが押された時の処理
		/// </summary>
		public override void UpButton()
		{
			// 全角半角対応
			string tmpText = StringUtil.ToLowerNumberString(this.Text);
			// base.UpButton is not called, so Items plays no part and the text is recomputed.
			// Example: with minimum 0, maximum 100 and increment 1, "99.5" is clamped to 100
			// before rounding, while "150" is above the maximum and falls back to DefaultValue.
			string newText = GetChangedText(tmpText, 0);
			if (newText != null)
			{
				this.Text = newText;
			}
			else
			{
				// DefaultValue is used as it is, without a range check, and always gets AddUnit
				// rather than the typed unit.
				this.Text = AddUnitToNumString(defaultValue.ToString());
			}
		}

		/// <summary>
		/// 下ボタンが押された時の処理
		/// </summary>
		public override void DownButton()
		{
			// 全角半角対応
			string tmpText = StringUtil.ToLowerNumberString(this.Text);
			string newText = GetChangedText(tmpText, 1);
			if (newText != null)
			{
				this.Text = newText;
			}
			else
			{
				this.Text = AddUnitToNumString(defaultValue.ToString());
			}
		}

		/// <summary>
		/// modeによってボタンか入力確定によってテキストを計算し返す。
		/// </summary>
		/// <param name="numString">計算前文字列</param>
		/// <param name="mode">0:Up,1:Down,2:入力確定</param>
		/// <returns></returns>
		private string GetChangedText(string numString, int mode)
		{
			if (string.IsNullOrEmpty(numString))
			{
				return null;    // 文字列未入力
			}
			string newText;
			string[] parts = StringUtil.DivideNumberString(numString);
			// A null or empty result is treated as unusable input. Part 0 is parsed as the number
			// and part 1, when present, is the unit.
			if (parts == null || parts.Length < 1)
			{
				return null;    // 文字列数値混合入力
			}

			// 数値文字列を解析
			double inputNum;
			bool isNumber = double.TryParse(parts[0], out inputNum);
			if (!isNumber)
			{
				return null;    // 数字列でない
			}
			// Out-of-range input is rejected rather than clamped; only the stepped result is
			// clamped below.
			if (inputNum < minimum ||
				inputNum > maximum)
			{
				return null;    // Min,Max値を超えてる
			}

			// ボタン(<>,入力確定)によって加減する
			// 一応丸め切り捨て計算
			if (mode == 0)
			{
				// Clamping keeps the step inside the bounds: with maximum 10 and increment 3, 9
				// goes to 10, not 12.
				if (inputNum + increment <= maximum)
				{
					inputNum += increment;
				}
				else
				{
					inputNum = maximum;
				}
			}
			else if (mode == 1)
			{
				if (inputNum - increment >= minimum)
				{
					inputNum -= increment;
				}
				else
				{
					inputNum = minimum;

				}
			}
			// Mode 2 reaches here unchanged, so validation only normalizes and rounds the typed
			// value.
			inputNum = NumericUtil.ToRoundDown(inputNum, 5);

			// 単位を解析
			string unitString = null;
			if (parts.Length > 1 && parts[1] != null)
			{
				// Example: with PermitUnit {"mm","pt"} and IgnoreCase true, "MM" is kept in its
				// listed spelling "mm". An unlisted unit such as "cm" is dropped and AddUnit is
				// used instead.
				unitString = FindSameUnit(parts[1]);
			}
			if (unitString != null)
			{
				newText = AddUnitToNumString(inputNum.ToString(), unitString);
			}
			else
			{
				newText = AddUnitToNumString(inputNum.ToString());
			}

			return newText;
		}

		/// <summary>
		/// 入力文字列が許可された単位と同じものか判定し、その単位を返す。
		/// </summary>
		/// <param name="inputUnit"></param>
		/// <returns></returns>
		private string FindSameUnit(string inputUnit)
		{
			string ret = null;
			StringComparison comparison = StringComparison.CurrentCulture;

			if (ignoreCase)
			{
				comparison = StringComparison.CurrentCultureIgnoreCase;
			}

			// The first match in list order wins, and the comparison uses the current culture.
			foreach (string u in permitUnit)
			{
				if (u.Equals(inputUnit, comparison))
				{
					ret = u;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// 数値文字列に単位追加
		/// </summary>
		/// <param name="numString">単位を追加したい文字列</param>
		/// <param name="unit">追加したい単位（デフォルトは引数なし）</param>
		private string AddUnitToNumString(string numString, string unit)
		{
			string ret = numString;
			string tmpUnit;

			// 追加単位の判定
			if (string.IsNullOrEmpty(unit))
			{
				tmpUnit = addUnit;
			}
			else
			{
				tmpUnit = unit;
			}
			// With neither an explicit unit nor AddUnit, the number is returned bare, with no
			// space.
			if (string.IsNullOrEmpty(tmpUnit))
			{
				return ret;// 追加単位なし
			}

			// 追加
			for (int i = 0; i < spaceNum; i++)
			{
				ret += " ";
			}
			ret += tmpUnit;

			return ret;
		}

		/// <summary>
		/// オーバーロードAddUnitToNumString
		/// </summary>
		/// <param name="numString"></param>
		/// <returns></returns>
		private string AddUnitToNumString(string numString)
		{
			return AddUnitToNumString(numString, null);
		}

		/// <summary>
		/// テキスト入力変更後に単位付き数値かどうかチェック
		/// </summary>
		public void DomainUpDownUnit_Validating(object sender, CancelEventArgs e)
		{
			// 全角半角対応
			string tmpText = StringUtil.ToLowerNumberString(this.Text);
			string newText = GetChangedText(tmpText, 2);
			if (newText != null)
			{
				this.Text = newText;
				errorProvider.SetError(this, "");//清掃
				// Accepted text is rewritten in normalized form, for example a permitted unit in
				// its listed spelling.
				e.Cancel = false;
			}
			else
			{
				errorProvider.SetError(this, errorMessage);
				// Cancel keeps focus in the control until valid text is entered. This method
				// writes e.Cancel, so it needs a real CancelEventArgs.
				e.Cancel = true;
			}
		}

		/// <summary>
		///プロパティ  PermitUnit取得設定
		/// </summary>
		public List<string> PermitUnit
		{
			get
			{
				return permitUnit;
			}
			set
			{
				// The list is stored by reference, so later changes the caller makes to it affect
				// unit matching.
				permitUnit = value;
			}
		}

		/// <summary>
		///プロパティ  AddUnit取得設定
		/// </summary>
		public string AddUnit
		{
			get
			{
				return addUnit;
			}
			set
			{
				addUnit = value;
			}
		}

		/// <summary>
		///プロパティ SpaceNum取得設定
		/// </summary>
		public int SpaceNum
		{
			get
			{
				return spaceNum;
			}
			set
			{
				spaceNum = value;
			}
		}

		/// <summary>
		///プロパティ Minimum取得設定
		/// </summary>
		public double Minimum
		{
			get
			{
				return minimum;
			}
			set
			{
				// Minimum and Maximum are not checked against each other. If Minimum exceeds
				// Maximum, every value fails the range test.
				minimum = value;
			}
		}

		/// <summary>
		///プロパティ Maximum取得設定
		/// </summary>
		public double Maximum
		{
			get
			{
				return maximum;
			}
			set
			{
				maximum = value;
			}
		}

		/// <summary>
		///プロパティ DefaultValue取得設定
		/// </summary>
		public double DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				defaultValue = value;
			}
		}

		/// <summary>
		///プロパティ Increment取得設定
		/// </summary>
		public double Increment
		{
			get
			{
				return increment;
			}
			set
			{
				// Increment is used as it is, so with zero, up and down only normalize the text.
				increment = value;
			}
		}

		/// <summary>
		///プロパティ IgnoreCase取得設定
		/// </summary>
		public bool IgnoreCase
		{
			get
			{
				return ignoreCase;
			}
			set
			{
				ignoreCase = value;
			}
		}

		/// <summary>
		///プロパティ ErrorMessage取得設定
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			set
			{
				errorMessage = value;
			}
		}

		/// <summary>
		/// 使用中のリソースにすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region コンポーネント デザイナで生成されたコード 

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
