/*
 * Contract for the note export's DTO and its result table.
 */
using System.Data;
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// Only the DTO has no setter, so a step reaches that one instance.
	/// </summary>
	public interface INotizDTOService : IApplicationService {
		Notiz_Dto Notiz_Dto { get; }
		DataTable DataSource { get; set; }
	}
}
