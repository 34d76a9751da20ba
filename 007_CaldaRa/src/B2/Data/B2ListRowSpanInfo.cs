/*
 * Holds one span record: a start and end position as doubles, a column span count and a pair of
 * line indexes, all set through plain properties with no checks. Instances sort by StartPosition
 * alone, either through the untyped CompareTo or through the typed comparer returned by
 * sortStartPositionAscending. EndPosition and the other fields never affect the order.
 */
using System;
using System.Collections.Generic;

namespace CaldaRa.B2.Data
{
    /// <summary>
    /// RowSpanΩ–§Œ§◊§Í•∑•Á•Û§Ú∏´Ã—§Ø§Î°¢TableÀ‡ªˆ»Ω∏ﬂ§À√÷°Ù§∑§∆§§§Î•Ï•≥°º•…
    /// </summary>
    public class B2ListRowSpanInfo : IComparable
    {
        //  [.¿ÏKØÑ
        private double _startPosition;
        //  [.¿’„Ü
        private double _endPosition;

        //  colSpanΩ–≤ØÕ◊∞˜
        private int _colSpan;

        // Table≤Ûº∆µÿ§À§Œπ‘Ω–Ω“Œ÷
        private int _startLineIndex;
        private int _endLineIndex;

        public B2ListRowSpanInfo()
        {
        }

        public double StartPosition
        {
            get
            {
                return _startPosition;
            }
            set
            {
                _startPosition = value;
            }
        }

        public double EndPosition
        {
            get
            {
                return _endPosition;
            }
            set
            {
                _endPosition = value;
            }
        }

        public int ColSpan
        {
            set { _colSpan = value; }
            get { return _colSpan; }
        }

        public int StartLineIndex
        {
            set { this._startLineIndex = value; }
            get { return _startLineIndex; }
        }

        public int EndLineIndex
        {
            set { _endLineIndex = value; }
            get { return _endLineIndex; }
        }

        /// <summary>
        /// Builds a multi-line dump with one "name : value" line per field, each ended by CRLF, for
        /// debugging output.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "StartPostion : " + _startPosition + "\r\n";
            str += "EndPosition : " + _endPosition + "\r\n";
            str += "ColSpan : " + _colSpan + "\r\n";
            str += "StartLineIndex : " + _startLineIndex + "\r\n";
            str += "EndLineIndex : " + _endLineIndex + "\r\n";
            return str;
        }

        /// <summary>
        /// sort∏¸
        /// </summary>
        /// <param name="obj">»˛¿∏</param>
        /// <returns>1: ¿ﬂø Û0: ∆µ |-1: ¿ﬂø∑</returns>
        public int CompareTo(object obj)
        {
            // Any object that is not a B2ListRowSpanInfo, null included, yields 0, so it counts as
            // equal instead of raising an exception.
            if (!(obj is B2ListRowSpanInfo))
            {
                return 0;
            }

            B2ListRowSpanInfo rowSpanInfoTemp = (B2ListRowSpanInfo)obj;
            // Position§«Ωº»÷æÆ⁄°§
            if (StartPosition > rowSpanInfoTemp.StartPosition)
            {
                return 1;
            }
            else if (StartPosition == rowSpanInfoTemp.StartPosition)
            {
                return 0;
            }
            else if (StartPosition < rowSpanInfoTemp.StartPosition)
            {
                return -1;
            }
            // Reached only when a NaN position takes part, because then none of the three tests
            // above holds; NaN thus counts as equal to every position.
            return 0;
        }

        /// <summary>
        /// Returns a new comparer on each call, for List&lt;T&gt;.Sort and similar typed APIs; it
        /// sorts ascending by StartPosition, e.g. starts 3.5, 1.0, 2.0 come out as 1.0, 2.0, 3.5.
        /// </summary>
        public static IComparer<B2ListRowSpanInfo> sortStartPositionAscending()
        {
            return new sortStartPositionAscendingHelper();
        }

        private class sortStartPositionAscendingHelper : IComparer<B2ListRowSpanInfo>
        {
            /// <summary>
            /// Neither argument is null-checked; equal starts, or a NaN start, give 0, the same
            /// result CompareTo gives.
            /// </summary>
            public int Compare(B2ListRowSpanInfo x, B2ListRowSpanInfo y)
            {
                if (x.StartPosition > y.StartPosition)
                {
                    return 1;
                }
                else if (x.StartPosition < y.StartPosition)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
