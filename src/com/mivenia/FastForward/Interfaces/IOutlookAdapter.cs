using System;
using System.Data;
using com.mivenia.framework.common;
using com.mivenia.FastForward.Adapters;
using com.mivenia.FastForward.OutlookAdapterTypes;

namespace com.mivenia.FastForward.Interfaces
{
	/// <summary>Ergebnistabelle eines Exports (nie null) und die Methode, die sie erstellt hat.</summary>
	public delegate void TabelleErstellt(DataTable Ergebnis, OutlookAdapter.ServiceMethod method);

	/// <summary>Fortschritt eines Exports in Prozent (0-100).</summary>
	public delegate void ProcentProcessed(int Percent);

	/// <summary>Anzahl der verarbeiteten und der fehlgeschlagenen Elemente eines Exports.</summary>
	public delegate void VerarbeitungsErgebnis(int Synchronized, int SynchError);

	/// <summary>Ein Export ist mit einem Fehler abgebrochen.</summary>
	public delegate void ThrowException(string Message);

	/// <summary>
	/// Liest die Ordner von Outlook und exportiert ihre Elemente (Anzeige, Dateien, XML, Zip, E-Mail).
	/// Die Exporte laufen im Hintergrund; die Ereignisse kommen im UI-Thread an.
	/// </summary>
	public interface IOutlookAdapter
	{
		event TabelleErstellt ErgebnistabelleErstellt;
		event ProcentProcessed ItemProcessed;
		event VerarbeitungsErgebnis Verarbeitungsergebnis;
		event ThrowException ExceptionImThread;
		event CompressionFileCompressedEvent CompressionFileCompressed;
		event CompressionFileDeCompressedEvent CompressionFileDeCompressed;

		void ExportTermine();
		void ExportSerienTermine();
		void ExportKontakte();
		void ExportNotizen();
		void ExportEMails();
		void ExportAufgaben();
		/// <summary>Exportiert jeden Typ, dessen Verarbeite* gesetzt ist.</summary>
		void ExportAlles();
		void StopRunningProcess();

		DateTime Aenderungsdatum_Von { get; set; }
		DateTime Aenderungsdatum_Bis { get; set; }
		bool FilterAenderungsdatum { get; set; }
		DateTime Termindatum_Von { get; set; }
		DateTime Termindatum_Bis { get; set; }
		bool FilterTermindatum { get; set; }
		bool NurZukuenftigeTermine { get; set; }
		DateTime AufgabenStartdatum_Von { get; set; }
		DateTime AufgabenStartdatum_Bis { get; set; }
		bool FilterAufgabenStartdatum { get; set; }
		DateTime AufgabenEndedatum_Von { get; set; }
		DateTime AufgabenEndedatum_Bis { get; set; }
		bool FilterAufgabenEndedatum { get; set; }
		bool NurZukuenftigeAufgaben { get; set; }
		DateTime EmailEmpfangsdatum_Von { get; set; }
		DateTime EmailEmpfangsdatum_Bis { get; set; }
		bool FilterEmailEmpfangsdatum { get; set; }
		Vertraulichkeit VertraulichkeitsGrad { get; set; }
		Wichtigkeit Wichtigkeitsgrad { get; set; }
		Aufgabenstatus AufgabenStatus { get; set; }

		bool VerarbeiteTermine { get; set; }
		bool VerarbeiteSerientermine { get; set; }
		bool VerarbeiteKontakte { get; set; }
		bool VerarbeiteNotizen { get; set; }
		bool VerarbeiteEmails { get; set; }
		bool VerarbeiteAufgaben { get; set; }

		bool ExportFiles { get; set; }
		bool ExportXML { get; set; }
		bool CompressExport { get; set; }
		bool SendEmail { get; set; }
		string DestinationPath { get; set; }
		int MaxElementePerEmail { get; set; }
		bool RestrictDemoVersion { get; set; }
		string MailSenderName { get; }
	}
}
