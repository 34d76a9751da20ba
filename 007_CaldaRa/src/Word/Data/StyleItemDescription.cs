/*
 * Loads a table of style item names and description texts from an embedded resource when
 * constructed, and the indexer looks names up in it. An unknown name returns an empty string,
 * while a null or empty name throws.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Reflection;

namespace CaldaRa.Word.Data {
	/// <summary>
	/// スタイル項目の説明文を返す
	/// </summary>
	public class StyleItemDescription {
		
		private Dictionary<string, string> _styleDesc = new Dictionary<string, string>();
		
		// -----------------------------------------------------------------
		// コンストラクタ
		// -----------------------------------------------------------------
		public StyleItemDescription() {
			ReadStyleDescriptionText();
		}

		private void ReadStyleDescriptionText() {
			Assembly assembly = Assembly.GetExecutingAssembly();
			StreamReader sr = null;
			try {
				// Read with the system default encoding. If the resource is missing or reading
				// fails, the catch swallows the error, leaving the map empty or holding the lines
				// read so far.
				sr = new StreamReader(assembly.GetManifestResourceStream("CaldaRa.Resources.WordStyleItemDescription.txt"), Encoding.Default);  

				string line;
				while ((line = sr.ReadLine()) != null) {
					// Blank lines and lines that start with a comma are skipped.
					if (line.Length == 0 || line[0]	== ',') { continue; }

					string[] cols = line.Split('\t');
					// Only lines with exactly one tab are used, and when a name repeats, the first
					// line for it wins.
					if (cols.Length == 2 && !_styleDesc.ContainsKey(cols[0])) {//重複を避ける
						_styleDesc.Add(cols[0], cols[1]);
					}
				}
			}catch{

			} finally {
				if(sr != null) { sr.Close(); }
			}
 
		}

		// -----------------------------------------------------------------
		// 指定されたスタイル項目の説明文を返す
		// -----------------------------------------------------------------
		public string this[string styleItem] {
			get {
				if (styleItem == null) {
					throw new ArgumentNullException("スタイル項目名 が null です。");
				}

				if (styleItem.Length == 0) {
					throw new ArgumentException("スタイル項目名 が空です。");
				}

				if (_styleDesc.ContainsKey(styleItem)) {
					return _styleDesc[styleItem];
				}

				return "";
			}
		}
	}
}
