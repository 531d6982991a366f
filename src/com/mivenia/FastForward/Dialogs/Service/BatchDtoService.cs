/*
 * Wraps a single Batch_Dto for code that works through IApplicationService or IBatchDTOService.
 * The constructor stores the given DTO, and the Batch_Dto property reads or swaps that reference
 * afterwards. This class keeps no DataTable. Each access is enclosed in a using block on
 * LogManager.GetTracer, with a logger that is static and shared by every instance.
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
    /// Description of BatchDtoService.
    /// </summary>
    public class BatchDtoService : IApplicationService, IBatchDTOService
    {
        #region Constructors

        /// <summary>
        /// Constructor of BatchDtoService.
        /// </summary>
        public BatchDtoService(Batch_Dto dto)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Stored exactly as passed; a null argument is not rejected.
                _dto = dto;
            }
        }

        #endregion

        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(typeof(BatchDtoService));

        private Batch_Dto _dto;

        #endregion

        #region Properties
        /// <summary>
        /// Property DTO of BatchDtoService.
        /// </summary>
        public Batch_Dto Batch_Dto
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
                    _dto = value;
                }
            }
        }
        #endregion
    }
}
