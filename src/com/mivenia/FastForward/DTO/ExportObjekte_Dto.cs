/*
 * Holds six yes/no choices for which object types go into an export, and a validation method that
 * fails unless at least one of them is chosen. Each property reads or writes its backing field
 * inside a tracer scope from the logging framework, and the validation method reads the fields
 * directly. A new instance has every flag false, so it fails validation until a caller sets at
 * least one property to true.
 */
using com.mivenia.framework.gui.validation;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
  /// <summary>
  /// Dieses DTO  kapselt die zu exportierenden Objekttypen.
  /// </summary>
  public class ExportObjekte_Dto
  {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(ExportObjekte_Dto));

    /// <summary>
    /// The six flags default to false, and the constructor does not change them.
    /// </summary>
    private bool _exportTermine;
    private bool _exportSerientermine;
    private bool _exportAufgaben;
    private bool _exportNotizen;
    private bool _exportEmails;
    private bool _exportKontakte;

    /// <summary>
    /// The attribute ties this check to all six export properties and supplies the message key used
    /// when it fails at error severity.
    /// </summary>
    [ValidationMethod(Severity.Error
                      ,new string[] {"ExportTermine","ExportKontakte","ExportEmails","ExportNotizen","ExportAufgaben","ExportSerientermine"}
                      ,ResourceMessageTemplate="es_muss_mindestens_ein_objekt_gewaehlt_werden")]
    public ValidationMethodResult Check_Objects_Selection()
    {
      // The tracer is created in a using block, so it is disposed when the method returns. The
      // property accessors below follow the same pattern.
      using (LogManager.GetTracer(_logger))
      {
        // The order of the OR terms does not matter. For example, only ExportNotizen set to true
        // gives a passing result, and all six false gives a failing one.
        return new ValidationMethodResult(_exportAufgaben || _exportEmails || _exportKontakte || _exportNotizen || _exportSerientermine || _exportTermine);
      }
    }

    public ExportObjekte_Dto()
    {
    }

    public bool ExportTermine
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _exportTermine;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _exportTermine = value;
        }
      }
    }
    public bool ExportSerientermine
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _exportSerientermine;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _exportSerientermine = value;
        }
      }
    }

    public bool ExportAufgaben
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _exportAufgaben;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _exportAufgaben = value;
        }
      }
    }

    public bool ExportNotizen
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _exportNotizen;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _exportNotizen = value;
        }
      }
    }

    public bool ExportEmails
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _exportEmails;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _exportEmails = value;
        }
      }
    }

    public bool ExportKontakte
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _exportKontakte;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _exportKontakte = value;
        }
      }
    }


  } // end class
} // end namespace
