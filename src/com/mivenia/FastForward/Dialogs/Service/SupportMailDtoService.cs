/*
 * Holds a single SupportMail_Dto for code that works through IApplicationService or
 * ISupportMailDTOService. The constructor stores the DTO, and the SupportMail_Dto property returns
 * or replaces it later. No DataTable is kept here. Every access is enclosed in a using block on
 * LogManager.GetTracer, using a logger that is static and shared across instances.
 */
#region Using Directives

using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Interfaces;

#endregion

namespace com.mivenia.FastForward.Dialogs.Service
{
    /// <summary>
    /// Description of SupportMailDtoService.
    /// </summary>
    public class SupportMailDtoService : IApplicationService, ISupportMailDTOService
    {
        #region Constructors

        /// <summary>
        /// Constructor of SupportMailDtoService.
        /// </summary>
        public SupportMailDtoService(SupportMail_Dto dto)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Kept as passed; null is accepted.
                _dto = dto;
            }
        }

        #endregion

        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(typeof(SupportMailDtoService));
        
        private SupportMail_Dto _dto;
        
        #endregion
        
        #region Properties
        /// <summary>
        /// Property DTO of SupportMailDtoService.
        /// </summary>
        public SupportMail_Dto SupportMail_Dto
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _dto;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    // Replaces the stored reference with no validation.
                    _dto = value;
                }
            }
        }
        #endregion
    }
}
