/*
 * Turns a failed ValidationMethodResult into a formatted message that carries the rule name,
 * severity and mandatory flag. Create returns null on success, so only failures reach callers.
 * Lists of results are written to one string and read back from it. The static helpers then query
 * such lists by severity, rule name or mandatory flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.mivenia.framework.gui.validation
{
	/// <summary>
	/// Diese Klasse reflektiert das Ergebnis einer Validierung einer Bedingung.
	/// </summary>
	public class ValidationResult
	{
		#region Felder

		private string _message;
		private Severity _severity;
		private bool _mandatoryValidation;
		private string _validationRuleName;
		private List<int> _indexList;

		/// <summary>
		/// ToString joins the four fields of a record with "::", ConvertToString joins records with
		/// "||", and ConvertFromString splits on both in that order.
		/// </summary>
		private const string ValidationResultPartsSeparator = "::";
		private const string ValidationResultsSeparator = "||";

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Only ConvertFromString uses this constructor, and it fills the properties afterwards.
		/// </summary>
		private ValidationResult()
		{		
		}

		/// <summary>
		/// If the method supplied its own template, its params are used as they are. Otherwise the
		/// rule template gets the property name as {0} and the method params from {1} on. Example:
		/// "{0} exceeds {1}" with property "Amount" and params [100] gives "Amount exceeds 100".
		/// </summary>
		private ValidationResult(ValidationMethodResult validationMethodResult, string ruleName, string property, string messageTemplate, Severity severity)
		{
			this.Severity = severity;
			this.ValidationRuleName = ruleName;
			if (validationMethodResult.MessageTemplate != null)
			{
				Message = FormatMessage(validationMethodResult.MessageTemplate, validationMethodResult.ValidationParams);
			}
			else
			{
				// The array has one slot more than the method params, for the property name at
				// index 0, so null params give a one-element array.
				var parms = new object[(validationMethodResult.ValidationParams != null ? validationMethodResult.ValidationParams.Length : 0) + 1];
				parms[0] = property;
				if (validationMethodResult.ValidationParams != null)
				{
					validationMethodResult.ValidationParams.CopyTo(parms, 1);
				}
				Message = FormatMessage(messageTemplate, parms);
			}
		}

		#endregion

		#region Properties

		private static readonly object[] EMPTY_ARRAY = new object[0];

		/// <summary>
		/// A null argument array becomes an empty one. If String.Format rejects the template, the
		/// raw template is kept and each argument is appended as ", -&gt;value". For example, "{2}
		/// bad" with ["A"] has no argument at index 2 and becomes "{2} bad, -&gt;A".
		/// </summary>
		private static string FormatMessage(string messageTemplate, object[] parms)
		{
			string formattedMessage;
			try
			{
				formattedMessage = String.Format(messageTemplate, parms ?? EMPTY_ARRAY);
			}
			catch (FormatException formatException)
			{
				formattedMessage = messageTemplate;
				foreach (object parm in parms ?? EMPTY_ARRAY)
				{
					formattedMessage += @", "  + @"->" + parm;
				}
			}

			return formattedMessage;
		}

		/// <summary>
		/// Create an instance of a ValidationResult object based on the result delivered by the validation method.
		/// </summary>
		/// <param name="validationMethodResult"></param>
		/// <param name="ruleName"></param>
		/// <param name="property"></param>
		/// <param name="messageTemplate"></param>
		/// <param name="severity"></param>
		/// <param name="mandatory"></param>
		/// <returns></returns>
		public static ValidationResult Create(ValidationMethodResult validationMethodResult, string ruleName, string property, string messageTemplate, Severity severity, bool mandatory)
		{
			// Success yields null rather than a result, so callers must check for null before
			// collecting results.
			if (validationMethodResult.ValidationSuccess)
			{
				return null;
			}

			ValidationResult result = new ValidationResult(validationMethodResult, ruleName, property, messageTemplate, severity);
			result.MandatoryValidation = mandatory;
			// The list is passed by reference, so it is the same list the method result holds.
			result.IndexList = validationMethodResult.IndexList;

			return result;
		}

		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		public Severity Severity
		{
			get { return _severity; }
			set { _severity = value; }
		}

		public bool MandatoryValidation
		{
			get { return _mandatoryValidation; }
			set { _mandatoryValidation = value; }
		}

		public string ValidationRuleName
		{
			get { return _validationRuleName; }
			set { _validationRuleName = value; }
		}

		public List<int> IndexList
		{
			get { return _indexList; }
			set { _indexList = value; }
		}

		#endregion

		#region Standardmethoden

		/// <summary>
		/// Aufbereiten des Validierungsergebnisses für die Anzeige.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Example: rule "Range", message "too big", Severity.Error and mandatory true give
			// "Range::too big::Error::True".
			return ValidationRuleName + ValidationResultPartsSeparator + Message + ValidationResultPartsSeparator + this.Severity + ValidationResultPartsSeparator + MandatoryValidation;
		}

		/// <summary>
		/// Wandelt eine Liste von Validierungsergebnissen in eine Zeichenkette um.
		/// </summary>
		/// <param name="validationResults"></param>
		/// <returns></returns>
		public static string ConvertToString(IList<ValidationResult> validationResults)
		{
			// Both a null list and an empty list give null rather than an empty string.
			if (validationResults == null || validationResults.Count == 0)
			{
				return null;
			}
			else
			{
				string strValidationResults = "";
				for (int i = 0; i < validationResults.Count; i++)
				{
					strValidationResults += validationResults[i].ToString();
					// The separator goes only between records, so a single record contains no
					// "||".
					if (i != validationResults.Count - 1)
					{
						strValidationResults += ValidationResultsSeparator;
					}
				}
				return strValidationResults;
			}
		}

		public static IList<ValidationResult> ConvertFromString(string s)
		{
			// Null or empty input gives an empty list, the counterpart of ConvertToString
			// returning null.
			if (string.IsNullOrEmpty(s))
			{
				return new List<ValidationResult>();
			}

			string[] resultStrArray = s.Split(new string[] { ValidationResultsSeparator }, StringSplitOptions.None);
			IList<ValidationResult> results = new List<ValidationResult>(resultStrArray.Length);

			for (int i = 0; i < resultStrArray.Length; i++)
			{
				// Fields are read by position in the order ToString wrote them. IndexList is not
				// part of the string, so parsed results keep it null.
				string[] resultStr = resultStrArray[i].Split(new string[] { ValidationResultPartsSeparator }, StringSplitOptions.None);
				string validationRuleName = resultStr[0];
				string message = resultStr[1];
				string severityStr = resultStr[2];
				string mandatoryValidationStr = resultStr[3];

				// Severity is parsed back from the enum name that ToString wrote.
				Severity severity = (Severity)TypeDescriptor.GetConverter(typeof(Severity)).ConvertFromString(severityStr);

				bool mandatoryValidation;
				// A mandatory flag the converter cannot read falls back to false instead of
				// failing the whole parse.
				try
				{
					TypeConverter converter = TypeDescriptor.GetConverter(typeof(bool));
					mandatoryValidation = (bool)converter.ConvertFromString(mandatoryValidationStr);
				}
				catch (FormatException)
				{
					mandatoryValidation = false;
				}

				ValidationResult result = new ValidationResult();
				result.ValidationRuleName = validationRuleName;
				result.Message = message;
				result.Severity = severity;
				result.MandatoryValidation = mandatoryValidation;

				results.Add(result);
			}
			return results;
		}

		/// <summary>
		/// Diese Methode liefert einen Wahrheitswert, ob eine Fehlerbelastung vorliegt.
		/// </summary>
		/// <param name="validationResults"></param>
		/// <returns></returns>
		public static bool HasValidationErrors(IList<ValidationResult> validationResults)
		{
			bool hasErrors = false;
			// The loop stops at the first Error, and a list without any gives false.
			for (int i = 0; i < validationResults.Count; i++)
			{
				if (validationResults[i].Severity == Severity.Error)
				{
					hasErrors = true;
					break;
				}
			}
			return hasErrors;
		}

		/// <summary>
		/// Diese Methode liefert einen Wahrheitswert, ob eine Fehlerbelastung vorliegt.
		/// </summary>
		/// <param name="validationResults"></param>
		/// <param name="validationRuleName"></param>
		/// <returns></returns>
		public static bool HasValidationErrors(IList<ValidationResult> validationResults, string validationRuleName)
		{
			bool hasErrors = false;
			for (int i = 0; i < validationResults.Count; i++)
			{
				// Rule names are compared by ordinal string equality, so the match is
				// case-sensitive.
				if (validationResults[i].Severity == Severity.Error && validationResults[i].ValidationRuleName == validationRuleName)
				{
					hasErrors = true;
					break;
				}
			}
			return hasErrors;
		}

		public static bool HasValidationWarnings(IList<ValidationResult> validationResults)
		{
			bool hasWarnings = false;
			for (int i = 0; i < validationResults.Count; i++)
			{
				// Only the Warning severity counts here, and the loop stops at the first match.
				if (validationResults[i].Severity == Severity.Warning)
				{
					hasWarnings = true;
					break;
				}
			}
			return hasWarnings;
		}

		public static bool HasValidationWarnings(IList<ValidationResult> validationResults, string validationRuleName)
		{
			bool hasWarnings = false;
			for (int i = 0; i < validationResults.Count; i++)
			{
				if (validationResults[i].Severity == Severity.Warning && validationResults[i].ValidationRuleName == validationRuleName)
				{
					hasWarnings = true;
					break;
				}
			}
			return hasWarnings;
		}

		/// <summary>
		/// Returns true as soon as any result carries the mandatory flag, whatever its severity.
		/// </summary>
		public static bool HasMandatoryValidation(IList<ValidationResult> validationResults)
		{
			bool hasMandatoriness = false;
			for (int i = 0; i < validationResults.Count; i++)
			{
				if (validationResults[i].MandatoryValidation)
				{
					hasMandatoriness = true;
					break;
				}
			}
			return hasMandatoriness;
		}

		/// <summary>
		/// Matching results keep their original order, and no match gives an empty list.
		/// </summary>
		public static IList<ValidationResult> GetValidationResultsForRuleName(IList<ValidationResult> results, string ruleName)
		{
			List<ValidationResult> resultsForRuleName = new List<ValidationResult>();
			foreach (ValidationResult result in results)
			{
				if (result.ValidationRuleName == ruleName)
				{
					resultsForRuleName.Add(result);
				}
			}
			return resultsForRuleName;
		}

		public override bool Equals(object obj)
		{
			if (obj is ValidationResult)
			{
				ValidationResult other = (ValidationResult)obj;
				// Rule name and IndexList take no part in this comparison.
				return Message == other.Message && Severity == other.Severity && MandatoryValidation == other.MandatoryValidation;
			}
			else
			{
				// Null or any object that is not a ValidationResult gives false through the base
				// reference comparison.
				return base.Equals(obj);
			}
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		#endregion
	}
}
