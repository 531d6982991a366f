/*
 * Holds one AenderungsZeitraumType value for transfer. It starts as whatever that type's
 * parameterless constructor gives. Its property's get and set each run inside a tracer scope taken
 * from the shared class logger.
 */
namespace com.mivenia.FastForward.DTO
{
	using com.mivenia.framework.common.logging;

	public class Aenderungszeitraum_Dto
	{
		private global::com.mivenia.FastForward.Enumerations.AenderungsZeitraumType _aenderungsZeitraum = new com.mivenia.FastForward.Enumerations.AenderungsZeitraumType();

		public Aenderungszeitraum_Dto()
		{
		}

		private static readonly ILog _logger = LogManager.GetLogger(typeof(Aenderungszeitraum_Dto));
		public com.mivenia.FastForward.Enumerations.AenderungsZeitraumType AenderungsZeitraum
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._aenderungsZeitraum;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._aenderungsZeitraum = value;
				}
			}
		}
	}
}
