/*
 * Holds the sub-DTOs for a note: change period, file storage and filter. Each sits behind a
 * get/set property whose accessor runs inside a using block on a LogManager tracer.
 */
using com.mivenia.framework.gui.validation;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.DTO
{
  /// <summary>
  /// Dieses DTO kapselt Notiz-spezifische Daten.
  /// </summary>
  public class Notiz_Dto
  {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(Notiz_Dto));

    /// <summary>
    /// The sub-DTOs are created with the instance, so getters return non-null objects until a
    /// setter assigns null; setters store any value without checks.
    /// </summary>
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
    public Aenderungszeitraum_Dto Aenderungszeitraum
    {
      get
      {
        using (LogManager.GetTracer(_logger))
        {
          // The stored instance is returned, not a copy, so callers edit this DTO's state
          // directly.
          return _aenderungszeitraum;
        }
      }

      set
      {
        using (LogManager.GetTracer(_logger))
        {
          _aenderungszeitraum = value;
        }
      }
    }
  }
}
