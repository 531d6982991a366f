/*
 * Describes a batch by combining the same six parts Aufgabe_Dto holds with an ExportObjekte_Dto
 * and a BatchIntervall_Dto. Every part is created by a field initializer, so a new Batch_Dto
 * starts fully populated. Each property is a plain pass-through to its field, wrapped in a tracer
 * scope from the shared static logger. The getters return the stored objects, not copies, so
 * callers that modify a returned part change this batch. Setters store whatever they get, null
 * included.
 */
namespace com.mivenia.FastForward.DTO
{
	using com.mivenia.framework.common.logging;

	public class Batch_Dto
	{
		private global::com.mivenia.FastForward.DTO.ExportObjekte_Dto _exportObjekte = new ExportObjekte_Dto();

		private global::com.mivenia.FastForward.DTO.Vertraulichkeit_Dto _vertraulichkeit = new Vertraulichkeit_Dto();

		private global::com.mivenia.FastForward.DTO.Wichtigkeit_Dto _wichtigkeit = new Wichtigkeit_Dto();

		private global::com.mivenia.FastForward.DTO.Aenderungszeitraum_Dto _aenderungszeitraum = new Aenderungszeitraum_Dto();

		private global::com.mivenia.FastForward.DTO.Filter_Dto _filter = new Filter_Dto();

		private global::com.mivenia.FastForward.DTO.Dateiablage_Dto _ablage = new Dateiablage_Dto();

		/// <summary>
		/// The field and its property use the spelling AufgabenStatus, unlike Aufgabenstatus in
		/// Aufgabe_Dto, so code mapping between the two classes must name each one separately.
		/// </summary>
		private global::com.mivenia.FastForward.DTO.Aufgabenstatus_Dto _aufgabenStatus = new Aufgabenstatus_Dto();

		/// <summary>
		/// The batch interval sits in its own BatchIntervall_Dto, so reading the interval takes two
		/// steps: Intervall, then its Intervall property.
		/// </summary>
		private global::com.mivenia.FastForward.DTO.BatchIntervall_Dto _intervall = new BatchIntervall_Dto();

		public Batch_Dto()
		{
		}

		private static readonly ILog _logger = LogManager.GetLogger(typeof(Batch_Dto));
		public ExportObjekte_Dto ExportObjekte
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					// The using block disposes the tracer only after the field value has been
					// read, so the return happens inside the traced scope.
					return this._exportObjekte;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._exportObjekte = value;
				}
			}
		}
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
		public com.mivenia.FastForward.DTO.Aufgabenstatus_Dto AufgabenStatus
		{
			get
			{
				using (LogManager.GetTracer(_logger))
				{
					return this._aufgabenStatus;
				}
			}
			set
			{
				using (LogManager.GetTracer(_logger))
				{
					this._aufgabenStatus = value;
				}
			}
		}
		public com.mivenia.FastForward.DTO.BatchIntervall_Dto Intervall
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
