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

    private bool _terminZeitraum;
    private bool _nur_zukuenftige_Termine;
    private bool _nur_zukuenftige_Aufgaben;
    private bool _emailEmpfangsZeitraum;
    private bool _aufgabenStartZeitraum;
    private bool _aufgabenEndeZeitraum;
    private bool _aenderungsZeitraum;

    private DateTime _terminZeitrum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _terminZeitrum_Ende = DateTime.Today;
    private DateTime _emailEmpfangsZeitrum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _emailEmpfangsZeitrum_Ende = DateTime.Today;
    private DateTime _aufgabenStartZeitrum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _aufgabenStartZeitrum_Ende = DateTime.Today;
    private DateTime _aufgabenEndeZeitrum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _aufgabenEndeZeitrum_Ende = DateTime.Today;
    private DateTime _aenderungsZeitrum_Start = DateTime.Today.Subtract(TimeSpan.FromDays(1));
    private DateTime _aenderungsZeitrum_Ende = DateTime.Today;

    #region Filter für Termine und Serientermine, E-Mails, Aufgaben, Notizen und Kontakte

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

    public DateTime TerminZeitrum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _terminZeitrum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _terminZeitrum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime TerminZeitrum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _terminZeitrum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _terminZeitrum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime EmailEmpfangsZeitrum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _emailEmpfangsZeitrum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _emailEmpfangsZeitrum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime EmailEmpfangsZeitrum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _emailEmpfangsZeitrum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _emailEmpfangsZeitrum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AufgabenStartZeitrum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenStartZeitrum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenStartZeitrum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }


    public DateTime AufgabenStartZeitrum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenStartZeitrum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenStartZeitrum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AufgabenEndeZeitrum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenEndeZeitrum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenEndeZeitrum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }
    public DateTime AufgabenEndeZeitrum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aufgabenEndeZeitrum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aufgabenEndeZeitrum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AenderungsZeitrum_Start
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aenderungsZeitrum_Start;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aenderungsZeitrum_Start = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    public DateTime AenderungsZeitrum_Ende
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aenderungsZeitrum_Ende;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aenderungsZeitrum_Ende = new DateTime(value.Year, value.Month, value.Day);
        }
      }
    }

    [ValidationMethod(Severity.Error
                       ,new string[] {"TerminZeitrum_Start", "TerminZeitrum_Ende"}
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_Termin_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_terminZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        return new ValidationMethodResult(_terminZeitrum_Ende.Subtract(_terminZeitrum_Start).TotalDays > 0);
      }
    }

    [ValidationMethod(Severity.Error
                       , new string[] { "AenderungsZeitrum_Start", "AenderungsZeitrum_Ende" }
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_Aenderungs_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_aenderungsZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        return new ValidationMethodResult(_aenderungsZeitrum_Ende.Subtract(_aenderungsZeitrum_Start).TotalDays > 0);
      }
    }

    [ValidationMethod(Severity.Error
                       ,new string[] {"EmailEmpfangsZeitrum_Start", "EmailEmpfangsZeitrum_Ende"}
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_EmailEmpfangs_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_emailEmpfangsZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        return new ValidationMethodResult(_emailEmpfangsZeitrum_Ende.Subtract(_emailEmpfangsZeitrum_Start).TotalDays > 0);
      }
    }

    [ValidationMethod(Severity.Error
                       , new string[] { "AufgabenStartZeitrum_Start", "AufgabenStartZeitrum_Ende" }
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_AufgabenStart_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_aufgabenStartZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        return new ValidationMethodResult(_aufgabenStartZeitrum_Ende.Subtract(_aufgabenStartZeitrum_Start).TotalDays > 0);
      }
    }


    [ValidationMethod(Severity.Error
                       , new string[] { "AufgabenEndeZeitrum_Start", "AufgabenEndeZeitrum_Ende" }
                       , ResourceMessageTemplate = "anfang_des_zeitraums_muss_vor_dem_ende_liegen")]
    public ValidationMethodResult Check_AufgabenEnde_Zeitraum()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (!_aufgabenEndeZeitraum)
        {
          return new ValidationMethodResult(true);
        }

        return new ValidationMethodResult(_aufgabenEndeZeitrum_Ende.Subtract(_aufgabenEndeZeitrum_Start).TotalDays > 0);
      }
    }

    #endregion
    

  }
}
