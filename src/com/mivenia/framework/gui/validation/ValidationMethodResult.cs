/*
 * Holds what a validation delegate returns: a success flag, format arguments, an optional message
 * template of its own and an index list. Checks return the shared OK instance or build a failure
 * through Assert. ValidationResult.Create later turns a failure into a displayable message.
 */
using System.Collections.Generic;

namespace com.mivenia.framework.gui.validation
{
	/// <summary>
	/// Diese Klasse enthält den Rückgabewert einer Validierung.
	/// </summary>
	public class ValidationMethodResult
	{
		#region Felder

		private bool _validationSuccess;
		private string _messageTemplate;
		private object[] _validationParams;
		private List<int> _indexList;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// MessageTemplate stays null here, so the rule's template is used, with the property name
		/// placed before these parameters.
		/// </summary>
		public ValidationMethodResult(bool validationSuccess, params object[] validationParams)
		{
			this.ValidationSuccess = validationSuccess;
			this.ValidationParams = validationParams;
			this.MessageTemplate = null;
		}

		/// <summary>
		/// This constructor always builds a failure, and its template takes precedence over the
		/// rule's template.
		/// </summary>
		public ValidationMethodResult(string messageTemplate, object[] args)
		{
			this.ValidationSuccess = false;
			this.MessageTemplate = messageTemplate;
			this.ValidationParams = args;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Assert returns this one shared instance for every passing check.
		/// </summary>
		public static readonly ValidationMethodResult OK = new ValidationMethodResult(true);

		public bool ValidationSuccess
		{
			get { return _validationSuccess; }
			set { _validationSuccess = value; }
		}

		public string MessageTemplate
		{
			get { return _messageTemplate; }
			private set { _messageTemplate = value; }
		}

		public object[] ValidationParams
		{
			get { return _validationParams; }
			set { _validationParams = value; }
		}

		public List<int> IndexList
		{
			get { return _indexList; }
			set { _indexList = value; }
		}

		#endregion

		#region Statische Methoden

		/// <summary>
		/// Example: Assert(x &gt; 0, "{0} must be positive", x) with x = -1 returns a failure whose
		/// message later formats to "-1 must be positive".
		/// </summary>
		public static ValidationMethodResult Assert(bool condition, string messageTemplate, params object[] args)
		{
			if (condition)
			{
				return OK;
			}
			else
			{
				return new ValidationMethodResult(messageTemplate, args);
			}
		}

		#endregion
	}
}
