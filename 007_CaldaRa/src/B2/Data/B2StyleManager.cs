/*
 * Keeps the style definitions of a document in seven lists, one per style kind, and looks up
 * paragraph-level styles by tag name. FindParagraphStyle searches heading styles first, then
 * paragraph styles, then walks each list style's lines and columns, so a name present in more than
 * one place resolves to the first match in that order. Every list is exposed with a setter, so
 * callers may fill the lists directly or swap them out. Clear empties whichever lists are current,
 * and Count adds up their sizes.
 */
using System.Collections.Generic;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// スタイル管理クラス
    /// </summary>
    public class B2StyleManager
    {
        private List<B2HeadingStyle> _headingStyles = new List<B2HeadingStyle>();
        private List<B2ParaStyle> _paraStyles = new List<B2ParaStyle>();
        private List<B2CharStyle> _charStyles = new List<B2CharStyle>();
        private List<B2CharStyle> _crtCharStyles = new List<B2CharStyle>();
        private List<B2ListStyle> _listStyles = new List<B2ListStyle>();
        private List<B2CommentStyle> _commentStyles = new List<B2CommentStyle>();
        private List<B2MacroStyle> _macroStyles = new List<B2MacroStyle>();

        /// <summary>
        /// 段落スタイルのタグの名前(読みの<>の中にある部分)から段落スタイルを探して返す
        /// </summary>
        public object FindParagraphStyle(string className)
        {
            // 見出しスタイルからまず探す
            B2HeadingStyle headingStyle = _headingStyles.Find(hs => hs.Name == className);
            // Find returns the first heading whose Name matches with ordinal, case-sensitive ==,
            // so with duplicate names the earliest added wins. The result is typed object because
            // the match may be a heading, paragraph, list column or continuation style, and
            // callers must check which.
            if(headingStyle != null)
            {
                return headingStyle;
            }

            // 段落スタイルから探す
            B2ParaStyle paraStyle = _paraStyles.Find(ps => ps.Name == className);
            if(paraStyle != null)
            {
                return paraStyle;
            }

            // リストスタイル内を探す
            foreach(B2ListStyle ls in _listStyles)
            {
                foreach(B2ListLine ll in ls.LineList)
                {
                    foreach(B2ListColum lc in ll.ColumList)
                    {
                        // A column's own name is checked before its continuation styles, so if a
                        // column and one of its continuation styles share a name, the column is
                        // returned.
                        if(lc.Name == className)
                        {
                            return lc;
                        }
                        else
                        {
                            foreach(B2ContParaStyle cs in lc.FolColumList)
                            {
                                if(cs.Name == className)
                                {
                                    return cs;
                                }
                            }
                        }
                    }
                }
            }

            // Null means no heading, paragraph, list column or continuation style carries the
            // name. Character, comment and macro styles are never searched here.
            return null;
        }

        #region プロパティ
        public List<B2HeadingStyle> HeadingStyles
        {
            get { return _headingStyles; }
            set { _headingStyles = value; }
        }

        public List<B2ParaStyle> ParaStyles
        {
            get { return _paraStyles; }
            set { _paraStyles = value; }
        }

        public List<B2CharStyle> CharStyles
        {
            get { return _charStyles; }
            set { _charStyles = value; }
        }

        /// <summary>
        /// ブロック内で定義された文字スタイルのリスト
        /// </summary>
        public List<B2CharStyle> CrtCharStyles
        {
            get { return _crtCharStyles; }
            set { _crtCharStyles = value; }
        }

        public List<B2ListStyle> ListStyles
        {
            get
            {
                return _listStyles;
            }
            set
            {
                _listStyles = value;
            }
        }

        public List<B2CommentStyle> CommentStyles
        {
            get { return _commentStyles; }
            set { _commentStyles = value; }
        }

        public List<B2MacroStyle> MacroStyles
        {
            get { return _macroStyles; }
            set { _macroStyles = value; }
        }

        #endregion

        /// <summary>
        /// すべて削除する
        /// </summary>
        public void Clear()
        {
            // Clears the lists in place, so any list reference a caller took through the getters
            // also becomes empty.
            _headingStyles.Clear();
            _paraStyles.Clear();
            _charStyles.Clear();
            _crtCharStyles.Clear();
            _listStyles.Clear();
            _commentStyles.Clear();
            _macroStyles.Clear();
        }

        public int Count
        {
            get
            {
                // Each list style counts as one, however many lines and columns it holds. Example:
                // 2 headings, 3 paragraph styles and 1 list style with 4 columns give 6.
                return _headingStyles.Count
                    + _paraStyles.Count 
                    + _charStyles.Count
                    + _crtCharStyles.Count 
                    + _listStyles.Count
                    + _commentStyles.Count
                    + _macroStyles.Count;
            }
        }
    }
}
