/*
 * Extends the cell style with the working data needed while a table is analysed: the cell's
 * running index, row index and in-row index, and its start and end positions in pt. Static factory
 * methods return comparers over these values for sorting methods that take an IComparer. Each
 * comparer wraps a comparison delegate in the private sortHelper.
 */
using System;
using System.Collections.Generic;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// 表の解析中に使うこまの情報（位置はpt）
    /// </summary>
    public class B2ListColumInfo : B2ListColum
    {
        // 表全体での通し番号
        private int _columIndex;
        // 行番号（1から）
        private int _lineIndex;
        // 行内の番号
        private int _rowIndex;
        /// <summary>
        /// Positions are doubles, so cells at equal positions compare as 0, and their relative
        /// order after an unstable sort such as List.Sort is not fixed.
        /// </summary>
        private double _startPosition;
        private double _endPosition;

        public B2ListColumInfo()
        {
        }

        public int ColumIndex
        {
            get { return _columIndex; }
            set { _columIndex = value; }
        }

        public int LineIndex
        {
            get { return _lineIndex; }
            set { _lineIndex = value; }
        }

        public int RowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }

        public double StartPosition
        {
            get { return _startPosition; }
            set { _startPosition = value; }
        }

        public double EndPosition
        {
            get { return _endPosition; }
            set { _endPosition = value; }
        }

        public static IComparer<B2ListColumInfo> sortStartPositionAscending()
        {
            // The comparers read properties of both arguments directly, so the collection being
            // sorted must not contain null elements.
            return new sortHelper(delegate(B2ListColumInfo x, B2ListColumInfo y) { return x.StartPosition.CompareTo(y.StartPosition); });
        }

        public static IComparer<B2ListColumInfo> sortEndPositionAscending()
        {
            return new sortHelper(delegate(B2ListColumInfo x, B2ListColumInfo y) { return x.EndPosition.CompareTo(y.EndPosition); });
        }

        public static IComparer<B2ListColumInfo> sortEndPositionDescending()
        {
            // Descending order comes from swapping the operands of CompareTo rather than negating
            // the result.
            return new sortHelper(delegate(B2ListColumInfo x, B2ListColumInfo y) { return y.EndPosition.CompareTo(x.EndPosition); });
        }

        public static IComparer<B2ListColumInfo> sortColumIndexAscending()
        {
            return new sortHelper(delegate(B2ListColumInfo x, B2ListColumInfo y) { return x.ColumIndex.CompareTo(y.ColumIndex); });
        }

        public static IComparer<B2ListColumInfo> sortColumIndexDescending()
        {
            return new sortHelper(delegate(B2ListColumInfo x, B2ListColumInfo y) { return y.ColumIndex.CompareTo(x.ColumIndex); });
        }

        /// <summary>
        /// Adapts a Comparison delegate to the IComparer interface, forwarding each Compare call
        /// unchanged.
        /// </summary>
        private class sortHelper : IComparer<B2ListColumInfo>
        {
            private Comparison<B2ListColumInfo> _compare;

            public sortHelper(Comparison<B2ListColumInfo> compare)
            {
                _compare = compare;
            }

            public int Compare(B2ListColumInfo x, B2ListColumInfo y)
            {
                return _compare(x, y);
            }
        }
    }
}
