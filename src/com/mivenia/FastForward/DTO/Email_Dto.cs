/*
 * Groups the e-mail sending settings into five sub-settings: filter, file storage,
 * confidentiality, importance and change period. Each sub-setting lives in a private field that
 * starts out as its own new instance, so a fresh object never returns null. Each property get and
 * set runs inside a tracer scope that it opens from one shared logger.
 */
using com.mivenia.FastForward.Enumerations;
using com.mivenia.framework.gui.validation;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
    /// <summary>
    /// Enthält alle Einstellungen für den Versand von E-Mails
    /// </summary>
    public class Email_Dto
    {
        /// <summary>
        /// One static logger is shared by all instances, and every property accessor opens its
        /// tracer scope from it.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Email_Dto));

        /// <summary>
        /// Einstellungen des Filters
        /// </summary>
        private Filter_Dto _filter = new Filter_Dto();

        /// <summary>
        /// The constructor adds nothing, because the field initializers already give each of the
        /// five settings its own fresh instance.
        /// </summary>
        public Email_Dto()
        {
        }


        #region GetSet_Funktionen

        /// <summary>
        /// Eigenschaft
        /// </summary>
        public Filter_Dto Filter
        {
            get
            {
                // The using statement disposes the object returned by GetTracer only after _filter
                // has been read, so the scope covers the whole access.
                using (LogManager.GetTracer(_logger))
                    return _filter;
            }
            set
            {
                // The value is stored as given, without a null check, so assigning null makes the
                // getter return null afterwards.
                using (LogManager.GetTracer(_logger))
                    _filter = value;
            }
        }

        /// <summary>
        /// Einstellungen der Dateiablage
        /// </summary>
        private Dateiablage_Dto _ablage = new Dateiablage_Dto();

        /// <summary>
        /// Eigenschaft
        /// </summary>
        public Dateiablage_Dto Ablage
        {
            get
            {
                // The same instance comes back on every call, so changes made through it alter
                // this object's settings.
                using (LogManager.GetTracer(_logger))
                    return _ablage;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _ablage = value;
            }
        }

        /// <summary>
        /// Vertraulichkeitseinstellungen
        /// </summary>
        private Vertraulichkeit_Dto _vertraulichkeit = new Vertraulichkeit_Dto();

        /// <summary>
        /// Eigenschaft
        /// </summary>
        public Vertraulichkeit_Dto Vertraulichkeit
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _vertraulichkeit;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _vertraulichkeit = value;
            }
        }

        /// <summary>
        /// Wichtigkeitseinstellungen
        /// </summary>
        private Wichtigkeit_Dto _wichtigkeit = new Wichtigkeit_Dto();

        /// <summary>
        /// Eigenschaft
        /// </summary>
        public Wichtigkeit_Dto Wichtigkeit
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _wichtigkeit;
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                    _wichtigkeit = value;
            }
        }


        /// <summary>
        /// Einstellungen des Aenderungszeitraumes
        /// </summary>
        private Aenderungszeitraum_Dto _aenderungszeitraum = new Aenderungszeitraum_Dto();

        /// <summary>
        /// Eigenschaft
        /// </summary>
        public Aenderungszeitraum_Dto Aenderungszeitraum
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                    return _aenderungszeitraum;
            }
            set
            {
                // The setter replaces the stored reference, so a caller still holding the previous
                // instance no longer changes this object.
                using (LogManager.GetTracer(_logger))
                    _aenderungszeitraum = value;
            }
        }


        #endregion
    }
}
