using System.Windows.Forms;
using com.mivenia.framework.gui.validation;
namespace com.mivenia.framework.gui.databinding
{
	/// <summary>
	/// Some utility methods for BindingState values
	/// </summary>
	public static class BindingStateUtils
	{
		#region to BindingState
		/// <summary>
		/// Converts a Severity value to the corresponding BindingState value. Note: For errors, HasOtherErrors is used (i.e. Mandantory errors are excluded!)
		/// </summary>
		public static BindingState ToBindingState(Severity s)
		{
			var st = BindingState.Normal;
			switch (s)
			{
				case Severity.Error:
					st = BindingState.HasOtherErrors;
					break;
				case Severity.Warning:
					st = BindingState.HasWarnings;
					break;
				case Severity.Information:
					st = BindingState.HasInfos;
					break;
			}
			return st;
		}
		#endregion

		#region to Severity
		/// <summary>
		/// Converts a BindingState value to the corresponding Severity value with an ignore flag for mandatory errors
		/// based on bitwise ANDing and oring.
		/// The weakest severity is "None", the strongest "Error".
		/// </summary>
		public static Severity ToSeverity(BindingState state, bool ignoreMandatoryErrors)
		{
			if (!ignoreMandatoryErrors && ((state & BindingState.HasMandatoryErrors
					  ) != 0))
				return Severity.Error;
			if (((state & BindingState.HasOtherErrors
					  ) != 0))
				return Severity.Error;
			if ((state & BindingState.HasWarnings
					 ) != 0)
				return Severity.Warning;
			if ((state & BindingState.HasInfos
					 ) != 0)
				return Severity.Information;
			return Severity.None;
		}
		#endregion

		#region misc

		/// <summary>
		/// Converts a Severity value to the corresponding BindingState value. Allows <see cref="BindingState.HasMandatoryErrors"/> 
		/// to be set in addition to the severity converted in this method.
		/// </summary>
		/// <param name="s">The severity to convert</param>
		/// <param name="mandatoryError">true if the severity should set the <see cref="BindingState.HasMandatoryErrors"/> flag</param>
		/// <returns>The new converted BindingState</returns>
		public static BindingState ToBindingState(Severity s, bool mandatoryError)
		{
			BindingState st = ToBindingState(s);
			if (mandatoryError)
				st |= BindingState.HasMandatoryErrors;
			return st;
		}

		/// <summary>
		/// Converts a BindingState value to the corresponding Severity value.
		/// Same as calling ToSeverity(state, false).
		/// </summary>
		/// <seealso cref="ToSeverity(BindingState, bool)"/>
		public static Severity ToSeverity(BindingState state)
		{
			return ToSeverity(state, false);
		}

		/// <summary>
		/// Checks for the existance of an error in the supplied BindingState with a flag to ignore mandatory errors
		/// </summary>
		/// <seealso cref="ToSeverity(BindingState, bool)"/>
		public static bool HasErrors(BindingState state, bool ignoreMandatoryErrors)
		{
			if (!ignoreMandatoryErrors)
				return HasErrors(state);
			else
				return HasOtherErrors(state);
		}

		/// <summary>
		/// Checks for the existance of an error in the supplied BindingState
		/// </summary>
		public static bool HasErrors(BindingState state)
		{
			return ((state & (BindingState.HasMandatoryErrors | BindingState.HasOtherErrors)) != 0);
		}

		/// <summary>
		/// Checks for the existance of an mandatory error in the supplied BindingState
		/// </summary>
		public static bool HasMandatoryErrors(BindingState state)
		{
			return ((state & (BindingState.HasMandatoryErrors)) != 0);
		}

		/// <summary>
		/// Checks for the existance of a non mandatory error in the supplied BindingState
		/// </summary>
		public static bool HasOtherErrors(BindingState state)
		{
			return ((state & (BindingState.HasOtherErrors)) != 0);
		}

		#endregion

	}
}
