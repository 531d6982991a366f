/*
 * Keeps one Serientermin_Dto and a DataTable assigned after construction, for use through
 * IApplicationService or ISerienterminDTOService. The constructor receives only the DTO, so
 * DataSource reads return null until a caller sets it. Both properties pass references in and out
 * directly, without copying or validation. Each access sits in a using block on
 * LogManager.GetTracer backed by a single static logger for the class.
 */
#region Using Directives

using System.Data;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Interfaces;

#endregion

namespace com.mivenia.FastForward.Dialogs.Service
{
    /// <summary>
    /// Description of SerienterminDtoService.
    /// </summary>
    public class SerienterminDtoService : IApplicationService, ISerienterminDTOService
    {
        #region Constructors

        /// <summary>
        /// Constructor of SerienterminDtoService.
        /// </summary>
        public SerienterminDtoService(Serientermin_Dto dto)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Stored without a null check.
                _dto = dto;
            }
        }

        #endregion

        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(typeof(SerienterminDtoService));
        
        private Serientermin_Dto _dto;
        
        /// <summary>
        /// Starts null; only the DataSource setter assigns it.
        /// </summary>
        private DataTable _datasource;
        
        #endregion
        
        #region Properties
        /// <summary>
        /// Property DTO of SerienterminDtoService.
        /// </summary>
        public Serientermin_Dto Serientermin_Dto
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
        public DataTable DataSource
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    // Hands out the stored table itself, so edits through it change what every
                    // holder of this instance sees.
                    return _datasource;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    _datasource = value;
                }
            }
        }
        #endregion


    }
}
