/*
 * Loads a fixed table that maps style IDs to style names from an embedded resource when the object
 * is built, and looks names up by ID. Each resource line holding an ID and a name separated by a
 * single tab becomes one entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;

namespace CaldaRa.Word.Data
{
    /// <summary>
    /// Wordの標準スタイルの定義を保持するクラス
    /// インデクサを使用して名前を取得可能
    /// </summary>
    public class BuiltInStyle
    {
        /// <summary>
        /// Filled once by the constructor. Keys use the default case-sensitive ordinal string
        /// comparison.
        /// </summary>
        private Dictionary<string, string> _style = new Dictionary<string, string>();

        public BuiltInStyle()
        {
            ReadBuiltInStyleText();
        }

        private void ReadBuiltInStyleText()
        {
            System.Reflection.Assembly myAssem = System.Reflection.Assembly.GetExecutingAssembly();

            StreamReader sr = null;

            try
            {
                // If the resource is absent, the stream is null and the StreamReader constructor
                // throws; the catch below then leaves the table empty. A duplicate ID makes Add
                // throw, which ends the reading but keeps the entries already added.
                sr = new StreamReader(myAssem.GetManifestResourceStream("CaldaRa.Resources.WordBuiltInStyleName.txt"), Encoding.Default);

                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    //空行、および１文字目がコンマのものは読み飛ばす
                    if ((str.Length == 0) || (str[0] == ','))
                    {
                        continue;
                    }

                    string[] pair = str.Split('\t');
                    // Lines with no tab, or with more than one, are ignored; for example,
                    // "A\tB\tC" splits into three parts and is skipped.
                    if (pair.Length == 2)
                    {
                        _style.Add(pair[0], pair[1]);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// スタイルID(定義済み定数)に該当する標準スタイル名を返すインデクサ
        /// </summary>
        /// <param name="styleID">スタイルID</param>
        /// <returns>Wordスタイル名</returns>
        public string this[string styleID]
        {
            get
            {
                // Null and empty IDs throw, but an unknown ID returns an empty string instead, so
                // callers must check for an empty result.
                if (styleID == null)
                {
                    throw new ArgumentNullException("スタイルID が null です。");
                }
                if (styleID.Length == 0)
                {
                    throw new ArgumentException("スタイルID が空です。");
                }

                //存在すれば値を返す
                if (_style.ContainsKey(styleID))
                {
                    return _style[styleID];
                }
                //存在しなければ空文字を返す
                return "";
            }
        }
    }
}
