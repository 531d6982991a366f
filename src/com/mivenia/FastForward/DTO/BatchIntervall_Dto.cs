/*
 * Carries one BatchIntervalType value, initialised by that type's parameterless constructor, and
 * exposes it as Intervall. Its get and set each run inside a disposed tracer scope from the static
 * logger.
 */
namespace com.mivenia.FastForward.DTO
{
	using com.mivenia.framework.common.logging;

	public class BatchIntervall_Dto
	{
		private global::com.mivenia.FastForward.Enumerations.BatchIntervalType _intervall = new com.mivenia.FastForward.Enumerations.BatchIntervalType();

		public BatchIntervall_Dto()
		{
		}

		private static readonly ILog _logger = LogManager.GetLogger(typeof(BatchIntervall_Dto));
		public com.mivenia.FastForward.Enumerations.BatchIntervalType Intervall
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._intervall;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._intervall = value;
				}
			}
		}
	}
}
