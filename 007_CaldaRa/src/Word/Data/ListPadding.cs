/*
 * Holds four padding values, top, bottom, left and right, as unparsed strings with no checks or
 * defaults, so each one stays null until it is set.
 */
namespace CaldaRa.Word.Data
{
    public class ListPadding
    {
        // Attr
        private string _top;
        private string _bottom;
        private string _left;
        private string _right;

        #region ---------------Prop---------------------

        public string Top
        {
            set { _top = value; }
            get { return _top; }
        }

        public string Bottom
        {
            set { _bottom = value; }
            get { return _bottom; }
        }

        public string Left
        {
            set { _left = value; }
            get { return _left; }
        }

        public string Right
        {
            set { _right = value; }
            get { return _right; }
        }

        #endregion
    }
}
