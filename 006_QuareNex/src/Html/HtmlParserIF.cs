/*
 * Contract for a parser: set a file path, then get the root tag and tag count.
 */
namespace QuareNex.Html
{
    public interface HtmlParserIF
    {
        string HtmlFilePath
        {
            set;
        }
        int TagCount
        {
            get;
        }

        Tag GetHtmlTag();
    }
}
