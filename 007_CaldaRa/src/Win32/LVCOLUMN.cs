/*
 * Native list-view column descriptor for interop; mask says which members are valid, and pszText
 * marshals by the Auto charset.
 */
using System.Runtime.InteropServices;

namespace CaldaRa.Win32
{
  /// <summary>
  /// リストビューの列の属性
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct LVCOLUMN
  {
    public uint mask;
    public int fmt;
    public int cx;
    public string pszText;
    public int cchTextMax;
    public int iSubItem;
    public int iImage;
    public int iOrder;
  }
}
