/*
 * Carries one AufgabenstatusType value, initialised by that type's parameterless constructor. Get
 * and set pass it through unchanged, each wrapped in a tracer scope that the using block disposes
 * when the accessor ends.
 */
namespace com.mivenia.FastForward.DTO
{
	using com.mivenia.framework.common.logging;

	public class Aufgabenstatus_Dto
	{
		private global::com.mivenia.FastForward.Enumerations.AufgabenstatusType _aufgabenstatus = new com.mivenia.FastForward.Enumerations.AufgabenstatusType();

		public Aufgabenstatus_Dto()
		{
		}

		private static readonly ILog _logger = LogManager.GetLogger(typeof(Aufgabenstatus_Dto));
		public com.mivenia.FastForward.Enumerations.AufgabenstatusType Aufgabenstatus
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._aufgabenstatus;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._aufgabenstatus = value;
				}
			}
		}
	}
}
