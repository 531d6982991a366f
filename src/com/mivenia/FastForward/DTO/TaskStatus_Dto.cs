/*
 * Holds the status of batch export runs: a job count, an active flag, and one counter per exported
 * item type. Only IsActive has side effects; it raises BatchActivityChanged with the new value,
 * and only when the value actually changes. The counters are plain fields that callers set
 * directly.
 */
using System;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
    public class TaskStatus_Dto
    {
        public event BatchActivityChangedEvent BatchActivityChanged;
        /// <summary>
        /// Checks for null first because the event has no subscribers until a handler is attached.
        /// </summary>
        void OnBatchActivityChanged(Boolean bActiv) 
        {
            if (BatchActivityChanged != null) BatchActivityChanged(bActiv);
        }
        
        private static readonly ILog _logger = LogManager.GetLogger(typeof(TaskStatus_Dto));

        private Int32 _countExportJobs = 0;
        /// <summary>
        /// Starts false, so the first assignment of true raises the event and a first assignment of
        /// false does not.
        /// </summary>
        private bool _isActive = false;

        private Int32 _countTermineExported = 0;
        private Int32 _countSerientermineExported = 0;
        private Int32 _countKontakteExported = 0;
        private Int32 _countAufgabenExported = 0;
        private Int32 _countNotizenExported = 0;
        private Int32 _countEmailsExported = 0;

        public Int32 CountExportJobs 
        { 
            get { using (LogManager.GetTracer(_logger)) return _countExportJobs; }
            set { using (LogManager.GetTracer(_logger)) _countExportJobs = value; }
        }

        public Boolean IsActive
        {
            get { using (LogManager.GetTracer(_logger)) return _isActive; }
            set
            {
                using (LogManager.GetTracer(_logger))
                if (value != _isActive)
                {
                    _isActive = value;
                    // The field is updated before the event is raised, so a handler that reads
                    // IsActive sees the new value.
                    OnBatchActivityChanged(value);
                }
            }
        }

        public Int32 CountTermineExported 
        { 
            get { using (LogManager.GetTracer(_logger)) return _countTermineExported; }
            set { using (LogManager.GetTracer(_logger)) _countTermineExported = value; }
        }
        public Int32 CountSerientermineExported 
        {
            get { using (LogManager.GetTracer(_logger)) return _countSerientermineExported; }
            set { using (LogManager.GetTracer(_logger)) _countSerientermineExported = value; } 
        }

        public Int32 CountKontakteExported
        { 
            get { using (LogManager.GetTracer(_logger)) return _countKontakteExported; }
            set { using (LogManager.GetTracer(_logger)) _countKontakteExported = value; }
        }

        public Int32 CountAufgabenExported 
        {
            get { using (LogManager.GetTracer(_logger)) return _countAufgabenExported; }
            set { using (LogManager.GetTracer(_logger)) _countAufgabenExported = value; } 
        }
        public Int32 CountNotizenExported
        { 
            get { using (LogManager.GetTracer(_logger)) return _countNotizenExported; }
            set { using (LogManager.GetTracer(_logger)) _countNotizenExported = value; }
        }

        public Int32 CountEmailsExported 
        { 
            // Unlike the other properties, these accessors open no tracer scope.
            get { return _countEmailsExported; }
            set { _countEmailsExported = value; }
        }
        
    }
}
