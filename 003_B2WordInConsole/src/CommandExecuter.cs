/*
 * Reads console arguments of the form option, optional colon, value into pending overrides, and
 * loads the XML-serialized ConvertSetting named by /s. Execute then merges those overrides into
 * that setting, checks the output folder and master document, and runs a WordConverter over the
 * collected Word files. The constructor must run first: it loads the environment setting, seeds
 * the list start ID from it and parses the arguments, and Execute depends on all of that state.
 * Converter progress messages are echoed to the console without repeats. On failure, the message
 * goes to an optional status file and the log, and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;

using System.Text;
using System.IO;
using CaldaRa;
using CaldaRa.Setting;
using CaldaRa.Events;
using CaldaRa.B2.Data;

namespace B2WordInConsole
{
    /// <summary>
    /// Translates an option prefix, slash included, into a CommandParamType. Keys are lower-case,
    /// so callers lower-case the prefix before the lookup, as ReadParameter does.
    /// </summary>
    public class ManCommandOption
    {
        /// <summary>
        /// "/-a" and "/-c" are the only three-character keys. They are the negated forms of "/a"
        /// and "/c".
        /// </summary>
        Dictionary<string, CommandParamType> _options = new Dictionary<string, CommandParamType>();

        public ManCommandOption()
        {
            CreateOptionDictionary();
        }

        private void CreateOptionDictionary()
        {
            _options["/s"] = CommandParamType.SettingFileName;
            _options["/m"] = CommandParamType.ConvertMode;
            _options["/a"] = CommandParamType.OpenB2After;
            _options["/-a"] = CommandParamType.NotOpenB2After;
            _options["/t"] = CommandParamType.RootB2Doc;
            _options["/i"] = CommandParamType.SectionName;
            _options["/e"] = CommandParamType.SaveIdenticalWord;
            _options["/d"] = CommandParamType.OutDirectory;
            _options["/c"] = CommandParamType.CombineFiles;
            _options["/-c"] = CommandParamType.NotCombineFiles;
            _options["/w"] = CommandParamType.WordFileName;
            _options["/p"] = CommandParamType.StatusFilePath;
            _options["/l"] = CommandParamType.OutListFilePath;
            _options["/k"] = CommandParamType.ListStartID;
        }

        /// <summary>
        /// An unknown prefix returns None rather than throwing, so ReadParameter's switch skips
        /// unrecognised arguments without comment. Only null or empty input throws.
        /// </summary>
        public CommandParamType this[string option]
        {
            get
            {
                if (option == null)
                {
                    throw new ArgumentNullException("オプションが null です。");
                }

                if (option.Length == 0)
                {
                    throw new ArgumentException("オプションが空です。");
                }

                if (_options.ContainsKey(option))
                {
                    return _options[option];
                }

                return CommandParamType.None;
            }
        }
    }

    /// <summary>
    /// Help has no entry in ManCommandOption's dictionary, so a lookup never yields it.
    /// </summary>
    public enum CommandParamType
    {
        None,           // なし
        SettingFileName,// 設定ファイル名
        ConvertMode,    // 変換方法
        OpenB2After,    // 変換後B2を開く
        NotOpenB2After, // 変換後B2を開かない
        RootB2Doc,      // マスター文書
        SectionName,    // セクション名
        SaveIdenticalWord,// 変換元のWord文書を出力フォルダに残す
        OutDirectory,   // 出力フォルダ
        CombineFiles,   // 変換後の文書を結合する
        NotCombineFiles,  // 変換後の文書を結合しない
        WordFileName,   // Word文書名
        StatusFilePath,   // ステータスファイルパス
        OutListFilePath,   // 表一括化リストファイルパス
        ListStartID,     // 表開始ID
        Help,
    }

    public class CommandExecuter
    {
        /// <summary>
        /// _params keeps every raw argument. _fileNames holds only the /w values that named an
        /// existing file at parse time.
        /// </summary>
        List<string> _params = new List<string>();
        List<string> _fileNames = new List<string>();

        ConvertSetting _setting;
        WordConverter _converter;

        /// <summary>
        /// -1 means /m was not given or not understood. SetParameter copies only 0 or 1 into the
        /// setting.
        /// </summary>
        int _convertMode = -1;
        /// <summary>
        /// This flag separates "not given" from "/-a". Without either /a or /-a, the OpenB2After
        /// value from the setting file is left as it is.
        /// </summary>
        bool _specifyOpenB2After = false;
        bool _openB2After = false;
        string _rootB2Doc = null;
        string _sectionName = null;
        bool _saveIdenticalWord = false;
        string _outDirectory = null;
        string _nowMessage;
        string _statusFilePath = null;
        string _outListFilePath = null;
        string _settingFileName = null;

        string _logMessage = null;
        ManCommandOption _manCommandOption = new ManCommandOption();

        /// <summary>
        /// Combining is the default; when both /c and /-c appear, the last one wins.
        /// </summary>
        bool _isCombineFiles = true;
        Stopwatch _stopwatch = new Stopwatch();

        /// <summary>
        /// Holds the list ID type, the digit count and the start ID. ReadProperty seeds it before
        /// parsing so that /k can be checked against the environment's ID type.
        /// </summary>
        ListStyleIDManager _listStyleManager = new ListStyleIDManager();

        /// <summary>
        /// The order matters: EnvironmentSetting must be loaded before ReadProperty reads its
        /// Instance, and ReadProperty must run before ReadParameter handles /k. An empty array
        /// passes here and only fails later in Execute.
        /// </summary>
        public CommandExecuter(string[] args)
        {
            if (args == null)
            {
                throw new ArgumentException("実行パラメータが指定されていません。");
            }

            _params.AddRange(args);

            EnvironmentSetting.LoadFromXmlFile();
            this.ReadProperty();
            ReadParameter();
        }

        public void Execute()
        {
            if (_fileNames.Count <= 0)
            {
                throw new Exception("変換する Word文書が指定されていません。");
            }

            if (_setting == null)
            {
                throw new Exception("設定ファイルが指定されていません。");
            }

            // Overrides are applied before the checks below, so the /d and /t values are the ones
            // that get validated.
            SetParameter();

            // The output folder is checked only when SaveIdenticalWord ends up false. /d forces it
            // false in SetParameter, so a /d folder is always checked.
            if (_setting.SaveIdenticalWord == false)
            {
                if (string.IsNullOrEmpty(_setting.OutDirectory))
                {
                    throw new Exception("出力フォルダが指定されていません。");
                }

                try
                {
                    DirectoryInfo di = new DirectoryInfo(_setting.OutDirectory);
                    if (!di.Exists)
                    {
                        throw new Exception("出力フォルダが存在しません。");
                    }
                }
                catch
                {
                    throw;
                }
            }

            // Mode 0 (from /m:m…) requires an existing master document. Mode 1 (from /m:t…) allows
            // none but rejects a path that does not exist. Any other mode skips both checks.
            if (_setting.ConvertMode == 0)
            {
                if (string.IsNullOrEmpty(_setting.RootB2Doc))
                {
                    throw new Exception("マスター文書が指定されていません。");
                }

                if (!File.Exists(_setting.RootB2Doc))
                {
                    throw new Exception("マスター文書が存在しません。");
                }
            }
            else if (_setting.ConvertMode == 1)
            {
                if (!string.IsNullOrEmpty(_setting.RootB2Doc) && !File.Exists(_setting.RootB2Doc))
                {
                    throw new Exception("マスター文書が存在しません。");
                }
            }

            // SetConvertProperty must run before Convert so the progress handler and the settings
            // are attached to the converter.
            _converter = new WordConverter(_fileNames);
            SetConvertProperty();

            try
            {
                if (EnvironmentSetting.Instance.IsOutputLog)
                {
                    _stopwatch.Reset();
                    _stopwatch.Start();

                    // The name is a yyyyMMddHHmmss timestamp plus a fixed suffix, so two runs
                    // started in the same second share one log file.
                    ProcessLog.Instance.FileName = Path.Combine(EnvironmentSetting.Instance.LogOutDir, DateTime.Now.ToString("yyyyMMddHHmmss") + "_B2-WordIn.log");

                    _logMessage = "変換処理開始 設定ファイル名=[" + Path.GetFileName(_settingFileName) +
                        "] 出力フォルダ=[" + _setting.OutDirectory + "] Word文書名=[";
                    // Builds a comma-separated list and trims the trailing comma. For example,
                    // files a.doc and b.doc give "[a.doc,b.doc]".
                    foreach (string s in _fileNames)
                    {
                        _logMessage += (s + ",");
                    }

                    _logMessage = _logMessage.TrimEnd(new char[] { ',' });
                    _logMessage += "]";

                    ProcessLog.Out(_logMessage);

                }

                _converter.Convert();

                if (EnvironmentSetting.Instance.IsOutputLog)
                {
                    _stopwatch.Stop();
                    TimeSpan ts = _stopwatch.Elapsed;
                    _logMessage = "変換処理終了\r\n 所要時間 : " + ts;
                    ProcessLog.Out(_logMessage);
                }

                // This check does not depend on IsOutputLog; File.Exists decides whether there is
                // anything to delete. A failed delete is ignored so it cannot turn a successful
                // conversion into an error.
                if (EnvironmentSetting.Instance.IsDeleteSucessLog && File.Exists(ProcessLog.Instance.FileName))
                {
                    try
                    {
                        File.Delete(ProcessLog.Instance.FileName);
                    }
                    catch { /* ignore exception */ }
                }
            }
            catch (Exception e)
            {
                // The status file is written before the log and the rethrow, so an external caller
                // sees the error text even though Program only prints it.
                if (!String.IsNullOrEmpty(_statusFilePath))
                {
                    WriteStatusFile(e.Message);
                }

                if (EnvironmentSetting.Instance.IsOutputLog)
                {
                    _stopwatch.Stop();
                    TimeSpan ts = _stopwatch.Elapsed;
                    _logMessage = "変換処理エラー終了\r\n 所要時間 : " + ts + "\r\n【エラー内容】\r\n" + e.Message;
                    ProcessLog.Out(_logMessage);
                }
                throw;
            }
        }

        /// <summary>
        /// Overwrites the status file in UTF-16. A write failure is only logged, so the error being
        /// reported is not replaced by an I/O exception.
        /// </summary>
        private void WriteStatusFile(string message)
        {
            StreamWriter sw = null;

            try
            {
                sw = new StreamWriter(_statusFilePath, false, Encoding.Unicode);
                sw.Write(message);
            }
            catch(Exception e)
            {
                ProcessLog.Out("ステータスファイルの出力に失敗しました。[" + e.Message + "]");
            }
            finally
            {
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Only options that were actually given override the setting file. /e can set
        /// SaveIdenticalWord to true but never false. /d runs after it and forces false, so /d wins
        /// over /e. /i also turns on SpecifySection. ListStartID is always copied: either the
        /// parsed /k value or the environment default.
        /// </summary>
        private void SetParameter()
        {
            try
            {
                if (_convertMode >= 0 && _convertMode <= 1)
                {
                    _setting.ConvertMode = _convertMode;
                }

                if (_specifyOpenB2After == true)
                {
                    _setting.OpenB2After = _openB2After;
                }

                if (!string.IsNullOrEmpty(_rootB2Doc))
                {
                    _setting.RootB2Doc = _rootB2Doc;
                }

                if (!string.IsNullOrEmpty(_sectionName))
                {
                    _setting.SpecifySection = true;
                    _setting.SectionName = _sectionName;
                }

                if (_saveIdenticalWord == true)
                {
                    _setting.SaveIdenticalWord = _saveIdenticalWord;
                }

                if (!string.IsNullOrEmpty(_outDirectory))
                {
                    _setting.OutDirectory = _outDirectory;
                    _setting.SaveIdenticalWord = false;
                }

                _setting.OptionSetting.ListSetting.ListStartID = this._listStyleManager.ListStartID;
            }
            catch
            {
                throw;
            }
        }

        private void SetConvertProperty()
        {
            try
            {
                _converter.Proceeding += new ProceedingEventHandler(this.HandleProceeding);
                this._converter.Setting = _setting;
                this._converter.IsCombineFiles = _isCombineFiles;
                this._converter.StatusFilePath = _statusFilePath;
                this._converter.OutListFilePath = _outListFilePath;
                
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Prints a message only when it is non-empty and differs from the last one printed, so a
        /// run of identical progress events shows a single line.
        /// </summary>
        private void HandleProceeding(Object sender, ProceedingEventArgs e)
        {

            if (e.Message != _nowMessage && !string.IsNullOrEmpty(e.Message))
            {
                Console.WriteLine(e.Message);
                _nowMessage = e.Message;
            }

        }

        /// <summary>
        /// Each argument's prefix is its first two characters, or three when it starts with "/-"
        /// and is longer than two. The rest, after one optional colon, is the value. For example,
        /// "/s:conf.xml" gives "/s" and "conf.xml", and "/-a" gives "/-a" and "".
        /// </summary>
        private void ReadParameter()
        {
            // A bad /k is only recorded here. The error is raised after every argument is read, so
            // a /p status file path given later on the line is already known.
            bool isCheckListIDType = true;
            IEnumerator vEnum = this._params.GetEnumerator();
            while (vEnum.MoveNext())
            {
                string option = vEnum.Current as string;
                option = option.Substring(0, (option.StartsWith("/-") && option.Length > 2) ? 3 : 2);
                string parameter = GetParamStr(vEnum.Current as string, option.Length);

                CommandParamType paramType = _manCommandOption[option.ToLower()];

                switch (paramType)
                {
                    case CommandParamType.SettingFileName:
                        // LoadSettingFile ignores any /s after the first one that loaded, but
                        // _settingFileName, used only in the log line, keeps the last name given.
                        LoadSettingFile(parameter);
                        _settingFileName = parameter;
                        break;
                    case CommandParamType.ConvertMode:
                        // Only the first letter of the value is checked, case-insensitively: "m…"
                        // gives 0 and "t…" gives 1. Anything else leaves -1.
                        if (parameter.ToLower()[0] == 'm')
                        {
                            _convertMode = 0;
                        }
                        else if (parameter.ToLower()[0] == 't')
                        {
                            _convertMode = 1;
                        }
                        break;
                    case CommandParamType.OpenB2After:
                        this._specifyOpenB2After = true;
                        _openB2After = true;
                        break;
                    case CommandParamType.NotOpenB2After:
                        this._specifyOpenB2After = true;
                        _openB2After = false;
                        break;
                    case CommandParamType.RootB2Doc:
                        // /t, /d and /w values whose file or folder does not exist at parse time
                        // are dropped without a message. If every /w is dropped, Execute reports
                        // that no Word document was given.
                        if (File.Exists(parameter))
                        {
                            _rootB2Doc = parameter;
                        }
                        break;
                    case CommandParamType.SectionName:
                        _sectionName = parameter;
                        break;
                    case CommandParamType.SaveIdenticalWord:
                        _saveIdenticalWord = true;
                        break;
                    case CommandParamType.OutDirectory:
                        if (Directory.Exists(parameter))
                        {
                            _outDirectory = parameter;
                        }
                        break;
                    case CommandParamType.CombineFiles:
                        this._isCombineFiles = true;
                        break;
                    case CommandParamType.NotCombineFiles:
                        this._isCombineFiles = false;
                        break;
                    case CommandParamType.WordFileName:
                        if (File.Exists(parameter))
                        {
                            _fileNames.Add(parameter);
                        }
                        break;
                    case CommandParamType.StatusFilePath:
                        _statusFilePath = parameter;
                        break;
                    case CommandParamType.OutListFilePath:
                        _outListFilePath = parameter;
                        break;
                    case CommandParamType.ListStartID:
                        // For the Number type, the digits are re-parsed and passed through
                        // ChangeDigitNum with the configured digit count. For FullSizeNumber, the
                        // value is converted to half-width for parsing, then back to full-width.
                        // Other types are stored as given. If TryParse fails, the environment
                        // default is kept.
                        if (this._listStyleManager.IsConfirmStyleIDType(parameter) == true)
                        {
                            if (this._listStyleManager.ListStyleIDType == ListStyleIDType.Number)
                            {
                                int conv_originalId = 0;
                                if (int.TryParse(parameter, out conv_originalId))
                                {
                                    this._listStyleManager.ListStartID = CaldaRa.Utils.StringUtil.ChangeDigitNum(conv_originalId, this._listStyleManager.ListStyleIDDigitNum);
                                }
                            }
                            else if (this._listStyleManager.ListStyleIDType == ListStyleIDType.FullSizeNumber)
                            {
                                int conv_originalId = 0;
                                string halfSizeId = CaldaRa.Utils.StringUtil.ToNumberString(parameter);
                                if (int.TryParse(halfSizeId, out conv_originalId))
                                {
                                    this._listStyleManager.ListStartID = CaldaRa.Utils.StringUtil.ToFullSizeNumberString(CaldaRa.Utils.StringUtil.ChangeDigitNum(conv_originalId, this._listStyleManager.ListStyleIDDigitNum));
                                }
                            }
                            else
                            {
                                this._listStyleManager.ListStartID = parameter;
                            }
                        }
                        else
                        {
                            isCheckListIDType = false;
                        }
                        break;

                }
            }

            // This error path mirrors the catch block in Execute. The stopwatch has not been
            // started at this point, so the logged elapsed time is zero.
            if (isCheckListIDType == false)
            {
                string msg = "表開始IDが環境設定のIDの種類と適合しません。";

                if (!String.IsNullOrEmpty(_statusFilePath))
                {
                    WriteStatusFile(msg);
                }

                if (EnvironmentSetting.Instance.IsOutputLog)
                {
                    _stopwatch.Stop();
                    TimeSpan ts = _stopwatch.Elapsed;
                    _logMessage = "変換処理エラー終了\r\n 所要時間 : " + ts + "\r\n【エラー内容】\r\n" + msg;
                    ProcessLog.Out(_logMessage);
                }
                throw new ArgumentException(msg);
            }


        }

        /// <summary>
        /// Removes the prefix and at most one leading colon. Both "/d:C:\out" and "/dC:\out" give
        /// "C:\out".
        /// </summary>
        private string GetParamStr(string inp, int optionLength)
        {
            inp = inp.Substring(optionLength);
            if (inp.StartsWith(":"))
            {
                inp = inp.Substring(1);
            }

            return inp;

        }

        private void LoadSettingFile(string fileName)
        {
            try
            {
                // Only the first call loads anything; later calls return at once. The object
                // returned by Deserialize replaces the fresh instance handed to the serializer.
                if (_setting != null)
                {
                    return;
                }

                _setting = new ConvertSetting();
                ObjectSerializer objSerializer = new ObjectSerializer(_setting);
                _setting = (ConvertSetting)objSerializer.Deserialize(fileName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the ID type and digit count from the environment, and uses the manager's ListID
        /// as the default start ID until a /k overrides it.
        /// </summary>
        private void ReadProperty()
        {
            this._listStyleManager.ListStyleIDType = EnvironmentSetting.Instance.ListStyleIDType;
            this._listStyleManager.ListStyleIDDigitNum = EnvironmentSetting.Instance.ListStyleIDDigitNum;
            this._listStyleManager.ListStartID = this._listStyleManager.ListID;
        }
    }
}
