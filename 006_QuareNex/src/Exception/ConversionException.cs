/*
 * Exception type for a failed HTML to XML conversion, with constructors for a message alone or for
 * a message plus the underlying exception.
 */
namespace QuareNex.Exception
{
    /// <summary>
    /// HTML→XML 変換の失敗を表す例外
    /// </summary>
    public class ConversionException : System.Exception
    {
        public ConversionException(string message)
            : base(message)
        {
        }

        public ConversionException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
