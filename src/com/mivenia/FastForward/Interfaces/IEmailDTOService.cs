/*
 * Contract for the e-mail export's DTO and its result table.
 */
using System.Data;
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// Only the DTO has no setter, so a step reaches that one instance.
	/// </summary>
	public interface IEmailDTOService : IApplicationService {
		Email_Dto Email_Dto { get; }
		DataTable DataSource { get; set; }
	}
}
