/*
 * Mirrors the Win32 FONTSIGNATURE layout: four Unicode-subset ints, then two code-page ints,
 * marshaled inline.
 */
using System.Runtime.InteropServices;

namespace CaldaRa.Win32
{
  /// <summary>
  /// フォントの文字集合の有無の識別
  /// </summary>
  public struct FONTSIGNATURE
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    private int[] fsUsb;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    private int[] fsCsb;
  }
}
