/*
 * Carries one VertraulichkeitType value as a data transfer object; every read and write of it runs
 * inside a tracer scope taken from the class's shared static logger.
 */
using com.mivenia.framework.gui.validation;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
    public class Vertraulichkeit_Dto
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Vertraulichkeit_Dto));

        /// <summary>
        /// Starts as a newly constructed value, so reading the property before any assignment never
        /// yields null.
        /// </summary>
        private FastForward.Enumerations.VertraulichkeitType _vertraulichkeit = new FastForward.Enumerations.VertraulichkeitType();

        public FastForward.Enumerations.VertraulichkeitType Vertraulichkeit
        {
            get { using (LogManager.GetTracer(_logger)) return _vertraulichkeit; }
            set { using (LogManager.GetTracer(_logger)) _vertraulichkeit = value; }
        }
    }
}
