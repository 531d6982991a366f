/*
 * Holds filter settings for exported objects: seven on/off switches and five date ranges, each
 * given by a start and an end date. Each range has its own switch and its own validation method.
 * The check only compares the two dates while that switch is on, so a switched-off range never
 * blocks validation. The date setters drop the time of day, which makes every comparison a count
 * of whole days. The two "only future" switches have no dates and no checks. Every accessor runs
 * inside a logging tracer scope that is disposed before it returns.
 */
using System;

using com.mivenia.framework.gui.validation;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
  /// <summary>
  /// Dieses DTO kapselt Filtermöglichkeiten für Outlook-Objekte.
  /// </summary>
  public class Filter_Dto
  {

    private static readonly ILog _logger = LogManager.GetLogger(typeof(Filter_Dto));

    /// <summary>
    /// TerminZeitraum, EmailEmpfangsZeitraum, AufgabenStartZeitraum, AufgabenEndeZeitraum and
    /// AenderungsZeitraum each turn one date range on. The two Nur_zukuenftige flags stand alone.
    /// All switches start as false.
    /// </summary>
    private bool _terminZeitraum;
    private bool _nur_zukuenftige_Termine;
    private bool _nur_zukuenftige_Aufgaben;
    private bool _emailEmpfangsZeitraum;
    private bool _aufgabenStartZeitraum;
    private bool _aufgabenEndeZeitraum;
    private bool _aenderungsZeitraum;

    /// <summary>
    /// Field initializers run once for each instance, so every range starts as yesterday to today
    /// at the moment the object is created. That span is one day, so a range switched on with
    /// untouched dates passes its check. Dates read here keep DateTime.Today's Kind until a setter
    /// replaces them.
    /// </summary>
    private DateTime _terminZeitraum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _terminZeitraum_Ende = DateTime.Today;
    private DateTime _emailEmpfangsZeitraum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _emailEmpfangsZeitraum_Ende = DateTime.Today;
    private DateTime _aufgabenStartZeitraum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _aufgabenStartZeitraum_Ende = DateTime.Today;
    private DateTime _aufgabenEndeZeitraum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _aufgabenEndeZeitraum_Ende = DateTime.Today;
    private DateTime _aenderungsZeitraum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _aenderungsZeitraum_Ende = DateTime.Today;

    #region Filter für Termine und Serientermine, E-Mails, Aufgaben, Notizen und Kontakte

    /// <summary>
    /// No validation method reads this flag or Nur_zukuenftige_Aufgaben, so they take any value.
    /// </summary>
    public bool Nur_zukuenftige_Termine
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _nur_zukuenftige_Termine;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _nur_zukuenftige_Termine = value;
        }
      }
    }

    /// <summary>
    /// This switch controls whether Check_Termin_Zeitraum compares TerminZeitraum_Start with
    /// TerminZeitraum_Ende.
    /// </summary>
    public bool TerminZeitraum
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _terminZeitraum;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _terminZeitraum = value;
        }
      }
    }

    public bool EmailEmpfangsZeitraum
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _emailEmpfangsZeitraum;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _emailEmpfangsZeitraum = value;
        }
      }
    }

    public bool Nur_zukuenftige_Aufgaben
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _nur_zukuenftige_Aufgaben;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _nur_zukuenftige_Aufgaben = value;
        }
      }
    }

    public bool AufgabenStartZeitraum
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenStartZeitraum;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenStartZeitraum = value;
        }
      }
    }

    public bool AufgabenEndeZeitraum
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenEndeZeitraum;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenEndeZeitraum = value;
        }
      }
    }

    public bool AenderungsZeitraum
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aenderungsZeitraum;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aenderungsZeitraum = value;
        }
      }
    }

    public DateTime TerminZeitraum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _terminZeitraum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          // Rebuilding from year, month and day drops the time of day, and the new value has
          // DateTimeKind.Unspecified. For example, 14:30 on the 5th is stored as 00:00 on the 5th.
          // Every date setter below does the same, which is why the range checks work in whole
          // days.
          _terminZeitraum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime TerminZeitraum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _terminZeitraum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          // The end date is also cut to midnight, so a range ending on the 6th stops at the start
          // of that day here. Whether the export treats it as inclusive depends on the code that
          // reads this value.
          _terminZeitraum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime EmailEmpfangsZeitraum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _emailEmpfangsZeitraum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _emailEmpfangsZeitraum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime EmailEmpfangsZeitraum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _emailEmpfangsZeitraum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _emailEmpfangsZeitraum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AufgabenStartZeitraum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenStartZeitraum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenStartZeitraum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }


    public DateTime AufgabenStartZeitraum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenStartZeitraum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenStartZeitraum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AufgabenEndeZeitraum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenEndeZeitraum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenEndeZeitraum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }
    public DateTime AufgabenEndeZeitraum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenEndeZeitraum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenEndeZeitraum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AenderungsZeitraum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aenderungsZeitraum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aenderungsZeitraum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AenderungsZeitraum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aenderungsZeitraum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aenderungsZeitraum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    /// <summary>
    /// This check and the four after it differ only in which switch and which pair of dates they
    /// read, and they share one message key. The attribute names the two date properties of this
    /// range.
    /// </summary>
    [ValidationMethod(Severity.Error
                       ,new string[] {"TerminZeitraum_Start", "TerminZeitraum_Ende"}
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_Termin_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        // While the range is switched off, its dates are ignored, so a start after the end does
        // not produce an error.
        if (!_terminZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        // Both dates are already whole days, so TotalDays is a whole number and the end must be at
        // least one day after the start. For example, start on the 5th and end on the 5th gives 0,
        // which fails. End on the 6th gives 1, which passes. A reversed range gives a negative
        // number and also fails.
        return new ValidationMethodResult(_terminZeitraum_Ende.Subtract(_terminZeitraum_Start).TotalDays > 0);
      }
    }

    [ValidationMethod(Severity.Error
                       , new string[] { "AenderungsZeitraum_Start", "AenderungsZeitraum_Ende" }
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_Aenderungs_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_aenderungsZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        // Applies the same rule as the appointment check, at least one whole day, to the
        // change-date range.
        return new ValidationMethodResult(_aenderungsZeitraum_Ende.Subtract(_aenderungsZeitraum_Start).TotalDays > 0);
      }
    }

    [ValidationMethod(Severity.Error
                       ,new string[] {"EmailEmpfangsZeitraum_Start", "EmailEmpfangsZeitraum_Ende"}
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_EmailEmpfangs_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_emailEmpfangsZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        // The email receipt range passes only while switched off, or when its end lies at least
        // one day after its start.
        return new ValidationMethodResult(_emailEmpfangsZeitraum_Ende.Subtract(_emailEmpfangsZeitraum_Start).TotalDays > 0);
      }
    }

    [ValidationMethod(Severity.Error
                       , new string[] { "AufgabenStartZeitraum_Start", "AufgabenStartZeitraum_Ende" }
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_AufgabenStart_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_aufgabenStartZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        // Uses the task start range and its own switch, with the same one-day minimum.
        return new ValidationMethodResult(_aufgabenStartZeitraum_Ende.Subtract(_aufgabenStartZeitraum_Start).TotalDays > 0);
      }
    }


    [ValidationMethod(Severity.Error
                       , new string[] { "AufgabenEndeZeitraum_Start", "AufgabenEndeZeitraum_Ende" }
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_AufgabenEnde_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_aufgabenEndeZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        // Uses the task end range and its own switch. Equal start and end dates fail here as well.
        return new ValidationMethodResult(_aufgabenEndeZeitraum_Ende.Subtract(_aufgabenEndeZeitraum_Start).TotalDays > 0);
      }
    }

    #endregion
    

  }
}
