/*
 * Extends B2ParaStyle with the data of a continuation paragraph in a table cell: an inner name,
 * the Word paragraph style it came from, and the cell's left and right padding. It adds no output
 * or conversion logic of its own, and these fields are plain storage.
 */
using System;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// 表のこまの継続段落スタイル（ParagraphType "CN"、REFはこまのスタイル名）。
    /// 間隙白は LineAttr の左右インデントに加えてあるので、ToB2String は B2ParaStyle のものをそのまま使う
    /// </summary>
    public class B2ContParaStyle : B2ParaStyle
    {
        private string _innerName = "";
        private string _paraStyleName = "";
        private LenSize _paddingLeft = null;
        private LenSize _paddingRight = null;

        public B2ContParaStyle()
        {
        }

        public string InnerName
        {
            get { return _innerName; }
            set { _innerName = value; }
        }

        /// <summary>
        /// 元になったWordの段落スタイル名
        /// </summary>
        public string ParaStyleName
        {
            get { return _paraStyleName; }
            set { _paraStyleName = value; }
        }

        public LenSize PaddingLeft
        {
            get { return _paddingLeft; }
            set { _paddingLeft = value; }
        }

        public LenSize PaddingRight
        {
            get { return _paddingRight; }
            set { _paddingRight = value; }
        }
    }
}
