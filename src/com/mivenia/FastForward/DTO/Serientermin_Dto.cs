/*
 * Holds the sub-DTOs for a recurring appointment: confidentiality, importance, change period, file
 * storage and filter. Each property gets or sets one field inside a using block on a tracer from
 * LogManager, so the tracer is disposed on return; no accessor validates or copies anything.
 */
using com.mivenia.framework.gui.validation;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
  /// <summary>
  /// Dieses DTO kapselt Serientermin-spezifische Daten.
  /// </summary>
  public class Serientermin_Dto
  {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(Serientermin_Dto));

    /// <summary>
    /// All five sub-DTOs start as new instances, so a freshly built object hands out non-null
    /// parts; a setter may replace one with null, which later getters then return.
    /// </summary>
    private Vertraulichkeit_Dto _vertraulichkeit = new Vertraulichkeit_Dto();
    private Wichtigkeit_Dto _wichtigkeit = new Wichtigkeit_Dto();
    private Aenderungszeitraum_Dto _aenderungszeitraum = new Aenderungszeitraum_Dto();
    private Dateiablage_Dto _ablage = new Dateiablage_Dto();
    private Filter_Dto _filter = new Filter_Dto();

    public Filter_Dto Filter
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _filter;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _filter = value;
        }
      }
    }    
    public Dateiablage_Dto Ablage
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _ablage;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _ablage = value;
        }
      }
    }

    public Vertraulichkeit_Dto Vertraulichkeit
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _vertraulichkeit;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _vertraulichkeit = value;
        }
      }
    }
    public Wichtigkeit_Dto Wichtigkeit
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          // Returns the shared instance, so a caller that modifies it changes this DTO's state as
          // well.
          return _wichtigkeit;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _wichtigkeit = value;
        }
      }
    }
    public Aenderungszeitraum_Dto Aenderungszeitraum
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          return _aenderungszeitraum;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          // Replaces the whole sub-DTO; references that callers obtained earlier keep pointing at
          // the old instance.
          _aenderungszeitraum = value;
        }
      }
    }
  }
}
