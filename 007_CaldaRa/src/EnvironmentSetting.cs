/*
 * Keeps the user's environment settings in one static instance that the rest of the program reads
 * through Instance. LoadFromXmlFile replaces that instance with one read from an XML file in the
 * user's application-data folder. If the file is absent, it uses a fresh object with the field
 * defaults instead. SaveToXmlFile writes the current instance back, creating the folder first. The
 * public parameterless constructor and the read/write properties are what XmlSerializer needs to
 * rebuild the object.
 */
using System;
using System.IO;

namespace CaldaRa
{
	/// <summary>
	/// 環境設定 (ログ出力、MC-B2/MathType のバージョン、表番号の形式、初期フォルダ)
	/// ユーザーのアプリケーションデータのフォルダに XML ファイルで保存する。
	/// </summary>
	public class EnvironmentSetting
	{
		/// <summary>
		/// LoadFromXmlFile swaps this field for a new object, so a reference obtained from Instance
		/// before loading keeps the old values.
		/// </summary>
		private static EnvironmentSetting _instance = new EnvironmentSetting();

		private bool _isOutputLog = false;
		private string _logOutDir = "";
		private bool _isDeleteSucessLog = false;
		private short _b2Version = 0;
		private string _mathTypeDir = "";
		private short _mathTypeVersion = 0;
		private int _mathTypeMinor = 0;
		/// <summary>
		/// The defaults used when no settings file exists are alphabetic table IDs with one digit.
		/// </summary>
		private ListStyleIDType _listStyleIDType = ListStyleIDType.Alphabet;
		private short _listStyleIDDigitNum = 1;
		private string _footNoteB2InitialDirectory = "";
		private string _listB2InitialDirectory = "";

		/// <summary>
		/// XmlSerializer 用。通常は Instance を使う。
		/// </summary>
		public EnvironmentSetting()
		{
		}

		public static EnvironmentSetting Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// 環境設定ファイルのパス
		/// </summary>
		public static string FileName
		{
			get
			{
				// The path is a fixed subfolder and file name under ApplicationData, so it differs
				// for each Windows user.
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "B2-WordIn"), "EnvironmentSetting.xml");
			}
		}

		/// <summary>
		/// 環境設定ファイルを読み込む。ファイルが無い場合は既定値にする。
		/// </summary>
		public static void LoadFromXmlFile()
		{
			if (!File.Exists(FileName))
			{
				_instance = new EnvironmentSetting();
				return;
			}
			// Only the type of the current instance is used to read. If the file cannot be read or
			// parsed, the exception propagates and _instance keeps its previous object.
			_instance = (EnvironmentSetting)new ObjectSerializer(_instance).Deserialize(FileName);
		}

		/// <summary>
		/// 環境設定ファイルに書き出す
		/// </summary>
		public static void SaveToXmlFile()
		{
			// CreateDirectory does nothing when the folder already exists, so saving repeatedly is
			// fine.
			Directory.CreateDirectory(Path.GetDirectoryName(FileName));
			new ObjectSerializer(_instance).Serialize(FileName);
		}

		public bool IsOutputLog { get { return _isOutputLog; } set { _isOutputLog = value; } }
		public string LogOutDir { get { return _logOutDir; } set { _logOutDir = value; } }
		public bool IsDeleteSucessLog { get { return _isDeleteSucessLog; } set { _isDeleteSucessLog = value; } }
		public short B2Version { get { return _b2Version; } set { _b2Version = value; } }
		public string MathTypeDir { get { return _mathTypeDir; } set { _mathTypeDir = value; } }
		public short MathTypeVersion { get { return _mathTypeVersion; } set { _mathTypeVersion = value; } }
		public int MathTypeMinor { get { return _mathTypeMinor; } set { _mathTypeMinor = value; } }
		public ListStyleIDType ListStyleIDType { get { return _listStyleIDType; } set { _listStyleIDType = value; } }
		public short ListStyleIDDigitNum { get { return _listStyleIDDigitNum; } set { _listStyleIDDigitNum = value; } }
		public string FootNoteB2InitialDirectory { get { return _footNoteB2InitialDirectory; } set { _footNoteB2InitialDirectory = value; } }
		public string ListB2InitialDirectory { get { return _listB2InitialDirectory; } set { _listB2InitialDirectory = value; } }
	}
}
