using com.mivenia.framework.gui;
using com.mivenia.FastForward.Dialogs.Constants;
using com.mivenia.FastForward.Dialogs.Export;
using com.mivenia.FastForward.Interfaces;

namespace com.mivenia.FastForward.Dialogs.Service
{
	/// <summary>
	/// Root service answering for each dialog the business object of the export wizard it belongs to:
	/// all wizards share one Outlook adapter, so each step asks through this which results are its own.
	/// A dialog outside the export wizards belongs to the batch status (Status).
	/// </summary>
	public class CurrentBOService : ICurrentBOService
	{
		private static dlgExport Wizard(DialogBase dialog)
		{
			for (DialogBase d = dialog; d != null; d = d.ComplexParent)
			{
				if (d is dlgExport)
				{
					return (dlgExport)d;
				}
			}
			return null;
		}

		public FastForwardDialogNames.FastForwardDialog GetCurrentBusinessObject(DialogBase dialog)
		{
			dlgExport wizard = Wizard(dialog);
			return wizard != null ? wizard.BusinessObject : FastForwardDialogNames.FastForwardDialog.Status;
		}

		/// <summary>
		/// An input of the dialog's wizard changed: its result no longer holds.
		/// </summary>
		public void ErgebnisVerwerfen(DialogBase dialog)
		{
			dlgExport wizard = Wizard(dialog);
			if (wizard != null)
			{
				wizard.ErgebnisVerwerfen();
			}
		}
	}
}
