/*
 * Snaps typed or stepped text to a valid list numbering ID, using the ListStyleIDManager assigned
 * through ListStyleManager. Validation runs before each up or down step and when Return is
 * pressed. It normalizes the text according to the manager's ID type, selects a matching item, and
 * remembers the last accepted text in _saveListID. Invalid input falls back to that saved text or,
 * if there is none, to a default item. The manager must be set before any of this runs, because
 * validation reads it directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using CaldaRa;
using CaldaRa.B2.Data;
using CaldaRa.Utils;

namespace B2WordInApp.Forms.Controls
{
	/// <summary>
	/// リスト自動ナンバリングタイプ用 DomainUpDown
	/// </summary>
	public class DomainUpDownListID : System.Windows.Forms.DomainUpDown
	{

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// リスト自動ナンバリングデータオブジェクト
		/// </summary>
		private ListStyleIDManager _listStyleManager;
		/// <summary>
		/// Last text accepted by validation. It is restored when new input is rejected and cleared
		/// whenever a new manager is assigned.
		/// </summary>
		private string _saveListID;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード 

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DomainUpDownListID
			// 
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DomainUpDownListID_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion

		public DomainUpDownListID()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 各ボタンが押された時の処理
		/// </summary>
		public override void UpButton()
		{
			// Normalizes hand-typed text first, so the step starts from a selected item. Null is
			// passed as e, which the validation method never reads.
			this.DomainUpDownUnit_Validating(this, null);
			base.UpButton();
		}
		public override void DownButton()
		{
			this.DomainUpDownUnit_Validating(this, null);
			base.DownButton();
		}
		/// <summary>
		/// テキスト入力変更後にリスト偶数文字列かどうかチェック
		/// </summary>
		public void DomainUpDownUnit_Validating(object sender, CancelEventArgs e)
		{
			string tmpNumStr;   // メソッドから返されたテキスト
			// ID types other than the four handled cases fall through and leave the text
			// unchanged.
			switch (this._listStyleManager.ListStyleIDType)
			{
				case ListStyleIDType.Alphabet:          // 半角英字
					tmpNumStr = StringUtil.ToHalfSizeAlphabetString(this.Text.ToUpper());
					// Example: "b" becomes "B" and then "BA", "ABCD" is cut to "AB", and a
					// two-letter string passes as it is. Only the resulting string is checked by
					// IsConfirmStyleIDType.
					if (tmpNumStr.Length == 1)      // 1文字だった場合
					{
						tmpNumStr += "A";   // @とかをはじく
					}
					else if (tmpNumStr.Length > 2)  // 3文字以上の場合
					{
						tmpNumStr = tmpNumStr.Substring(0, 2);
					}
					if (this._listStyleManager.IsConfirmStyleIDType(tmpNumStr))
					{
						this.SelectedItem = tmpNumStr;
						this._saveListID = this.Text;
					}
					else
					{
						// 正しくなかったらバックアップ呼び戻し
						if (!string.IsNullOrEmpty(_saveListID))
						{
							this.SelectedItem = this._saveListID;
						}
						// バックアップがなかったらデフォルトセット
						else
						{
							// Alphabet types default to the first item when no accepted text was
							// saved.
							this.SelectedIndex = 0;
						}
					}
					return;
				case ListStyleIDType.FullSizeAlphabet:  // 全角英字
					tmpNumStr = StringUtil.ToFullSizeAlphabetString(this.Text.ToUpper());
					if (tmpNumStr.Length == 1)      // 1文字だった場合
					{
						tmpNumStr += "Ａ";  // @とかをはじく
					}
					else if (tmpNumStr.Length > 2)  // 3文字以上の場合
					{
						tmpNumStr = tmpNumStr.Substring(0, 2);
					}
					if (this._listStyleManager.IsConfirmStyleIDType(tmpNumStr))
					{
						this.SelectedItem = tmpNumStr;
						this._saveListID = this.Text;
					}
					else
					{
						if (!string.IsNullOrEmpty(_saveListID))
						{
							this.SelectedItem = _saveListID;
						}
						else
						{
							this.SelectedIndex = 0;
						}
					}
					return;
				case ListStyleIDType.FullSizeNumber:    // 全角数字
				case ListStyleIDType.Number:            // 英語数字
					tmpNumStr = StringUtil.ToLowerNumberString(this.Text);
					// Example: "12345" keeps "1234", so at most four characters are parsed.
					if (tmpNumStr.Length > 4)   // 数字が文字数超オーバーテキストの代わりにされないように
					{
						tmpNumStr = tmpNumStr.Substring(0, 4);
					}

					int inputNum = 0;
					// 入力数値が、設定テーブルの大きさより大きかったら、リセット
					if (!int.TryParse(tmpNumStr, out inputNum) ||
						inputNum < 1 ||
						inputNum > 9999)
					{
						if (!string.IsNullOrEmpty(_saveListID))
						{
							this.SelectedItem = this._saveListID;
						}
						else
						{
							// Number types default to the last item when no accepted text was
							// saved.
							this.SelectedIndex = this.Items.Count - 1;
						}
						return;
					}
					else
					{
						if (tmpNumStr != null)
						{
							// A number from 1 to 9999 is selected through the manager's
							// GetIDString, so the displayed form comes from the manager, not from
							// the typed text.
							this.SelectedItem = this._listStyleManager.GetIDString(inputNum);
						}
						else
						{
							if (!string.IsNullOrEmpty(_saveListID))
							{
								this.SelectedItem = this._saveListID;
							}
							else
							{
								this.SelectedIndex = this.Items.Count - 1;
							}

						}
					}
					// Saved after the selection, so the backup holds the displayed text.
					this._saveListID = this.Text;
					return;
			}
		}

		/// <summary>
		/// 値が確定するイベント
		/// </summary>
		private void DomainUpDownListID_KeyDown(object sender, KeyEventArgs e)
		{
			// Return confirms typed text at once instead of waiting for a button press.
			if (e.KeyCode == Keys.Return)
			{
				this.DomainUpDownUnit_Validating(this, null);
			}
		}

		#region  プロパティ  リスト自動ナンバリング値取得設定

		public ListStyleIDManager ListStyleManager
		{
			get { return this._listStyleManager; }
			set
			{
				this._listStyleManager = value;
				// Cleared so that an ID accepted under the previous manager is never restored
				// under the new one.
				this._saveListID = null;
			}
		}

		#endregion
	}
}
