using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// How often the batch export runs: once, or again after the interval.
	/// </summary>
	public class BatchIntervalType : EnumWrapper<BatchIntervalType.BatchInterval>
	{
		public enum BatchInterval
		{
			BatchInterval_Einmalig,
			BatchInterval_Alle_5_Minuten,
			BatchInterval_Alle_15_Minuten,
			BatchInterval_Stuendlich,
			BatchInterval_Taeglich
		}

		public BatchIntervalType()
		{
			Value = BatchInterval.BatchInterval_Einmalig;
		}

		/// <summary>
		/// The interval in milliseconds; 0 means the batch runs once.
		/// </summary>
		public int AsMilliSeconds
		{
			get
			{
				switch (Value)
				{
					case BatchInterval.BatchInterval_Alle_5_Minuten:
						return 5 * 60 * 1000;
					case BatchInterval.BatchInterval_Alle_15_Minuten:
						return 15 * 60 * 1000;
					case BatchInterval.BatchInterval_Stuendlich:
						return 60 * 60 * 1000;
					case BatchInterval.BatchInterval_Taeglich:
						return 24 * 60 * 60 * 1000;
					default:
						return 0;
				}
			}
		}
	}
}
