/*
 * Counts the errors, warnings and infos that dialogs report, keeping a running total per severity,
 * a list of the dialogs that currently have entries, and a map from each dialog to the count it
 * last reported. NoticeAdviceStatus is the only method that changes this state. It maps the
 * reporting dialog to the dialog it is tracked under, replaces that dialog's old count with the
 * new one, and drops dialogs that report zero. It then calls the matching On…Changed method only
 * when the total has changed. The Next…Dialog methods cycle through the lists for navigation,
 * GetMaximalSeverity reads the maps, and the tooltip properties join a total with a label from the
 * resource manager.
 */
using System;
using System.Collections.Generic;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.ressource.interfaces;

namespace com.mivenia.framework.gui.service
{
	/// <summary>
	/// Summary description for ApplicationStatusFacilityService.
	/// </summary>
	public class ApplicationStatusFacilityService : IApplicationStatusFacilityService
	{
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(typeof(ApplicationStatusFacilityService));
		

		/* ---- Instance Members ------------------------------ */

		/// <summary>
		/// IsRunningInDesigner
		/// </summary>
		protected static readonly bool IsRunningInDesigner = System.Windows.Forms.Application.ExecutablePath.ToLower().IndexOf("devenv.exe") >= 0;

		/// <summary>
		/// ressource manager
		/// </summary>
		protected static IResourceManager _resMgr = null;

		/// <summary>
		/// Each total equals the sum of the values in its map, because NoticeAdviceStatus subtracts
		/// a dialog's previous count before adding its new one.
		/// </summary>
		private int _nErrors = 0;
		private int _nWarnings = 0;
		private int _nInfos = 0;

		/// <summary>
		/// The list keeps dialogs in the order they first reported a nonzero count, and
		/// NextErrorDialog cycles in that order; the map holds each dialog's latest count.
		/// </summary>
		private List<DialogBase> _lstErrorDialogs = new List<DialogBase>();
		private Dictionary<DialogBase, int> _mapDialog2CountErrors = new Dictionary<DialogBase, int>();

		/// <summary>
		/// Same pairing as for errors, for warnings.
		/// </summary>
		private List<DialogBase> _lstWarningDialogs = new List<DialogBase>();
		private Dictionary<DialogBase, int> _mapDialog2CountWarnings = new Dictionary<DialogBase, int>();

		/// <summary>
		/// Same pairing as for errors, for infos.
		/// </summary>
		private List<DialogBase> _lstInfoDialogs = new List<DialogBase>();
		private Dictionary<DialogBase, int> _mapDialog2CountInfos = new Dictionary<DialogBase, int>();

		/*---- Implementation -----------------------------------*/


		/// <summary>
		/// New instance
		/// </summary>
		public ApplicationStatusFacilityService()
		{
			// _resMgr is static, so every instance shares it and each construction outside the
			// designer assigns it again.
			if (!IsRunningInDesigner)
			{
				_resMgr = DialogManagerBase.Instanz.GetRootService<com.mivenia.framework.gui.ressource.interfaces.IResourceManager>();
			}
		}


		/// <summary>
		/// CountErrors countchanged
		/// </summary>
		public event com.mivenia.framework.gui.dialog.CountErrorsChangedEvent CountErrorsChanged;

		/// <summary>
		/// CountWarnings countchanged
		/// </summary>
		public event com.mivenia.framework.gui.dialog.CountWarningsChangedEvent CountWarningsChanged;

		/// <summary>
		/// CountInfos countchanged
		/// </summary>
		public event com.mivenia.framework.gui.dialog.CountInfosChangedEvent CountInfosChanged;

		/// <summary>
		/// Spread
		/// </summary>
		/// <param name="dialogSource"></param>
		/// <param name="nErrors"></param>
		public void OnCountErrorsChanged(DialogBase dialogSource, int nErrors)
		{
			using (LogManager.GetTracer(_logger))
			{
				// The null check means raising with no subscribers does nothing.
				if (CountErrorsChanged != null)
					CountErrorsChanged(dialogSource, nErrors);
			}
		}
	
		/// <summary>
		/// Spread
		/// </summary>
		/// <param name="dialogSource"></param>
		/// <param name="nWarnings"></param>
		public void OnCountWarningsChanged(DialogBase dialogSource, int nWarnings)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (CountWarningsChanged != null)
					CountWarningsChanged(dialogSource, nWarnings);
			}
		}

		/// <summary>
		/// Spread
		/// </summary>
		/// <param name="dialogSource"></param>
		/// <param name="nInfos"></param>
		public void OnCountInfosChanged(DialogBase dialogSource, int nInfos)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (CountInfosChanged != null)
					CountInfosChanged(dialogSource, nInfos);
			}
		}

		/// <summary>
		/// CountErrors
		/// </summary>
		public int CountErrors
		{
			get{
				return _nErrors;
			}
		}

		/// <summary>
		/// CountInfos
		/// </summary>
		public int CountInfos
		{
			get{
				return _nInfos;
			}
		}

		/// <summary>
		/// CountWarnings
		/// </summary>
		public int CountWarnings
		{
			get{
				return _nWarnings;
			}
		}

		/// <summary>
		/// ErrorToolTip
		/// </summary>
		public string ErrorToolTip
		{
			get{
				// For example, with 3 errors this returns "3", a space, then the label the
				// resource manager gives for this key.
				return _nErrors + " " + _resMgr.GetLabel("Fehler");
			}
		}

		/// <summary>
		/// InfoToolTip
		/// </summary>
		public string InfoToolTip
		{
			get{
				return _nInfos + " " + _resMgr.GetLabel("Hinweise");
			}
		}

		/// <summary>
		/// WarningToolTip
		/// </summary>
		public string WarningToolTip
		{
			get{
				return _nWarnings + " " + _resMgr.GetLabel("Warnungen");
			}
		}

	
		/// <summary>
		/// NoticeAdviceStatus
		/// </summary>
		/// <param name="dlgInput"></param>
		/// <param name="severity"></param>
		/// <param name="count"></param>
		public void NoticeAdviceStatus(DialogBase dlgInput, com.mivenia.framework.gui.validation.Severity severity, int count)
		{
			using (LogManager.GetTracer(_logger))
			{
				DialogBase dlg;
				// Wizard and info panel dialogs are tracked as themselves; any other dialog is
				// counted under its ComplexParent. As a result, two children of the same parent
				// share one entry, and the latest report replaces the earlier one whichever child
				// sent it.
				if (dlgInput is com.mivenia.framework.gui.dialog.WizardDialog || dlgInput is com.mivenia.framework.gui.dialog.InfoPanelDialog)
				{
					dlg = (DialogBase) dlgInput;
				}
				else
				{
					dlg = dlgInput.ComplexParent;
				}

				switch(severity)
				{
					case com.mivenia.framework.gui.validation.Severity.Error:
		
						// Example: the total is 5 and this dialog last reported 2. A report of 4
						// gives 5-2+4=7 and raises the event with 7. A report of 0 gives 3 and
						// removes the dialog. A new dialog reporting 0 is added and removed again
						// at once, and the total stays unchanged.
						int nErrorsOld = _nErrors;

						if (_mapDialog2CountErrors.ContainsKey(dlg))
						{
							_nErrors = _nErrors - _mapDialog2CountErrors[dlg];
						}
						else
						{
							_lstErrorDialogs.Add(dlg);
						}

						_mapDialog2CountErrors[dlg] = count;
						_nErrors = _nErrors + count;
						// A zero count takes the dialog out of navigation and out of
						// GetMaximalSeverity, so the map never holds zero entries.
						if (count == 0)
						{
							_lstErrorDialogs.Remove(dlg);
							_mapDialog2CountErrors.Remove(dlg);
						}

						// Repeating the same count leaves the total unchanged, so no event is
						// raised.
						if (nErrorsOld != _nErrors)
						{
							OnCountErrorsChanged(dlg, _nErrors);
						}

						break;
					// Mirrors the error branch using the info total, list and map.
					case com.mivenia.framework.gui.validation.Severity.Information:

						int nInfosOld = _nInfos;

						if (_mapDialog2CountInfos.ContainsKey(dlg))
						{
							_nInfos = _nInfos - _mapDialog2CountInfos[dlg];
						}
						else
						{
							_lstInfoDialogs.Add(dlg);
						}

						_mapDialog2CountInfos[dlg] = count;
						_nInfos = _nInfos + count;
						if (count == 0)
						{
							_lstInfoDialogs.Remove(dlg);
							_mapDialog2CountInfos.Remove(dlg);
						}

						if (nInfosOld != _nInfos)
						{
							OnCountInfosChanged(dlg, _nInfos);
						}

						break;
					// Mirrors the error branch using the warning collections.
					case com.mivenia.framework.gui.validation.Severity.Warning:

						int nWarningsOld = _nWarnings;

						if (_mapDialog2CountWarnings.ContainsKey(dlg))
						{
							_nWarnings = _nWarnings - _mapDialog2CountWarnings[dlg];
						}
						else
						{
							_lstWarningDialogs.Add(dlg);
						}

						_mapDialog2CountWarnings[dlg] = count;
						_nWarnings = _nWarnings + count;
						if (count == 0)
						{
							_lstWarningDialogs.Remove(dlg);
							_mapDialog2CountWarnings.Remove(dlg);
						}

						if (nWarningsOld != _nWarnings)
						{
							OnCountWarningsChanged(dlg, _nWarnings);
						}

						break;
					// Any other severity, such as None, is only logged and leaves all counts
					// unchanged.
					default:
						_logger.Error("ApplicationStatusFacilityService: unknown severity: " + severity);
						break;
				}			
			}
		}

		/// <summary>
		/// Next dialog item
		/// </summary>
		/// <param name="lstItems"></param>
		/// <param name="dlg"></param>
		/// <returns></returns>
		private DialogBase NextItem(List<DialogBase> lstItems, DialogBase dlg)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Empty list gives null, a null dlg gives the first entry, and otherwise the entry
				// after dlg is returned. For [A,B,C]: A gives B, C wraps to A, and a dialog not in
				// the list also gives A.
				if (lstItems.Count == 0)
				{
					return null;
				}

				if(dlg == null)
				{
					return lstItems[0];
				}

				bool found = false;
				foreach (DialogBase itemOfList in lstItems)
				{
					if(found)
					{
						return itemOfList;
					}
					// Setting the flag makes the next iteration return the following item; when
					// dlg is last, the loop ends and the code falls through to the wrap-around.
					if (itemOfList.Equals(dlg))
					{
						found = true;
					}
				}

				// cycle
				return lstItems[0];
			}
		}

		/// <summary>
		/// Next dialog item owning errors
		/// </summary>
		/// <param name="dlg"></param>
		/// <returns></returns>
		public DialogBase NextErrorDialog(DialogBase dlg)
		{
			using (LogManager.GetTracer(_logger))
			{
				return NextItem(_lstErrorDialogs, dlg);
			}
		}

		/// <summary>
		/// Next dialog item owning warnings
		/// </summary>
		/// <param name="dlg"></param>
		/// <returns></returns>
		public DialogBase NextWarningDialog(DialogBase dlg)
		{
			using (LogManager.GetTracer(_logger))
			{
				return NextItem(_lstWarningDialogs, dlg);
			}
		}

		/// <summary>
		/// Next dialog item owning infos
		/// </summary>
		/// <param name="dlg"></param>
		/// <returns></returns>
		public DialogBase NextInfoDialog(DialogBase dlg)
		{
			using (LogManager.GetTracer(_logger))
			{
				return NextItem(_lstInfoDialogs, dlg);
			}
		}

		/// <summary>
		/// Maximal serverity for dlg
		/// </summary>
		/// <param name="dlg"></param>
		/// <returns></returns>
		public com.mivenia.framework.gui.validation.Severity GetMaximalSeverity(DialogBase dlg)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Errors are checked first, so a dialog present in several maps reports the
				// highest severity. Presence alone decides, since zero counts are removed. dlg is
				// not mapped to its ComplexParent here, so callers must pass the dialog under
				// which counts were tracked.
				if (_mapDialog2CountErrors.ContainsKey(dlg))
				{
					return com.mivenia.framework.gui.validation.Severity.Error;
				}
				else if (_mapDialog2CountWarnings.ContainsKey(dlg))
				{
					return com.mivenia.framework.gui.validation.Severity.Warning;
				}
				else if (_mapDialog2CountInfos.ContainsKey(dlg))
				{
					return com.mivenia.framework.gui.validation.Severity.Information;
				}
				else
				{
					// Returned when the dialog has no recorded counts of any severity.
					return com.mivenia.framework.gui.validation.Severity.None;
				}
			}
		}
	}
}
