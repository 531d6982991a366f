/*
 * Validates an object whose rules come from attributes on its properties and on one method. It
 * expects one result per failing rule, with its severity and message, and then checks a single
 * property on its own.
 */
using System.Collections.Generic;
using System.Linq;
using com.mivenia.framework.gui.validation;
using Xunit;

namespace FastForward.Tests.Framework
{
	[Collection("WinForms")]
	public class ObjectValidationTests
	{
		public class Kontakt
		{
			[Mandatory]
			public string Name { get; set; }

			[StringLength(3)]
			public string Kuerzel { get; set; }

			[Range(1, 10)]
			public int Anzahl { get; set; }

			public string Email { get; set; }

			[ValidationMethod(Severity.Warning, "Email", ResourceMessageTemplate = "ungueltige_emailadresse")]
			public ValidationMethodResult CheckEmail()
			{
				return new ValidationMethodResult(Email.Contains("@"));
			}
		}

		public ObjectValidationTests()
		{
			GuiTestHost.RegisterRootServices();
		}

		[Fact]
		public void FailingRulesAreReportedWithTheirSeverityAndMessage()
		{
			// Each value breaks one rule: Name is null, "ABCD" has 4 of at most 3 characters, 11
			// lies above 10, and the email lacks '@', which gives four results.
			Kontakt kontakt = new Kontakt { Kuerzel = "ABCD", Anzahl = 11, Email = "meier" };

			IList<ValidationResult> results = ObjectValidation.Validate(kontakt);

			Dictionary<string, ValidationResult> byMessage = results.ToDictionary(r => r.Message);
			Assert.Equal(4, results.Count);
			Assert.True(byMessage["Kein Wert für 'Name' angegeben."].MandatoryValidation);
			Assert.Equal(Severity.Error, byMessage["Die Länge darf höchstens 3 Zeichen betragen."].Severity);
			Assert.Equal(Severity.Error, byMessage["Der Wert von 'Anzahl' muss innerhalb des geschlossenen Intervalls [1; 10] liegen."].Severity);
			Assert.Equal(Severity.Warning, byMessage["Ungültige E-Mail-Adresse."].Severity);

			kontakt.Anzahl = 10;
			// Name and Kuerzel still fail, so the empty result shows that only Anzahl was checked.
			Assert.Empty(ObjectValidation.Validate(kontakt, "Anzahl"));
		}
	}
}
