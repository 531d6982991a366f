/*
 * Contract giving the batch export step its DTO.
 */
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// Read-only, so every step shares one DTO instance.
	/// </summary>
	public interface IBatchDTOService : IApplicationService {
		Batch_Dto Batch_Dto { get; }
	}
}
