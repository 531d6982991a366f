/*
 * Describes one validation rule: its name, the property it checks, a message template, a delegate
 * that performs the check, a severity and a mandatory flag. Validate calls the delegate and passes
 * its outcome, together with these settings, to ValidationResult.Create. Create returns null on
 * success and a formatted result on failure.
 */
namespace com.mivenia.framework.gui.validation
{
	/// <summary>
	/// Diese Klasse reflektiert die verfügbaren Informationen einer Validierungsregel.
	/// </summary>
	public class ValidationRule
	{
		#region Felder

		private string _ruleName;
		private string _property;
		private string _memberProperty;
		private string _messageTemplate;
		private ValidationMethodDelegate _validationMethod;
		private Severity _severity;
		private bool _mandatory;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Rules built through this constructor are not mandatory.
		/// </summary>
		public ValidationRule(string ruleName, string property, string messageTemplate, ValidationMethodDelegate validationMethod, Severity severity)
			: this(ruleName, property, messageTemplate, validationMethod, severity, false)
		{
		}

		public ValidationRule(string ruleName, string property, string messageTemplate, ValidationMethodDelegate validationMethod, Severity severity, bool mandatory)
			: this(ruleName, property, messageTemplate, severity)
		{
			this.ValidationMethod = validationMethod;
			this.Mandatory = mandatory;
		}

		/// <summary>
		/// This constructor leaves ValidationMethod null, so a subclass must set the delegate or
		/// override Validate. MemberProperty starts as an empty string rather than null.
		/// </summary>
		protected ValidationRule(string ruleName, string property, string messageTemplate, Severity severity)
		{
			this.RuleName = ruleName;
			this.Property = property;
			this.MessageTemplate = messageTemplate;
			this.Severity = severity;

			this.MemberProperty = string.Empty;
		}

		#endregion

		#region Properties

		public string RuleName
		{
			get { return _ruleName; }
			set { _ruleName = value; }
		}

		/// <summary>
		/// Name des zu validierenden Properties.
		/// </summary>
		public string Property
		{
			get { return _property; }
			set { _property = value; }
		}

		/// <summary>
		/// Name des Members (Objektinstanz), der die Methode des Validierungsdelegates "ValidationMethod" enthält.
		/// </summary>
		public string MemberProperty
		{
			get { return _memberProperty; }
			set { _memberProperty = value; }
		}

		/// <summary>
		/// This template is used only when the delegate's result has no template of its own. In
		/// that case {0} receives Property and the delegate's params follow from {1} on.
		/// </summary>
		public string MessageTemplate
		{
			get { return _messageTemplate; }
			set { _messageTemplate = value; }
		}

		public ValidationMethodDelegate ValidationMethod
		{
			get { return _validationMethod; }
			set { _validationMethod = value; }
		}

		public Severity Severity
		{
			get { return _severity; }
			set { _severity = value; }
		}

		public bool Mandatory
		{
			get { return _mandatory; }
			set { _mandatory = value; }
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Führt die Validierungsmethode aus und liefert das Ergebnis der Validierung.
		/// </summary>
		/// <returns></returns>
		public virtual ValidationResult Validate()
		{
			// The delegate takes no arguments, so it must capture the values it checks. It must
			// also return a non-null result, because Create reads that result's properties.
			ValidationMethodResult validationMethodResult = ValidationMethod();
			return ValidationResult.Create(validationMethodResult, RuleName, Property, MessageTemplate, Severity, Mandatory);
		}

		#endregion
	}
}
