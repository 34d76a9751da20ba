/*
 * Sequential layout matches the native WM_COPYDATA payload: user value, byte count, data pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace CaldaRa.Win32
{
  /// <summary>
  /// WM_COPYDATA で他のアプリケーションに渡すデータ
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct COPYDATASTRUCT
  {
    public IntPtr dwData;
    public uint cbData;
    public IntPtr lpData;
  }
}
