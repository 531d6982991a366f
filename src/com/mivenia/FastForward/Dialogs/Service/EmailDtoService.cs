/*
 * Keeps one Email_Dto plus a DataTable that callers may attach later, exposed through
 * IApplicationService and IEmailDTOService. The constructor takes only the DTO. The Email_Dto and
 * DataSource properties each hand back or overwrite one stored reference, with no validation or
 * copying of the table. Every access is wrapped in a using block on LogManager.GetTracer with the
 * class-wide static logger.
 */
#region Using Directives

using System.Data;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui;
using com.mivenia.FastForward.DTO;

#endregion

namespace com.mivenia.FastForward.Dialogs.Service
{
    /// <summary>
    /// Description of EmailDtoService.
    /// </summary>
    public class EmailDtoService : IApplicationService, FastForward.Interfaces.IEmailDTOService
    {
        #region Constructors

        /// <summary>
        /// Constructor of EmailDtoService.
        /// </summary>
        public EmailDtoService(Email_Dto dto)
        {
            using (LogManager.GetTracer(_logger))
            {
                // A null dto is accepted and kept.
                _dto = dto;
            }
        }

        #endregion

        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(typeof(EmailDtoService));

        private Email_Dto _dto;

        /// <summary>
        /// Null from construction until a caller assigns DataSource.
        /// </summary>
        private DataTable _datasource;

        #endregion

        #region Properties
        /// <summary>
        /// Property DTO of EmailDtoService.
        /// </summary>
        public Email_Dto Email_Dto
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
                    // Returns the same DataTable instance that was assigned, so changes made by
                    // one holder are visible to all.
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
