/*
 * Mirrors Win32 NEWTEXTMETRICEX for EnumFontFamiliesEx callbacks; field order must match the
 * native layout.
 */
using System.Runtime.InteropServices;

namespace CaldaRa.Win32
{
  /// <summary>
  /// テキスト メトリック情報を格納
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct NEWTEXTMETRICEX
  {
    public NEWTEXTMETRIC ntmTm;
    public FONTSIGNATURE ntmFontSig;
  }
}
