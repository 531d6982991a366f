/*
 * Application service exposing a get-only Termin_Dto plus a DataTable that callers can both read
 * and replace.
 */
using System.Data;
using System.Windows.Forms;
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.command;
using com.mivenia.framework.gui.ressource;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.validation;
using log4net;

namespace com.mivenia.FastForward.Interfaces {
	public interface ITerminDTOService : IApplicationService {
		Termin_Dto Termin_Dto { get; }
		DataTable DataSource { get; set; }
	}
}
