using System;

namespace CaldaRa.Win32
{
  /// <summary>
  /// EnumFontFamiliesExのコールバック関数
  /// </summary>
  public delegate Int32 EnumFontFamExProcDelegate(IntPtr lpelfe, IntPtr lpntme, Int32 FontType, Int32 lParam);
}
