/*
 * Holds validation feedback for data bindings: each Annotation pairs BindingState flags with a
 * message text and cannot change after construction. The Create overloads build one from one or
 * many ValidationResult objects, and Combine merges two. Create returns null for a Normal state,
 * while Combine returns the shared OK instance when neither input has a state, so callers can
 * receive either form for "no errors".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Collections;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.databinding
{
	public class Annotation
	{
		/// <summary>
		/// Shared instance with Normal state and null text.
		/// </summary>
		public static Annotation OK = new Annotation(BindingState.Normal, null);

		public bool HasMandatoryError
		{
			get
			{
				return (_state & BindingState.HasMandatoryErrors) != 0;
			}
		}

		public bool HasOtherErrors
		{
			get
			{
				return (_state & BindingState.HasOtherErrors) != 0;
			}
		}

		public BindingState State
		{
			get
			{
				return _state;
			}
		}

		public string Text
		{
			get
			{
				return _text;
			}
		}

		/// <summary>
		/// Clears only the mandatory flag and keeps the text, returning this when the flag is
		/// absent; the copy is made by the constructor, so it can have a Normal state instead of
		/// being null.
		/// </summary>
		public Annotation WithoutMandatoryErrors
		{
			get
			{
				if ((_state & BindingState.HasMandatoryErrors) != 0)
				{
					return new Annotation(_state& ~BindingState.HasMandatoryErrors, _text);
				}
				else
				{
					return this;
				}
			}
		}

		private readonly BindingState _state;
		private readonly string _text;

		private Annotation(BindingState state, string text)
		{
			_state = state;
			_text = text;
		}

		/// <summary>
		/// The severity's flags and the mandatory flag are combined first, so Create(state, text)
		/// returns null only if both add nothing.
		/// </summary>
		public static Annotation Create(ValidationResult rc)
		{
			BindingState state = BindingStateUtils.ToBindingState(rc.Severity);
			if (rc.MandatoryValidation)
			{
				state |= BindingState.HasMandatoryErrors;
			}
			return Annotation.Create(state, rc.Message);
		}

        public static Annotation Create(IList<ValidationResult> results)
        {
            // Tracks the highest severity seen among non-mandatory results; mandatory results
            // never change it.
            Severity severity = Severity.None;
            BindingState state = BindingState.Normal;
            string message = "";
            foreach (ValidationResult valresult in results)
            {
                if (valresult.MandatoryValidation)
                {
                    state |= BindingState.HasMandatoryErrors;
                    // The last mandatory message overwrites the text, but a later non-mandatory
                    // result with a higher severity replaces it again.
                    message = valresult.Message;
                }
                else
                {
                    state |= BindingStateUtils.ToBindingState(valresult.Severity);

                    // Example: severities S1 "a", S2 "b", S2 "c" with S1 < S2 give "b", newline,
                    // "c"; the S1 text is dropped.
                    if (valresult.Severity > severity)
                    {
                        severity = valresult.Severity;
                        message = valresult.Message;
                    }
                    else if (valresult.Severity == severity)
                    {
                        message = message + System.Environment.NewLine + valresult.Message;
                    }
                }
            }

            // An empty list leaves the state Normal, so the result is null.
            return Annotation.Create(state, message);
        }


		public static Annotation Create(BindingState state, string text)
		{
			if (state == BindingState.Normal)
			{
				return null;
			}
			else
			{
				return new Annotation(state, text);
			}
		}

		public static Annotation Create(BindingState state, string text, params object[] args)
		{
			if (state == BindingState.Normal)
			{
				return null;
			}
			else
			{
				// The text is formatted only for a non-Normal state.
				return new Annotation(state, string.Format(text, args));
			}
		}



		public static Annotation Combine(Annotation a, Annotation b)
		{
			if (a == null && b == null)
			{
				return Annotation.OK;
			}
			// When a has no state, b is returned unchanged, even if b's own state is Normal.
			if (a == null || a._state == BindingState.Normal)
			{
				return (b == null) ? Annotation.OK : b;
			}
			if (b == null || b._state == BindingState.Normal)
			{
				return a;
			}

			// Severities are read from each side's flags to decide which text wins; equal
			// severities keep both texts, with a first.
			Severity severityA = BindingStateUtils.ToSeverity(a.State);
			Severity severityB = BindingStateUtils.ToSeverity(b.State);
			string text;
			if (severityA > severityB)
			{
				text = a.Text;
			}
			else if (severityA < severityB)
			{
				text = b.Text;
			}
			else
			{
				// merge both texts
				text = a.Text + Environment.NewLine + b.Text;
			}
			// The flags are ORed, so both sides' mandatory and other error bits are kept.
			return new Annotation(a.State | b.State, text);
		}

		public static Severity GetMaxSeverity(Annotation a)
		{
			if (a == null)
			{
				// A null annotation is treated as carrying no severity.
				return Severity.None;
			}
			return BindingStateUtils.ToSeverity(a.State);
		}
	}

	/// <summary>
	/// Event data that carries the binding that was just added.
	/// </summary>
	public class BindingAddedEventArgs : System.EventArgs
	{
		readonly com.mivenia.framework.gui.databinding.interfaces.IDataBinding _binding;

		public BindingAddedEventArgs(com.mivenia.framework.gui.databinding.interfaces.IDataBinding newBinding)
		{
			this._binding = newBinding;
		}

		public com.mivenia.framework.gui.databinding.interfaces.IDataBinding Binding
		{
			get
			{
				return _binding;
			}
		}
	}
}
