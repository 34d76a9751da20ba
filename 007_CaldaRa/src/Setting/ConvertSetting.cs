/*
 * Holds the options for one conversion run, with a nested OptionSetting, as public properties that
 * an XML serializer can write and read. Init resets the top-level fields to defaults, and InitAll
 * also resets the nested options. Copies come from MemberwiseClone: ShallowCopy shares the nested
 * OptionSetting object, while DeepCopy gives the copy its own. Equality compares the conversion
 * fields and the nested options but leaves out Version and SettingFileName, so two settings from
 * different files with different versions can still be equal.
 */
using System;
using System.Xml.Serialization;
using CaldaRa.Setting.Option;

namespace CaldaRa.Setting
{
    /// <summary>
    /// Word->B2•¥§J§Ë≤Õ¿…¡Ôº∆
    /// </summary>
    public class ConvertSetting : ICloneable
    {
        // Settingªˆ¿…¡˙¶WýW
        [NonSerialized]
        private string _settingFileName;

        // App¡ÈΩp
        private string _version;

        // ˝W¬‡§Ë≤ı¥∫±
        private int _convertMode;

        // $ÄüÔ•Ñ¬⁄°Ù
        private bool _openB2After;

        // ˚WÒÖB2Docª˜¿…
        private string _rootB2Doc;

        // Sectionº–Êw∫Ÿ
        private bool _specifySection;
        private string _sectionName;

        // §…ÙÖ¿ý¶CÔº∆¿…
        private string _outDirectory;

        // §…ÙÖ¿ý√J§P
        private bool _saveIdenticalWord;

        // ºÙ˝WÕ÷°Ù
        private OptionSetting _optionSetting = new OptionSetting();

        public ConvertSetting()
        {
        }

        public void Init()
        {
            // Version, SettingFileName and the nested options keep their values; after Init,
            // OpenB2After is true, both flags are false and each string field set here is empty.
            _convertMode = 0;

            _openB2After = true;

            _rootB2Doc = "";

            _specifySection = false;
            _sectionName = "";

            _outDirectory = "";
            _saveIdenticalWord = false;
        }

        public void InitAll()
        {
            Init();
            // The nested options are reset in place, so a ShallowCopy that shares the same object
            // sees the reset too.
            _optionSetting.Init();
        }

        /// <summary>
        /// µ‹Ã⁄∆aøÚΩ∆
        /// </summary>
        /// <returns></returns>
        public ConvertSetting ShallowCopy()
        {
            // The copy shares this instance's OptionSetting, so a change made through one is seen
            // by the other; the string fields are immutable, so sharing them has no such effect.
            return Clone() as ConvertSetting;
        }

        /// <summary>
        /// ¿ÌÃ⁄∆aøÚΩ∆
        /// </summary>
        /// <returns></returns>
        public ConvertSetting DeepCopy()
        {
            ConvertSetting copy = Clone() as ConvertSetting;
            // Replaces the reference Clone copied with a separate object made by
            // OptionSetting.DeepCopy, so later changes to either side's options stay apart.
            copy.OptionSetting = _optionSetting.DeepCopy();
            return copy;
        }

        #region ---------------µL ---------------------------

        ///<summary>
        /// ¥©≈∫ÒÒ˜æ√J
        /// </summary>
        public static bool operator ==(ConvertSetting x, ConvertSetting y)
        {
            // ReferenceEquals is used because a == null test here would call this same operator
            // again and recurse without end.
            bool isXNull = ReferenceEquals(x, null);
            bool isYNull = ReferenceEquals(y, null);

            if (isXNull && isYNull)
            {
                return true;
            }

            if (isXNull || isYNull)
            {
                return false;
            }

            // Two nulls are equal and null never equals an instance; otherwise the field-by-field
            // Equals decides.
            return x.Equals(y);
        }

        ///<summary>
        /// ¥©◊‡ÒÒ˜æ√J
        /// </summary>
        public static bool operator !=(ConvertSetting x, ConvertSetting y)
        {
            bool isXNull = ReferenceEquals(x, null);
            bool isYNull = ReferenceEquals(y, null);

            if (isXNull && isYNull)
            {
                return false;
            }

            if (isXNull || isYNull)
            {
                return true;
            }

            return !x.Equals(y);
        }

        /// <summary>
        /// ¥Û¥ª§j∏SµÓ
        /// </summary>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // null J°û ¥©n§g
            if (obj == null || GetType() != obj.GetType())
            {
                // The exact runtime types must match, so an instance of a derived type never
                // equals a ConvertSetting, even with the same field values.
                return false;
            }

            ConvertSetting setting = (ConvertSetting)obj;
            // Version and SettingFileName are not compared. The nested options use OptionSetting's
            // == operator, which means reference equality unless OptionSetting overloads it.
            return (_convertMode == setting._convertMode) &&
               (_openB2After == setting._openB2After) &&
               (_rootB2Doc == setting._rootB2Doc) &&
               (_specifySection == setting._specifySection) &&
               (_sectionName == setting._sectionName) &&
               (_outDirectory == setting._outDirectory) &&
               (_saveIdenticalWord == setting._saveIdenticalWord) &&
               (_optionSetting == setting._optionSetting);
        }

        /// <summary>
        /// ¥Û¥ª§j∏SÒÜØÁº∆
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the same fields that Equals compares. Strings that are null before Init,
            // such as _rootB2Doc, hash as an empty string.
            return _convertMode.GetHashCode() ^
                _openB2After.GetHashCode() ^
                (_rootB2Doc ?? "").GetHashCode() ^
                _specifySection.GetHashCode() ^
                (_sectionName ?? "").GetHashCode() ^
                (_outDirectory ?? "").GetHashCode() ^
                _saveIdenticalWord.GetHashCode() ^
                _optionSetting.GetHashCode();
        }

        #endregion ---------------------------------------------

        #region ---------------≥‹ ¯∫›∫°--------------------

        /// <summary>
        /// §¨≥‹ ¯√‹¬Í
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Lists the fields in the same order as Equals, then appends the nested options' own
            // text; Version and SettingFileName are left out.
            string str = "[Setting]\r\n";
            str += "ConvertMode : " + _convertMode + "\r\n";
            str += "OpenB2After : " + _openB2After + "\r\n";
            str += "RootB2Doc : " + _rootB2Doc + "\r\n";
            str += "SpecifySection : " + _specifySection + "\r\n";
            str += "SectionName : " + _sectionName + "\r\n";
            str += "OutDirectory : " + _outDirectory + "\r\n";
            str += "SaveIdenticalWord : " + _saveIdenticalWord + "\r\n";
            str += "OptionSetting : " + _optionSetting.ToString();

            return str;
        }

        #endregion

        #region ----------------Æˆ†˛√‹¬Í--------------------

        /// <summary>
        /// XmlIgnore keeps the file name out of the XML, and the NonSerialized field attribute does
        /// the same for binary serialization, so the path a setting was loaded from is not written
        /// back into it.
        /// </summary>
        [XmlIgnore]
        public string SettingFileName
        {
            set { _settingFileName = value; }
            get { return _settingFileName; }
        }

        public string Version
        {
            set { _version = value; }
            get { return _version; }
        }

        public int ConvertMode
        {
            set { _convertMode = value; }
            get { return _convertMode; }
        }

        public bool OpenB2After
        {
            set { _openB2After = value; }
            get { return _openB2After; }
        }

        public string RootB2Doc
        {
            set { _rootB2Doc = value; }
            get { return _rootB2Doc; }
        }

        public bool SpecifySection
        {
            set { _specifySection = value; }
            get { return _specifySection; }
        }

        public string SectionName
        {
            set { _sectionName = value; }
            get { return _sectionName; }
        }

        public string OutDirectory
        {
            set { _outDirectory = value; }
            get { return _outDirectory; }
        }

        public bool SaveIdenticalWord
        {
            set { _saveIdenticalWord = value; }
            get { return _saveIdenticalWord; }
        }

        public OptionSetting OptionSetting
        {
            set { _optionSetting = value; }
            get { return _optionSetting; }
        }

        #endregion

        #region ----------------Bridge--------------------

        /// <summary>
        /// ICloneable§Ω∑°ÌºΩ¿…
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies every field, reference fields by reference, the
            // non-serialized file name included.
            return MemberwiseClone();
        }

        #endregion
    }
}
