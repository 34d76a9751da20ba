/*
 * Native rectangle as left, top, right, bottom edges, in that required order.
 */
using System.Runtime.InteropServices;

namespace CaldaRa.Win32
{
  /// <summary>
  /// 矩形の座標
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct RECT
  {
    public int left;
    public int top;
    public int right;
    public int bottom;
  }
}
