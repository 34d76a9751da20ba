/*
 * Carries progress as two plain settable integers, a target count and a current value, in an
 * EventArgs subclass; nothing ties the two together, so a current value above the target is stored
 * as given.
 */
using System;

namespace QuareNex.Event
{
    public class ProgressInfoEventArgs : EventArgs
    {
        private int tCnt;
        private int cVal;

        public int TargetCount
        {
            get
            {
                return this.tCnt;
            }
            set
            {
                this.tCnt = value;
            }
        }

        public int CurrentValue
        {
            get
            {
                return this.cVal;
            }
            set
            {
                this.cVal = value;
            }
        }
    }
}
