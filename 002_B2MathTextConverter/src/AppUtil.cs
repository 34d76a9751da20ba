using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using B2MathTextConverter.Win32;

namespace B2MathTextConverter
{
	/// <summary>
	/// application utilities
	/// </summary>
	public sealed class AppUtil
	{
		/// <summary>
		/// determine whether visual style is effect or not
		/// </summary>
		/// <returns>is visual style effect</returns>
		public static bool IsVisualStyle()
		{
			// OSが対応しているかどうか
			if (!VisualStyleInformation.IsSupportedByOS)
			{
				return false;
			}

			// ユーザーが有効にしているかどうか
			if (!VisualStyleInformation.IsEnabledByUser)
			{
				return false;
			}

			// VisualStyleStateを確認
			if (Application.VisualStyleState != VisualStyleState.ClientAndNonClientAreasEnabled
				&& Application.VisualStyleState != VisualStyleState.ClientAreaEnabled)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// return assocated application is
		/// </summary>
		/// <param name="fileName">Source File</param>
		/// <param name="programName">Assosicated Application file name</param>
		/// <returns>associaed application exist or not</returns>
		public static bool GetProgramName(string fileName, ref string programName)
		{
			bool flg = false;

			try
			{
				programName = "";
				if (File.Exists(fileName) == false)
				{
					return false;
				}
				// FindExecutable returns a value above 32 on success.
				StringBuilder buffer = new StringBuilder(255);
				int result = SHELL32.FindExecutable(fileName, null, buffer);
				if (result > 32)
				{
					programName = buffer.ToString();
					flg = true;
				}
			}
			catch
			{
				flg = false;
			}
			return flg;
		}
	}
}
