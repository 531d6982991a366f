/*
 * Groups the parts of a task record as nested DTO objects: confidentiality, importance, status,
 * change period, file storage and filter. Each part is created by a field initializer before the
 * constructor body runs, so a fresh instance has no null part until a setter stores one. Every
 * property accessor opens a tracer from the one static logger and disposes it on leaving,
 * including after a return. Getters hand out the stored object itself, so changes made through
 * them alter this task.
 */
namespace com.mivenia.FastForward.DTO
{
	using com.mivenia.framework.common.logging;

	public class Aufgabe_Dto
	{
		private global::com.mivenia.FastForward.DTO.Vertraulichkeit_Dto _vertraulichkeit = new Vertraulichkeit_Dto();

		private global::com.mivenia.FastForward.DTO.Wichtigkeit_Dto _wichtigkeit = new Wichtigkeit_Dto();

		private global::com.mivenia.FastForward.DTO.Aufgabenstatus_Dto _aufgabenstatus = new Aufgabenstatus_Dto();

		private global::com.mivenia.FastForward.DTO.Aenderungszeitraum_Dto _aenderungszeitraum = new Aenderungszeitraum_Dto();

		private global::com.mivenia.FastForward.DTO.Dateiablage_Dto _ablage = new Dateiablage_Dto();

		private global::com.mivenia.FastForward.DTO.Filter_Dto _filter = new Filter_Dto();

		public Aufgabe_Dto()
		{
		}

		/// <summary>
		/// Static and readonly, so one logger serves all instances and every accessor's tracer
		/// reports under Aufgabe_Dto.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(typeof(Aufgabe_Dto));
		public Filter_Dto Filter
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._filter;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					// There is no null check, so assigning null here makes later reads of Filter
					// return null.
					this._filter = value;
				}
			}
		}
		public Dateiablage_Dto Ablage
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._ablage;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._ablage = value;
				}
			}
		}
		public com.mivenia.FastForward.DTO.Vertraulichkeit_Dto Vertraulichkeit
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._vertraulichkeit;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._vertraulichkeit = value;
				}
			}
		}
		public com.mivenia.FastForward.DTO.Wichtigkeit_Dto Wichtigkeit
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._wichtigkeit;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._wichtigkeit = value;
				}
			}
		}
		public com.mivenia.FastForward.DTO.Aufgabenstatus_Dto Aufgabenstatus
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
		public com.mivenia.FastForward.DTO.Aenderungszeitraum_Dto Aenderungszeitraum
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._aenderungszeitraum;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._aenderungszeitraum = value;
				}
			}
		}
	}
}
