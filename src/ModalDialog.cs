/*
 * Runs a common dialog on its own STA thread so the calling thread is not blocked. The result is
 * stored in result, and DialogEvent is raised on that worker thread afterwards. Each instance owns
 * one thread, so ShowDialog can start it only once.
 */
using System.Threading;
using System.Windows.Forms;

namespace DranoZa
{
    public class ModalDialog
    {
        private readonly Thread t;
        public CommonDialog f;
	    public DialogResult result;

        public delegate void DialogEventHandler(ModalDialog d);
	    public event DialogEventHandler DialogEvent;

        public ModalDialog()
        {
            t=new Thread(new ParameterizedThreadStart(ShowSFD));
            t.SetApartmentState(ApartmentState.STA);
        }
        public void ShowDialog(CommonDialog dialog)
        {
            f = dialog;
            t.Start(this);
        }
        private void ShowSFD(object o)
        {
            result=f.ShowDialog();
            if (DialogEvent != null)
                DialogEvent(this);
        }
    }
}
