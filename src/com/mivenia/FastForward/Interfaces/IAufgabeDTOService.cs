/*
 * Contract for the task export's DTO and its result table.
 */
using System.Data;
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// Only the DTO has no setter, so a step reaches that one instance.
	/// </summary>
	public interface IAufgabeDTOService : IApplicationService {
		Aufgabe_Dto Aufgabe_Dto { get; }
		DataTable DataSource { get; set; }
	}
}
