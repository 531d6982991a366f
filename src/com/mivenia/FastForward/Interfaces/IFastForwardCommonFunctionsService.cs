using System;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Enumerations;
using com.mivenia.FastForward.OutlookAdapterTypes;
using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// Functions the dialogs share: demo and licence limits, the export time stamp,
	/// mapping of the dialogs' enums to the Outlook adapter's, the export time span.
	/// </summary>
	public interface IFastForwardCommonFunctionsService : IApplicationService {
		bool RestrictDemoVersion();

		bool IsTemporaryLicense();

		bool ReadExportTimeStamp(out DateTime timeStamp);

		void WriteExportTimeStamp(DateTime timeStamp);

		Vertraulichkeit MapVertraulichkeit(VertraulichkeitType.Vertraulichkeit v);

		Wichtigkeit MapWichtigkeit(WichtigkeitType.Wichtigkeit w);

		Aufgabenstatus MapAufgabenstatus(AufgabenstatusType.Aufgabenstatus a);

		void SetExportTimeSpan(DateTime dateBegin, IOutlookAdapter outlookAdapter);

		void SetExportTimeSpan(int nDaysBack, IOutlookAdapter outlookAdapter);

		void SetAenderungszeitraum(Aenderungszeitraum_Dto dto, IOutlookAdapter outlookAdapter);

		void EnableOpenDocument(bool bEnable);
	}
}
