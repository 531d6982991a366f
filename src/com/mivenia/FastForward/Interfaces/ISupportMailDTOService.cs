/*
 * Application service contract whose only member is a get-only SupportMail_Dto.
 */
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.service;

namespace com.mivenia.FastForward.Interfaces {
	public interface ISupportMailDTOService : IApplicationService {
		SupportMail_Dto SupportMail_Dto { get; }
	}
}
