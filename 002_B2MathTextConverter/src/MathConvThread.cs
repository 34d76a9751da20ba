using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using B2MathTextConverter.Forms;
using B2MathTextConverter.Setting;

namespace B2MathTextConverter
{
	/// <summary>
	/// MC-B2テキストの数式アクセントコマンドにアップ量とシフト量を設定するスレッド処理。
	/// Runs on a worker thread and reports to the progress form passed in.
	/// </summary>
	public class MathConvThread : AbstractExecutor
	{
		// 数式アクセントコマンド \_ac(U,S){ と \_acu(U,S){ 。
		// A backslash pair (\\, \<, \_ of another command...) is taken as one escape, so a \_ac
		// preceded by an escaping backslash is never matched as a command.
		private static readonly Regex AccentCommand = new Regex(@"\\_(acu?)\(-?\d+,-?\d+\)(?=\{)|\\.", RegexOptions.Singleline);

		// 変換したMC-B2テキストのファイル名に付ける文字列
		private const string OutFileSuffix = "_k";

		private List<string> _files;
		private ConvertSetting _setting;

		public MathConvThread(FormProgress form, List<string> files, ConvertSetting setting)
			: base(form)
		{
			_files = files;
			_setting = setting;
		}

		public override void Execute()
		{
			try
			{
				FormProgress form = (FormProgress)this.control;

				// BeginInvoke throws until the form's handle exists, so the first progress reset
				// is retried every 100 ms, about 100 times.
				for (int cnt = 0; ; )
				{
					try
					{
						this.control.BeginInvoke(new ReportDelegate(form.SetProgress), new object[] { 0, 0, "" });
						break;
					}
					catch (Exception exp)
					{
						System.Threading.Thread.Sleep(100);
						cnt++;
						if (cnt > 100)
						{
							throw new InvalidOperationException(exp.Message);
						}
					}
				}

				var outFiles = new List<string>();
				for (int i = 0; i < _files.Count; i++)
				{
					string msg = Path.GetFileName(_files[i]) + " を変換中... (" + (i + 1) + "/" + _files.Count + ")";
					this.control.BeginInvoke(new ReportDelegate(form.SetProgress), new object[] { _files.Count, i, msg });

					outFiles.Add(this.ConvertFile(_files[i]));
				}

				// 変換済みのMC-B2テキストを開く
				if (_setting.IsOpenConvertedFile)
				{
					foreach (string file in outFiles)
					{
						string exeFile = null;
						if (AppUtil.GetProgramName(file, ref exeFile) && !string.IsNullOrEmpty(exeFile))
						{
							Process.Start(exeFile, "\"" + file + "\"");
						}
					}
				}

				this.control.BeginInvoke(new ReportDelegate(form.SetProgress), new object[] { 1, 1, "処理終了" });
				this.control.BeginInvoke(new EndDelegate(form.RecieveEndNotification));
			}
			catch (System.Threading.ThreadAbortException)
			{
				// 何もしない
				return;
			}
			catch (Exception exp)
			{
				// Posting the error can itself fail if the form is already closed.
				try
				{
					this.control.BeginInvoke(new ErrorReportDelegate(((FormProgress)this.control).ProcThreadError), new object[] { exp.Message });
				}
				catch { }
			}
		}

		/// <summary>
		/// MC-B2テキスト(UTF-16)を1ファイル変換し、出力ファイルのパスを返す。
		/// The output is "name_k.ext" in the output folder, or beside the source when the setting
		/// says so.
		/// </summary>
		private string ConvertFile(string file)
		{
			string text;
			using (StreamReader sr = new StreamReader(file, Encoding.Unicode))
			{
				text = sr.ReadToEnd();
			}

			string outDir = _setting.SaveIdenticalSource ? Path.GetDirectoryName(file) : _setting.OutDirectory;
			string outFile = Path.Combine(outDir, Path.GetFileNameWithoutExtension(file) + OutFileSuffix + Path.GetExtension(file));
			using (StreamWriter sw = new StreamWriter(outFile, false, Encoding.Unicode))
			{
				sw.Write(ReplaceAccentParameter(text, _setting.UpNum, _setting.ShiftNum));
			}
			return outFile;
		}

		/// <summary>
		/// 数式アクセントコマンドのアップ量・シフト量(1/1000 EM)を置き換える。
		/// For example, with up 150 and shift -20, "\_ac(0,0){x}{^}" becomes "\_ac(150,-20){x}{^}",
		/// and "\\_ac(0,0){x}{^}" (an escaped backslash) is left as it is.
		/// </summary>
		public static string ReplaceAccentParameter(string text, int upNum, int shiftNum)
		{
			return AccentCommand.Replace(text, m =>
				m.Groups[1].Success ? @"\_" + m.Groups[1].Value + "(" + upNum + "," + shiftNum + ")" : m.Value);
		}

		#region delegate declaration
		/// <summary>
		/// メインフォームへの途中経過報告
		/// </summary>
		public delegate string ReportDelegate(int Count, int Value, string msg);
		/// <summary>
		/// コンバートスレッドの動作終了報告
		/// </summary>
		public delegate void EndDelegate();
		/// <summary>
		/// エラー処理をメインフォームに送信
		/// </summary>
		public delegate void ErrorReportDelegate(string msg);
		#endregion
	}
}
