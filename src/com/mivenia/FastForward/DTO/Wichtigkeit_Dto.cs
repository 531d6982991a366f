/*
 * Holds a single WichtigkeitType value for transfer, wrapping each property get and set in a
 * tracer scope from the shared class logger.
 */
using com.mivenia.framework.gui.validation;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
    public class Wichtigkeit_Dto
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Wichtigkeit_Dto));

        private FastForward.Enumerations.WichtigkeitType _wichtigkeit = new FastForward.Enumerations.WichtigkeitType();

        public FastForward.Enumerations.WichtigkeitType Wichtigkeit
        {
            // The tracer is disposed as soon as the access returns, so its scope covers only this
            // one read or write.
            get { using (LogManager.GetTracer(_logger)) return _wichtigkeit; }
            set { using (LogManager.GetTracer(_logger)) _wichtigkeit = value; }
        }
    }
}
