/*
 * Carries one processed document's metadata (authors, dates, paths, page layout) together with the
 * FileNameManager that holds its work and output paths. The constructor only builds the
 * FileNameManager; the processor fills in the metadata properties afterwards from the opened
 * document.
 */
namespace WordProcTool.Word.Data
{
	public class WordDocInfo
	{
		// ************** 非公開メンバ変数 *************
		// 作成者。
		private string _author;
		// 最終編集者。
		private string _lastAuthor;
		// 作成日時。
		private string _creationDate;
		// 最終編集日時。
		private string _lastSaveTime;
		// Wordファイルの絶対パス（ファイル名を含む）。
		private string _fullName;
		// Wordファイルのファイル名。
		private string _wordFileName;
		// Word文書の 1 行当たりの最大文字数。
		private float _chars;
		// Word文書の 1 ページ当たりの最大行数。
		private float _lines;

		/// <summary>
		/// Owns this document's temporary work folder; calling its Clean removes that folder.
		/// </summary>
		private FileNameManager _fileNameManager;

		// ************** コンストラクタ *************
		/// <summary>
		/// WordDocInfoのインスタンスを初期化します。
		/// </summary>
		/// <param name="wordFileName">Wordファイル名。</param>
		public WordDocInfo(string wordFileName, string outDirectory, bool convertDocxToDoc)
		{
			// Building the FileNameManager creates a temporary folder on disk at once, so each
			// WordDocInfo constructed leaves a folder behind until Clean is called.
			this._fileNameManager = new FileNameManager(wordFileName, outDirectory, convertDocxToDoc);
		}


		#region プロパティ
		public string Author
		{
			get
			{
				return this._author;
			}
			set
			{
				this._author = value;
			}
		}
		public string LastAuthor
		{
			get
			{
				return this._lastAuthor;
			}
			set
			{
				this._lastAuthor = value;
			}
		}
		public string CreationDate
		{
			get
			{
				return this._creationDate;
			}
			set
			{
				this._creationDate = value;
			}
		}
		public string LastSaveTime
		{
			get
			{
				return this._lastSaveTime;
			}
			set
			{
				this._lastSaveTime = value;
			}
		}
		/// <summary>
		/// Set from the opened document, which is the copy, so this path points into the work
		/// folder rather than at the source.
		/// </summary>
		public string FullName
		{
			get
			{
				return this._fullName;
			}
			set
			{
				this._fullName = value;
			}
		}
		public string WordFileName
		{
			get
			{
				return this._wordFileName;
			}
			set
			{
				this._wordFileName = value;
			}
		}
		/// <summary>
		/// Filled from the document's PageSetup characters-per-line value; Lines is filled from
		/// lines-per-page the same way.
		/// </summary>
		public float Chars
		{
			get
			{
				return this._chars;
			}
			set
			{
				this._chars = value;
			}
		}
		public float Lines
		{
			get
			{
				return this._lines;
			}
			set
			{
				this._lines = value;
			}
		}
		public FileNameManager FileNameManager
		{
			get
			{
				return this._fileNameManager;
			}
			set
			{
				this._fileNameManager = value;
			}
		}
		#endregion
	}
}
