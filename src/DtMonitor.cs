/*
 * Feeds received text into the monitor row created by GetGridControl, which must run before Rx. An
 * empty string marks the end of a block, so the next text is passed with the flag set to true.
 */
namespace DranoZa
{
    public class DtMonitor : Dt
    {
        private MultiGrid.GridMonitor myRow;

        public override MultiGrid.Grid GetGridControl()
        {
            this.myRow = new MultiGrid.GridMonitor(this);
            return myRow;
        }

        private bool fl_eof = true;
        public DtMonitor() : base(Sl.SLPTR._NOTHING)
        {
        }

        public void Rx(string str)
        {
            if (str == "")
            {
                this.fl_eof = true;
                return;
            }
            this.myRow.AddText(str, this.fl_eof);
            this.fl_eof = false;
        }
    }
}
