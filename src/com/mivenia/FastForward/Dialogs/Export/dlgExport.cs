using System;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Dialogs.Batch;
using com.mivenia.FastForward.Dialogs.Bausteine;
using com.mivenia.FastForward.Dialogs.Constants;
using com.mivenia.FastForward.Dialogs.Service;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Interfaces;

namespace com.mivenia.FastForward.Dialogs.Export
{
	/// <summary>
	/// The export wizard of one kind of Outlook item, a page of the main window: it creates the kind's DTO,
	/// registers its DTO service and hosts the steps for the kind in order (change period, date filters,
	/// sensitivity, importance, task status, storage, result), handing each step its part of the DTO.
	/// The result step (dlgAusgabe) is enabled once an export delivered its table.
	/// The batch export (Batch, page Stapelverarbeitung) first picks the kinds, then takes the same steps for
	/// all kinds, the interval, and ends in the status page (dlgTaskStatus) that starts and stops it.
	/// </summary>
	public class dlgExport : WizardDialog
	{
		public const string Ergebnis = "dlgAusgabe";

		private readonly FastForwardDialogNames.FastForwardDialog _bo;
		private Action _ergebnisVerwerfen;

		public dlgExport(FastForwardDialogNames.FastForwardDialog bo)
		{
			_bo = bo;
			Name = "dlgExport" + bo;
		}

		/// <summary>
		/// The kind of item this wizard exports.
		/// </summary>
		public FastForwardDialogNames.FastForwardDialog BusinessObject
		{
			get { return _bo; }
		}

		/// <summary>
		/// The DTO service can be registered once the page is in the dialog hierarchy, i.e. in the main window.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (_ergebnisVerwerfen == null && DialogManagerBase.Instanz.IsKnownNode(Id))
			{
				AddSteps();
			}
		}

		private void AddSteps()
		{
			switch (_bo)
			{
				case FastForwardDialogNames.FastForwardDialog.Termin:
					TerminDtoService termin = new TerminDtoService(new Termin_Dto());
					RegisterService<ITerminDTOService>(termin);
					_ergebnisVerwerfen = delegate { termin.DataSource = null; };
					Termin_Dto t = termin.Termin_Dto;
					AddSteps(t.Aenderungszeitraum, new dlgFilter(true, false, false), t.Filter, t.Vertraulichkeit, t.Wichtigkeit, null, t.Ablage);
					break;
				case FastForwardDialogNames.FastForwardDialog.Serientermin:
					SerienterminDtoService serie = new SerienterminDtoService(new Serientermin_Dto());
					RegisterService<ISerienterminDTOService>(serie);
					_ergebnisVerwerfen = delegate { serie.DataSource = null; };
					Serientermin_Dto s = serie.Serientermin_Dto;
					AddSteps(s.Aenderungszeitraum, new dlgFilter(true, false, false), s.Filter, s.Vertraulichkeit, s.Wichtigkeit, null, s.Ablage);
					break;
				case FastForwardDialogNames.FastForwardDialog.Kontakt:
					KontaktDtoService kontakt = new KontaktDtoService(new Kontakt_Dto());
					RegisterService<IKontaktDTOService>(kontakt);
					_ergebnisVerwerfen = delegate { kontakt.DataSource = null; };
					Kontakt_Dto k = kontakt.Kontakt_Dto;
					AddSteps(k.Aenderungszeitraum, new dlgFilter(false, false, false), k.Filter, k.Vertraulichkeit, null, null, k.Ablage);
					break;
				case FastForwardDialogNames.FastForwardDialog.Notiz:
					NotizDtoService notiz = new NotizDtoService(new Notiz_Dto());
					RegisterService<INotizDTOService>(notiz);
					_ergebnisVerwerfen = delegate { notiz.DataSource = null; };
					Notiz_Dto n = notiz.Notiz_Dto;
					AddSteps(n.Aenderungszeitraum, new dlgFilter(false, false, false), n.Filter, null, null, null, n.Ablage);
					break;
				case FastForwardDialogNames.FastForwardDialog.Email:
					EmailDtoService email = new EmailDtoService(new Email_Dto());
					RegisterService<IEmailDTOService>(email);
					_ergebnisVerwerfen = delegate { email.DataSource = null; };
					Email_Dto m = email.Email_Dto;
					AddSteps(m.Aenderungszeitraum, new dlgFilter(false, false, true), m.Filter, m.Vertraulichkeit, m.Wichtigkeit, null, m.Ablage);
					break;
				case FastForwardDialogNames.FastForwardDialog.Aufgabe:
					AufgabeDtoService aufgabe = new AufgabeDtoService(new Aufgabe_Dto());
					RegisterService<IAufgabeDTOService>(aufgabe);
					_ergebnisVerwerfen = delegate { aufgabe.DataSource = null; };
					Aufgabe_Dto a = aufgabe.Aufgabe_Dto;
					AddSteps(a.Aenderungszeitraum, new dlgFilter(false, true, false), a.Filter, a.Vertraulichkeit, a.Wichtigkeit, a.Aufgabenstatus, a.Ablage);
					break;
				case FastForwardDialogNames.FastForwardDialog.Batch:
					BatchDtoService batch = new BatchDtoService(new Batch_Dto());
					RegisterService<IBatchDTOService>(batch);
					_ergebnisVerwerfen = delegate { };
					Batch_Dto b = batch.Batch_Dto;
					ExportObjectsDialog dlgObjekte = new ExportObjectsDialog();
					dlgObjekte.DataSource = b.ExportObjekte;
					AddWizardStep("Lng_exportObjekte_groupObjects", dlgObjekte);
					AddSteps(b.Aenderungszeitraum, new dlgFilter(true, true, true), b.Filter, b.Vertraulichkeit, b.Wichtigkeit, b.AufgabenStatus, b.Ablage);
					dlgEinstufung dlgIntervall = new dlgEinstufung("Intervall");
					dlgIntervall.DataSource = b.Intervall;
					AddWizardStep("CV_Intervall", dlgIntervall);
					AddWizardStep(GroupBoxTitles.TaskStatus, new dlgTaskStatus());
					break;
			}
		}

		/// <summary>
		/// Adds the steps in order; a step whose part of the DTO is null is left out.
		/// </summary>
		private void AddSteps(Aenderungszeitraum_Dto zeitraum, dlgFilter filter, Filter_Dto filterDto, Vertraulichkeit_Dto vertraulichkeit,
			Wichtigkeit_Dto wichtigkeit, Aufgabenstatus_Dto aufgabenstatus, Dateiablage_Dto ablage)
		{
			dlgAenderungszeitraum dlgZeitraum = new dlgAenderungszeitraum();
			dlgZeitraum.DataSource = zeitraum;
			AddWizardStep("CV_Vorgangsperiode", dlgZeitraum);
			filter.DataSource = filterDto;
			AddWizardStep("Filter-Kalendarische Filtereinstellungen Frame", filter);
			if (vertraulichkeit != null)
			{
				dlgEinstufung dlgVertraulichkeit = new dlgEinstufung("Vertraulichkeit");
				dlgVertraulichkeit.DataSource = vertraulichkeit;
				AddWizardStep("CV_Vertraulichkeit", dlgVertraulichkeit);
			}
			if (wichtigkeit != null)
			{
				dlgEinstufung dlgWichtigkeit = new dlgEinstufung("Wichtigkeit");
				dlgWichtigkeit.DataSource = wichtigkeit;
				AddWizardStep("CV_Wichtigkeit", dlgWichtigkeit);
			}
			if (aufgabenstatus != null)
			{
				dlgAufgabenstatus dlgStatus = new dlgAufgabenstatus();
				dlgStatus.DataSource = aufgabenstatus;
				AddWizardStep("CV_Aufgabenstatus", dlgStatus);
			}
			dlgAblage dlgAblage = new dlgAblage();
			dlgAblage.DataSource = ablage;
			AddWizardStep("Ablage", dlgAblage);
			if (_bo == FastForwardDialogNames.FastForwardDialog.Batch)
			{
				return;
			}
			AddWizardStep(Ergebnis, new dlgAusgabe());
			EnableWizardStep(Ergebnis, false);
		}

		/// <summary>
		/// Drops the result of the last export and disables the result step.
		/// </summary>
		public void ErgebnisVerwerfen()
		{
			_ergebnisVerwerfen();
			EnableWizardStep(Ergebnis, false);
		}
	}
}
