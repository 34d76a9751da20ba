/*
 * Interop copy of the native NEWTEXTMETRIC that font enumeration hands back. Field order and types
 * must match the native layout exactly. The char members follow the Auto charset, so their width
 * depends on whether the Unicode or ANSI form is marshaled.
 */
using System.Runtime.InteropServices;

namespace CaldaRa.Win32
{
  /// <summary>
  /// TrueType フォントのテキスト メトリック情報
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct NEWTEXTMETRIC
  {
    public int tmHeight;
    public int tmAscent;
    public int tmDescent;
    public int tmInternalLeading;
    public int tmExternalLeading;
    public int tmAveCharWidth;
    public int tmMaxCharWidth;
    public int tmWeight;
    public int tmOverhang;
    public int tmDigitizedAspectX;
    public int tmDigitizedAspectY;
    public char tmFirstChar;
    public char tmLastChar;
    public char tmDefaultChar;
    public char tmBreakChar;
    public byte tmItalic;
    public byte tmUnderlined;
    public byte tmStruckOut;
    public byte tmPitchAndFamily;
    public byte tmCharSet;
    public uint ntmFlags;
    public uint ntmSizeEM;
    public uint ntmCellHeight;
    public uint ntmAvgWidth;
  }
}
