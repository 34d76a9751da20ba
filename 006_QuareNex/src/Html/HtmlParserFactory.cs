/*
 * Creates a new HtmlParserImpl on every call and returns it as the parser interface.
 */
using QuareNex.Html;

namespace QuareNex.Html
{
	public static class HtmlParserFactory
	{
		public static HtmlParserIF GetInstance()
		{
			return new HtmlParserImpl();
		}
	}
}
