/*
 * Holds the state gathered about one Word document during conversion: its author and date
 * metadata, the XML documents for converted content, styles, footnotes and lists, flags for
 * whether footnotes and lists exist, character and line counts, and helpers for output file naming
 * and color conversion. Apart from FileNameManager, every property starts at its default (null,
 * false or zero) and must be assigned by callers before it is read.
 */
using System.Collections.Generic;
using System.Xml;

using TaldaFen;

namespace CaldaRa.Word.Data
{
    public class WordDocInfo
    {
        private string _author;
        private string _lastAuthor;
        private string _creationDate;
        private string _lastSaveTime;
        private string _fullName;
        private string _wordFileName;
        private XmlDocument _convXmlDoc;
        private XmlDocument _styleXmlDoc;
        private XmlDocument _footNoteXmlDoc;
        private XmlDocument _listXmlDoc;
        /// <summary>
        /// These flags are stored apart from FootNoteXmlDoc and ListXmlDoc, and nothing in this
        /// class keeps a flag and its document consistent.
        /// </summary>
        private bool _existsFootNote;
        private bool _existsList;
        private float _chars;
        private float _lines;
        private FileNameManager _fileNameManager;
        /// <summary>
        /// No converter is created here, so ColorConverter stays null until a caller assigns one.
        /// </summary>
        private HtmlColorConverter _colorConverter;

        private List<string> _B2ListTextFileNames = new List<string>();
        private List<string> _B2FootNoteTextFileNames = new List<string>();



        /// <summary>
        /// Chains to the three-argument constructor with an empty output file header, so both
        /// constructors build the FileNameManager the same way.
        /// </summary>
        public WordDocInfo(string wordFileName, string outDirectory)
            :this(wordFileName,outDirectory,"")
        {

        }

        public WordDocInfo(string wordFileName, string outDirectory, string outFileHeader)
        {
            // The wordFileName argument only feeds the name manager; the WordFileName property is
            // not set from it and stays null until assigned.
            _fileNameManager = new FileNameManager(wordFileName, outDirectory, outFileHeader);

        }



        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public string LastAuthor
        {
            get { return _lastAuthor; }
            set { _lastAuthor = value; }
        }

        public string CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        public string LastSaveTime
        {
            get { return _lastSaveTime; }
            set { _lastSaveTime = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }


        public string WordFileName
        {
            get { return _wordFileName; }
            set { _wordFileName = value; }
        }


        public XmlDocument ConvXmlDoc
        {
            get { return _convXmlDoc; }
            set { _convXmlDoc = value; }
        }

        public XmlDocument StyleXmlDoc
        {
            get { return _styleXmlDoc; }
            set { _styleXmlDoc = value; }
        }

        public XmlDocument FootNoteXmlDoc
        {
            get { return _footNoteXmlDoc; }
            set { _footNoteXmlDoc = value; }
        }

        public XmlDocument ListXmlDoc
        {
            get { return _listXmlDoc; }
            set { _listXmlDoc = value; }
        }

        public bool ExistsFootNote
        {
            get { return _existsFootNote; }
            set { _existsFootNote = value; }
        }

        public bool ExistsList
        {
            get { return _existsList; }
            set { _existsList = value; }
        }

        public float Chars
        {
            get { return _chars; }
            set { _chars = value; }
        }

        public float Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        /// <summary>
        /// The setter lets callers replace the manager built in the constructor, and later file
        /// naming then uses the replacement.
        /// </summary>
        public FileNameManager FileNameManager
        {
            get { return _fileNameManager; }
            set { _fileNameManager = value; }
        }

        public HtmlColorConverter ColorConverter
        {
            get { return _colorConverter; }
            set { _colorConverter = value; }
        }

    }
}
