/*
 * Base for work run through Execute that reports to a given control.
 */
using System.Windows.Forms;

namespace B2MathTextConverter
{
	public abstract class AbstractExecutor
	{
		protected Control control;
		public abstract void Execute();
		public AbstractExecutor(Control control)
		{
			this.control = control;
		}
	}
}
