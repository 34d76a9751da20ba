/*
 * A single shared log that appends one timestamped line per Out call. While FileName is empty or
 * null, every call returns without touching the disk. The lock serializes writes from different
 * threads within this process.
 */
using System;
using System.IO;
using System.Text;

namespace CaldaRa
{
	/// <summary>
	/// 処理ログをファイルに追記する。ファイル名が設定されていなければ何もしない。
	/// </summary>
	public class ProcessLog
	{
		private static ProcessLog _instance = new ProcessLog();
		private string _fileName = "";

		private ProcessLog()
		{
		}

		public static ProcessLog Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// ログファイル名 (空ならログを出力しない)
		/// </summary>
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		/// <summary>
		/// 日時を付けて 1 行書き出す
		/// </summary>
		public static void Out(string message)
		{
			if (string.IsNullOrEmpty(_instance._fileName))
			{
				return;
			}
			// Locking the shared instance keeps lines from two threads from mixing in the file.
			lock (_instance)
			{
				// Each call opens, appends and closes the file. A line is year/month/day and
				// 24-hour time, a space, the message, then CRLF.
				File.AppendAllText(_instance._fileName, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + message + "\r\n", Encoding.UTF8);
			}
		}
	}
}
