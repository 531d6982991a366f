/*
 * Exposes a status-strip progress bar and its cancel label as a service whose visibility and
 * percentage can be set from any thread. Calls that arrive off the UI thread are re-posted with
 * BeginInvoke on the parent form and run again there. A click on the cancel label is forwarded to
 * subscribers of Cancelled.
 */
using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.gui.service
{
    public class ProgressbarService : IApplicationService, IProgressbarService 
    {

        private static readonly ILog _logger = LogManager.GetLogger(typeof(ProgressbarService));
        /// <summary>
        /// Delegate shapes that let SetVisible and Percent post themselves back through
        /// BeginInvoke.
        /// </summary>
        private delegate void SetBoolDelegate(bool b);
        private delegate void SetIntDelegate(int n);

        public event ProgressCancelled Cancelled;

        public ProgressbarService(ToolStripProgressBar progressBar, ToolStripStatusLabel btnCancel, Form parentDialog)
        {
            using (LogManager.GetTracer(_logger))
            {
                _progressBar = progressBar;
                _btnCancel = btnCancel;
                _parent = parentDialog;
                // Subscribed once, here; the label's Click is the only thing that raises
                // Cancelled, and it passes the label as sender.
                btnCancel.Click += new EventHandler(btnCancel_Click);
            }
        }


        private void OnProgressCancelled(object sender, EventArgs e)
        {
            if (Cancelled != null)
                Cancelled(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                OnProgressCancelled(sender, e);
            }
        }


        private ToolStripProgressBar _progressBar;
        private ToolStripStatusLabel _btnCancel;
        private Form _parent;
        
        
        public bool Visible
        {
            get { using (LogManager.GetTracer(_logger)) { return _progressBar.Visible; } }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    // Skips the marshalled call when the bar already shows the requested state.
                    if (value != _progressBar.Visible)
                    {
                        SetVisible(value);
                    }
                }
            }
        }

        private void SetVisible(bool b)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (_parent.InvokeRequired)
                {
                    // Queues the same call on the form's thread and returns without waiting, so
                    // the bar and label change later, in the order the calls were posted.
                    _parent.BeginInvoke(new SetBoolDelegate(SetVisible), new object[] { b });
                    return;
                }

                _progressBar.Visible = b;
                // The cancel label is always shown and hidden together with the bar.
                _btnCancel.Visible = b;
            }
        }



        public void Percent(int percent)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (_parent.InvokeRequired)
                {
                    _parent.BeginInvoke(new SetIntDelegate(Percent), new object[] { percent });
                    return;
                }
                // Reached only on the UI thread; a value outside the bar's Minimum to Maximum
                // range makes ToolStripProgressBar throw ArgumentOutOfRangeException there.
                _progressBar.Value = percent;
            }
        }

    }
}
