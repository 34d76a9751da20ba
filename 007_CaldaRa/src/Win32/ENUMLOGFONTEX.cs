using System.Runtime.InteropServices;

namespace CaldaRa.Win32
{
  /// <summary>
  /// LOGFONTを格納するフォント情報
  /// </summary>
  /// <remarks>
  /// http://pinvoke.net/default.aspx/gdi32/Enumfonts.html
  /// 
  /// Must be declared to CharSet auto. LOGFONT contains type-string fields. Required for EnumFontFamiliesEx in -gdi32-
  /// </remarks>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct ENUMLOGFONTEX
  {
    /// <summary>
    /// Must stay first: EnumFontFamiliesEx fills this struct by field order.
    /// </summary>
    public LOGFONT elfLogFont;
    /// <summary>
    /// Fixed 64-character buffer; CharSet.Auto picks the character width to match the native
    /// struct.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string elfFullName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string elfStyle;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string elfScript;
  }
}
