/*
 * Drives a WizardDialog through three named steps by clicking its Next, Back and Finish buttons.
 * It checks which step is visible and current, and that the steps join the dialog hierarchy below
 * the wizard. It also checks that a disabled step can be enabled again and reached directly.
 */
using System.Windows.Forms;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.service;
using Xunit;

namespace FastForward.Tests.Framework
{
	[Collection("WinForms")]
	public class WizardDialogTests
	{
		/// <summary>
		/// Step answers true to every navigation call and counts how often FinishWizard is called.
		/// </summary>
		public class Step : SimpleDialog, IWizardStepDialog
		{
			public int Finished;

			public bool NextDialog()
			{
				return true;
			}

			public bool PrevDialog()
			{
				return true;
			}

			public bool FinishWizard()
			{
				Finished++;
				return true;
			}
		}

		/// <summary>
		/// Find searches all nested controls for the button name; indexing the empty result throws
		/// when no such button exists.
		/// </summary>
		private static void Click(WizardDialog wizard, string button)
		{
			((Button)wizard.Controls.Find(button, true)[0]).PerformClick();
		}

		[Fact]
		public void NextAndBackMoveThroughTheStepsAndFinishCallsTheStep()
		{
			GuiTestHost host = new GuiTestHost();
			WizardDialog wizard = host.Host(new WizardDialog());
			Step filter = new Step();
			Step ablage = new Step();
			Step ausgabe = new Step();
			wizard.AddWizardStep("Filter", filter);
			wizard.AddWizardStep("Ablage", ablage);
			wizard.AddWizardStep("dlgAusgabe", ausgabe);
			wizard.EnableWizardStep("dlgAusgabe", false);
			host.Show();
			try
			{
				Assert.True(filter.Visible);
				Assert.Same(wizard, ablage.ComplexParent);
				Assert.Same(wizard.Id, DialogManagerBase.Instanz.GetParentForChild(ablage.Id));

				Click(wizard, "_btnNext");
				Assert.True(ablage.Visible);
				Assert.False(filter.Visible);
				Assert.Same(ablage, DialogManagerBase.Instanz.CurrentDialog);

				Click(wizard, "_btnBack");
				Assert.True(filter.Visible);

				Click(wizard, "_btnNext");
				// Next made the second step current again, so Finish counts on that step.
				Click(wizard, "_btnFinish");
				Assert.Equal(1, ablage.Finished);

				wizard.EnableWizardStep("dlgAusgabe", true);
				wizard.NavigateToWizardStep("dlgAusgabe");
				Assert.True(ausgabe.Visible);
				Assert.Equal("Ausgabe", wizard.WizardStepDescription);
			}
			finally
			{
				host.Close();
			}
		}
	}
}
