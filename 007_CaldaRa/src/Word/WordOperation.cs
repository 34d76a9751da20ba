/*
 * Opens each file in a stored list with the program the shell associates with it. Open checks the
 * list, and for each file GetProgramName asks shell32's FindExecutable for a program path. That
 * program is then started with the file path as its argument. Files that do not exist or have no
 * associated program are skipped without error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using CaldaRa.Win32;

namespace CaldaRa.Word
{
	/// <summary>
	/// WordOperation クラスは、Microsoft Word の各種操作を行います。
	/// </summary>
	public class WordOperation
	{
		#region メンバ変数 const, static変数定義

		//============================
		//メンバ変数
		private List<string> _filenames;

		#endregion

		#region メンバ関数

		/// <summary>
		/// ファイルをWordで開きます。
		/// </summary>
		public void Open()
			{
			// A null list, as left by the parameterless constructor, or an empty list throws
			// ArgumentException before any program starts.
			if(this._filenames == null)
				{
				throw new System.ArgumentException("入力パラメータが null です。");
				}

			if(this._filenames.Count == 0)
				{
				throw new System.ArgumentException("Word文書名が指定されていません。");
				}

			// The catch sits outside the loop, so an exception from any file, such as one from
			// Process.Start, ends the remaining files without being reported.
			try
				{
				string programName;

				foreach(string filename in this._filenames)
					{
					programName = null;

					//指定ファイルに関連付けられているプログラムパスを
					//出力する
					if(this.GetProgramName(filename, ref programName)
						 && !string.IsNullOrEmpty(programName))
						{
						// The file name is wrapped in double quotes so a path with spaces arrives
						// as one argument.
						Process.Start(programName, "\"" + filename + "\"");
						}
					}
				}
			catch(Exception)
				{
				}
			}

		//ファイル名から関連付けられているプログラム名を取得する
		private bool GetProgramName(string fileName, ref string programName)
			{
			try
				{
				programName = "";

				//ファイルが存在しているかを調べる
				if(!System.IO.File.Exists(fileName))
					{
					return false;
					}

				//関連付けられているプログラムのパスを取得する
				System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
				//プログラムパスが取得できた。「戻る」
				if(SHELL32.FindExecutable(fileName, null, sb) > 32)
					{
					programName = sb.ToString();
					return true;
					}
				else
					{
					return false;
					}
				}
			catch(Exception)
				{
				return false;
				}
			}
		#endregion

		//============================================
		//メンバ変数のデフォルト値を書き換えるコンストラクタ

		#region コンストラクタ
		/// <summary>
		/// WordOperationクラスのコンストラクタ
		/// </summary>
		/// <param name="filenames">ファイルリストの絶対パス</param>
		public WordOperation(List<string> filenames)
			{
			this._filenames = filenames;
			}

		/// <summary>
		/// WordOperationクラスのコンストラクタ
		/// </summary>
		public WordOperation() : this(null)
			{
			}
		#endregion
		}
}
