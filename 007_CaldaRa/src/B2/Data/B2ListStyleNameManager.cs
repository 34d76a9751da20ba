/*
 * Builds style names for a table's start, rows, cells and cell continuations by appending fixed
 * suffixes to a base name. The base name defaults to "表" plus the current ID kept by
 * ListStyleIDManager.
 */
using CaldaRa.B2.Data;
using CaldaRa.Utils;

namespace CaldaRa.B2.Data
{
  public class B2ListStyleNameManager : ListStyleIDManager
  {
    public B2ListStyleNameManager()
    {
    }

    public string GetNewListName()
    {
      return this.GetNewListName("表" + _listID);
    }

    public string GetNewListName(string sStyleName)
    {
      return sStyleName + "_開始";
    }

    public string GetNewLineName()
    {
      return this.GetNewLineName("表" + _listID);
    }

    public string GetNewLineName(string sStyleName)
    {
      return sStyleName + "_行";
    }

    public string GetNewColumName(int colNumber, int colSpan, int rowSpan)
    {
      return this.GetNewColumName(colNumber, colSpan, rowSpan, "表" + _listID);
    }

    /// <summary>
    /// The span suffix is added only when a cell spans more than one column or row. For example,
    /// (3, 2, 1, "S") gives "S_こま03_2x1".
    /// </summary>
    public string GetNewColumName(int colNumber, int colSpan, int rowSpan, string sStyleName)
    {
      string sRet = sStyleName + "_こま" + colNumber.ToString("00");
      if ((colSpan > 1) || (rowSpan > 1))
      {
        sRet += "_" + colSpan.ToString() + "x" + rowSpan.ToString();
      }

      return sRet;
    }

    public string GetNewContColumName(int paraNumber, string parentColName)
    {
      string sRet = parentColName;
      sRet += "_k" + paraNumber.ToString("00");

      return sRet;
    }
  }
}
