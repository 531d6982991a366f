/*
 * Collects the licensee's first name, last name, license key and e-mail verification code, and
 * validates them through two methods marked with ValidationMethod. The constructor resolves the
 * settings service and the running assembly's major version once, and CheckKey passes both, along
 * with the names and key, to LicenseChecker. CheckEmailVerificationCode compares the entered code
 * with the one returned by the WebserviceAdapter, which callers assign through the Webservice
 * property beforehand; until an adapter is assigned, the check only rejects an empty code.
 */
using System;
using System.Web.Services.Protocols;
using System.Reflection;

using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.web;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.validation;

using com.mivenia.FastForward.Interfaces;

namespace com.mivenia.FastForward.DTO
{
  /// <summary>
  /// Dieses DTO kapselt Daten zur Identifizierung des Lizenznehmers.
  /// </summary>
  public class Lizenznehmer_Dto
  {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(Lizenznehmer_Dto));

    private string _vorname;
    private string _name;
    private string _licensekey;
    private string _emailVerificationCode;
    private IEinstellungenDTOService _service;
    private WebserviceAdapter _webservice ;
    private int _currentMajorVersion;

    #region Allgemein

    public WebserviceAdapter Webservice
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _webservice;
        }
      }
      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _webservice = value;
        }
      }
    }


    #endregion

    public Lizenznehmer_Dto()
    {
      // Both values are read only here, and CheckKey relies on _service being set; an assembly
      // version such as 3.2.1 yields 3 for the license check.
      _service = DialogManagerBase.Instanz.GetRootService<IEinstellungenDTOService>();
      _currentMajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
    }

    #region location

    [Mandatory]
    public string EmailVerificationCode
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          if (_emailVerificationCode != null)
          {
            // Only the returned value is trimmed; the field keeps the raw input, which
            // CheckEmailVerificationCode tests for emptiness.
            return _emailVerificationCode.Trim();
          }
          return null;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _emailVerificationCode = value;
        }
      }
    }

    [Mandatory]
    public string Vorname
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _vorname;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          // Trim is called on the value directly, so callers must assign a non-null string.
          _vorname = value.Trim();
        }
      }
    }

    [Mandatory]
    public string Name
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _name;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _name = value.Trim();
        }
      }
    }

    public string Licensekey
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _licensekey;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _licensekey = value;
        }
      }
    }
    #endregion

    [ValidationMethod(Severity.Warning
                        , new string[]{"Licensekey"}
                        , ResourceMessageTemplate="falscher_lizenzschluessel")]
    public ValidationMethodResult CheckKey()
    {
      using (LogManager.GetTracer(_logger))
      {
        // solange Vorname + Nachname nicht gefüllt sind, keine
        // Validierung
        if (_vorname == null || _vorname.Length == 0 || _name == null || _name.Length == 0)
        {
          return new ValidationMethodResult(true);
        }

        if (_licensekey == null || _licensekey.Length == 0)
        {
          return new ValidationMethodResult(false);
        }

        // Reaching this point means both names and the key are non-empty; the result is whatever
        // LicenseChecker reports for the names, the configured sender mail address, the major
        // version and the key.
        return new ValidationMethodResult(LicenseChecker.CheckLicense(_vorname, _name, _service.TO_Einstellungen.MailFromAddress, _currentMajorVersion, _licensekey));
      }
    }

    [ValidationMethod(Severity.Error
                        , new string[] { "EmailVerificationCode" }
                        , ResourceMessageTemplate = "falscher_verificationcode")]
    public ValidationMethodResult CheckEmailVerificationCode()
    {
      using (LogManager.GetTracer(_logger))
      {
        if (_emailVerificationCode == null || _emailVerificationCode.Length == 0)
        {
          return new ValidationMethodResult(false);
        }

        if (_webservice == null)
        {
          // Without an adapter there is nothing to compare against, so any non-empty code passes.
          return new ValidationMethodResult(true);
        }

        // Compares the trimmed code with case-sensitive ordinal string equality; a code of only
        // spaces passes the emptiness check above but trims to an empty string here.
        return new ValidationMethodResult(EmailVerificationCode.Equals(_webservice.GetEmailVerificationCode()));
      }
    }
  }
}
