/*
 * Thin subclass that re-exposes the CaldaRa progress-event arguments in this program's namespace
 * and adds no members.
 */
namespace WordProcTool.Events
{
	/// <summary>
	/// 変換進行状況イベントの情報(CaldaRa.Events.ProceedingEventArgs と同じ)
	/// </summary>
	public class ProceedingEventArgs : CaldaRa.Events.ProceedingEventArgs
	{
		public ProceedingEventArgs(int aTargetCount, int aCurrentCount, string aMessage)
			: base(aTargetCount, aCurrentCount, aMessage)
		{
		}
	}
}
