/*
 * Drives an external text-replacement program that is found through the local machine registry.
 * The constructor reads the install path and the version. Callers then set WorkDirectory,
 * WordRepTableList and MultiLine, call CreateConfigFile to write configuration files into the work
 * directory and queue their paths, and finally call Execute. Execute runs the program once per
 * queued file, in order, and deletes each file. The version decides whether all tables go into one
 * configuration file or into one file per table, chained through the output file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace CaldaRa.WordRep
{
    /// <summary>
    /// Word文字置換プログラム実行クラス
    /// </summary>
    public class WordRepExecutor
    {
        /// <summary>
        /// Set from the registry install path in the constructor; the public setter can override
        /// it.
        /// </summary>
        private bool _installed = false;
        /// <summary>
        /// Execute joins this directly to the executable name, so it must end with a directory
        /// separator.
        /// </summary>
        private string _wordRepAppPath = null;
        /// <summary>
        /// Queue of written configuration files. The two writers fill it, and Execute runs and then
        /// empties it.
        /// </summary>
        private List<string> _configFileList = new List<string>();
        private bool _multiLine = false;
        /// <summary>
        /// Must be set before CreateConfigFile; both writers read it at once.
        /// </summary>
        private List<string> _wordRepTableList;

        /// <summary>
        /// Stays 0 when the registry value is missing, empty or cannot be parsed.
        /// </summary>
        private float _version;

        //作業ディレクトリ
        private string _workDirectory;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WordRepExecutor()
        {
            SetWordRepAppPath();
        }

        /// <summary>
        /// WordRepインストールパスの取得とインストールの有無判定
        /// </summary>
        private void SetWordRepAppPath()
        {
            string regPath = "SOFTWARE\\SOLDETRO\\WordReplacer";

            //WordRepアプリケーションパス取得
            string valueName = "InstallPath";
            try
            {
                // A missing key makes OpenSubKey return null, so GetValue throws
                // NullReferenceException, which is caught below as not installed. A missing or
                // empty install path returns at once, so the version block never runs and Version
                // stays 0.
                RegistryKey keys = Registry.LocalMachine.OpenSubKey(regPath);
                string value = (string)keys.GetValue(valueName);
                keys.Close();

                if (String.IsNullOrEmpty(value))
                {
                    _installed = false;
                    return;
                }
                _wordRepAppPath = value;
                _installed = true;
            }
            catch (NullReferenceException)
            {
                _installed = false;
            }

            //WordRepアプリケーションバージョン取得
            valueName = "Version";
            try
            {
                RegistryKey keys = Registry.LocalMachine.OpenSubKey(regPath);
                string value = (string)keys.GetValue(valueName);
                keys.Close();
                if (String.IsNullOrEmpty(value))
                {
                    _version = 0;
                    return;
                }

                float version = 0f;
                // Parsing uses the current culture. An unparsable value leaves _version at 0,
                // because this method runs only from the constructor.
                if (float.TryParse(value, out version))
                {
                    _version = version;
                }
            }
            catch (NullReferenceException)
            {
                _version = 0;
                return;
            }
        }

        /// <summary>
        /// Word文字置換プログラムの実行設定ファイル作成
        /// </summary>
        /// <param name="inputFilePath">入力ファイルパス</param>
        /// <param name="outFilePath">出力ファイルパス</param>
        /// <returns></returns>
        public bool CreateConfigFile(string inputFilePath, string outFilePath)
        {
            //作業ディレクトリが存在しなければ失敗
            if (String.IsNullOrEmpty(_workDirectory) || !Directory.Exists(_workDirectory))
            {
                return false;
            }

            // The float is compared with the double 5.1. A registry value of "5.1" parses to 5.1f,
            // which widens to about 5.0999999, so 5.1 takes the per-table path and 5.2 takes the
            // single-file path.
            if (_version > 5.1)
            {
                if (!OutputConfigFile_I(inputFilePath, outFilePath))
                {
                    return false;
                }
            }
            else
            {
                if (!OutputConfigFile_C(inputFilePath, outFilePath))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Word文字置換プログラムの設定ファイル出力(Ver5.2以降)
        /// </summary>
        /// <param name="inputFilePath">入力ファイルパス</param>
        /// <param name="outFilePath">出力ファイルパス</param>
        /// <returns></returns>
        private bool OutputConfigFile_I(string inputFilePath, string outFilePath)
        {
            // Always writes the single file temp1.wr3, overwriting any earlier file of that name,
            // and lists every table in it.
            string fileName = Path.Combine(_workDirectory, "temp1.wr3");

            #region 設定ファイルの内容を作成
            string lf = "\r\n";
            string str = "";
            str += "[COMMON]" + lf;
            str += "Version=\"5.0\"" + lf;
            str += "[INOUTFILE]" + lf;
            str += "Radio_File=\"True\"" + lf;
            str += "Extension=\"*.txt\"" + lf;

            str += "InFile=\"";
            str += inputFilePath + "\"" + lf;

            str += "OutFile=\"";
            str += outFilePath + "\"" + lf;

            str += "MultiLine=\"";
            // bool.ToString writes "True" or "False" here.
            str += _multiLine.ToString() + "\"" + lf;

            str += "TableMax=\"";
            // Example: three tables give TableMax="3" and sections TableFileNo1 to TableFileNo3,
            // in list order.
            str += _wordRepTableList.Count.ToString() + "\"" + lf;

            //使用するテーブル
            int fileNum = 1;
            foreach (string wordRepTableFilePath in _wordRepTableList)
            {
                str += "[TableFileNo" + fileNum.ToString() + "]" + lf;
                str += "TableUsed=\"true\"" + lf;
                str += "TableName=\"";
                str += wordRepTableFilePath + "\"" + lf;
                fileNum++;
            }
            #endregion

            #region 設定ファイル出力処理
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.Default))
                {
                    sw.Write(str);
                }
                // The path is queued only after a successful write; any write error returns false
                // and queues nothing.
                _configFileList.Add(fileName);
            }
            catch
            {
                return false;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Word文字置換プログラムの設定ファイル出力(Ver5.1以前)
        /// </summary>
        /// <param name="inputFilePath">入力ファイルパス</param>
        /// <param name="outFilePath">出力ファイルパス</param>
        /// <returns></returns>
        private bool OutputConfigFile_C(string inputFilePath, string outFilePath)
        {
            //使用するテーブルの数だけファイルを分けて出力する
            int tableNo = 1;
            foreach (string wordRepTableFilePath in _wordRepTableList)
            {
                // Example: two tables produce temp1.wr3 and temp2.wr3, each holding one table with
                // TableMax 1.
                string fileName = Path.Combine(_workDirectory, "temp" + tableNo.ToString() + ".wr3");

                #region 設定ファイルの内容を作成
                string lf = "\r\n";
                string str = "";
                str += "[COMMON]" + lf;
                str += "Version=\"5.0\"" + lf;
                str += "[INOUTFILE]" + lf;
                str += "Radio_File=\"True\"" + lf;
                str += "Extension=\"*.txt\"" + lf;

                str += "InFile=\"";
                // The first file reads the original input; later files read the output of the
                // previous pass, so each table's replacements build on the last.
                str += (tableNo == 1 ? inputFilePath : outFilePath) + "\"" + lf;

                str += "OutFile=\"";
                str += outFilePath + "\"" + lf;

                str += "MultiLine=\"";
                str += _multiLine.ToString() + "\"" + lf;

                // Each file carries exactly one table, so it always declares one table section.
                str += "TableMax=\"1\"" + lf;

                //使用するテーブル
                str += "[TableFileNo1]" + lf;
                str += "TableUsed=\"true\"" + lf;
                str += "TableName=\"";
                str += wordRepTableFilePath + "\"" + lf;
                #endregion

                #region 設定ファイル出力処理
                try
                {
                    using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.Default))
                    {
                        sw.Write(str);
                    }
                    _configFileList.Add(fileName);
                }
                catch
                {
                    // A failed write stops the loop, but files written earlier in it stay queued
                    // for Execute.
                    return false;
                }
                #endregion

                tableNo++;
            }

            return true;
        }

        /// <summary>
        /// Word文字置換プログラムの実行
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            //既に動作しているWordRepは終了させる
            KillWordRepProcess();

            //複数の設定ファイルがあった場合は順に実行させてやる
            foreach (String configFilePath in _configFileList)
            {
                string args = "/AUTO " + "\"" + configFilePath + "\"";
                // Each run is awaited before the next starts. This keeps the per-table files of
                // the older format in order, each reading the previous run's output.
                Process p = Process.Start(_wordRepAppPath + "WordRep3.exe", args);
                p.WaitForExit();
                // The configuration file is deleted after every run, whatever exit code the run
                // returned.
                File.Delete(configFilePath);
                if (p.ExitCode != 0)
                {
                    // On a nonzero exit the rest of the queue is skipped and the list is
                    // cleared, so no paths stay queued for the next Execute.
                    _configFileList.Clear();
                    return false;
                }
            }
            //最終的にすべて消す
            _configFileList.Clear();
            // An empty queue also reaches this point, so Execute then returns true after only
            // killing running processes.
            return true;
        }

        /// <summary>
        /// WordRepプロセス終了
        /// </summary>
        private void KillWordRepProcess()
        {
            // Kills every running process with this name, not only the ones this class started.
            Process[] wordRepProcess = Process.GetProcessesByName("WordRep3");
            if (wordRepProcess.Length > 0)
            {
                foreach (Process p in wordRepProcess)
                {
                    p.Kill();
                }
            }
        }

        /// <summary>
        /// WordRepのインストールの有無
        /// </summary>
        public bool Installed
        {
            get { return _installed; }
            set { _installed = value; }
        }

        /// <summary>
        /// WordRepのアプリパス
        /// </summary>
        public string WordRepAppPath
        {
            get { return _wordRepAppPath; }
            set { _wordRepAppPath = value; }
        }

        /// <summary>
        /// WordRepで改行を有効にするか否か
        /// </summary>
        public bool MultiLine
        {
            get { return _multiLine; }
            set { _multiLine = value; }
        }

        /// <summary>
        /// WordRepで使用するテーブルファイルのファイルパスのリスト
        /// </summary>
        public List<string> WordRepTableList
        {
            get { return _wordRepTableList; }
            set { _wordRepTableList = value; }
        }

        /// <summary>
        /// WordRepのバージョン
        /// </summary>
        public float Version
        {
            // Read-only; it is set only while the constructor reads the registry.
            get { return _version; }
        }

        /// <summary>
        /// WordRepの実行時の作業ディレクトリ
        /// </summary>
        public string WorkDirectory
        {
            // Must name an existing directory before CreateConfigFile is called, or that call
            // returns false; the configuration files are written here.
            get { return _workDirectory; }
            set { _workDirectory = value; }
        }
    }
}
