using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{
	/// <summary>
    /// Extension of the <code>AbstractStateAdaptor</code> implementing a adaptor modifying 
    /// properties of Windows Forms controls and menu items based on a binary state.
    /// A typical use is to disable buttons based upon a state.
	/// </summary>
	public class WinFormsEnabledAdapter : AbstractStateAdapter
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsEnabledAdapter));

		/// <summary>
		/// Default constructor
		/// </summary>
		public WinFormsEnabledAdapter()
		{
		}

		/// <summary>
		/// Constructor initializing the state passed to Enable/Disable appropriate passive
		/// XForms controls.
		/// </summary>
		/// <param name="state">state to initialize adaptor with</param>
		public WinFormsEnabledAdapter(IState state) : base(state)
		{
		}

		/// <summary>
		/// Internal method used to accelerate the setting of enabled on the specified control. This 
		/// special method is necessary since the class accepts more than one type of argument for target.
		/// </summary>
		/// <param name="target">target of this adaptor</param>
		/// <param name="enabled">boolean flag controlling either method Enable/Disable visually</param>
		protected override void AdjustInitialState(object target, bool enabled)
		{
			ProcessStateChange(target, enabled);
		}

        /// <summary>
        /// Internal method applying the state to the target: a tab control gets a bold or regular
        /// font and a cancelling handler on its selected page, other controls and menu items
        /// get enabled or disabled.
        /// </summary>
        /// <param name="target">target of this adaptor</param>
        /// <param name="enabled">enabled state</param>
		protected override void ProcessStateChange(object target, bool enabled)
		{
            Control control = target as Control;
            if (control != null)
            {
                if (control is TabControl)
                {
                    if (enabled)
                    {
                        //show the tab control in bold
                        Font canvas = control.Font;
                        control.Font = new System.Drawing.Font(canvas.FontFamily, canvas.SizeInPoints, System.Drawing.FontStyle.Bold);

                        //remove the cancelling handler from the selected page
                        TabControl tabControl = (TabControl)control;
                        TabPage tabPage = tabControl.SelectedTab;
                        TypeDescriptor.GetEvents(tabPage)["Validating"].RemoveEventHandler(tabPage, new System.ComponentModel.CancelEventHandler(CancelEvent));
                    }
                    else
                    {
                        //show the tab control in regular style and attach the cancelling handler to the selected page
                        Font canvas = control.Font;
                        control.Font = new System.Drawing.Font(canvas.FontFamily, canvas.SizeInPoints, System.Drawing.FontStyle.Regular);

                        TabControl tabControl = (TabControl)control;
                        TabPage tabPage = tabControl.SelectedTab;
                        TypeDescriptor.GetEvents(tabPage)["Validating"].AddEventHandler(tabPage, new System.ComponentModel.CancelEventHandler(CancelEvent));
                    }
                }
                // handle Control objects
                else
				{
                    control.Enabled = enabled;
                }
            }
            else
			{
                // handle MenuItem objects
                MenuItem menuItem = target as MenuItem;
                if (menuItem != null)
                {
                    menuItem.Enabled = enabled;
                }
                else
				{
					throw new ArgumentException("Target is no Control, but a: " + target, "target");
				}
			}
		}

        private static void CancelEvent(Object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
