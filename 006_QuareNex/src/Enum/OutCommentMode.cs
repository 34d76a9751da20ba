/*
 * Declares an enum of four named values: Comment, CDATA, Delete and TOLI.
 */
using System;

namespace QuareNex.Enum
{
    public enum OutCommentMode
    {
        Comment, CDATA, Delete, TOLI
    }
}
