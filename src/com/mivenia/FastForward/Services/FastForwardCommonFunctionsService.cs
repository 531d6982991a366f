/*
 * Shared helper service for the add-in's dialogs, fetching its settings, message service and
 * resource manager on first use from the DialogManagerBase singleton. It shows the demo-version
 * error and the temporary-license warning, and keeps the time of the last export as one line of
 * text in a file under the application path. It maps GUI enumeration values onto the adapter's own
 * enumerations, falling back to Alle with an error log for unknown values. It also sets an
 * IOutlookAdapter's modification-date filter from a chosen period, which may read that stored
 * export time, and enables or disables the current dialog's document-opening command.
 */
namespace com.mivenia.FastForward.Services
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Security.Principal;
    using System.Web;
    
    using Microsoft.Office;
    
    using com.mivenia.FastForward.Interfaces;
    using com.mivenia.framework.common;
    using com.mivenia.framework.common.logging;
    using com.mivenia.framework.gui;
    using com.mivenia.framework.gui.ressource.interfaces;
    using com.mivenia.framework.gui.ressource;
    using com.mivenia.framework.gui.service;
    

using com.mivenia.FastForward.OutlookAdapterTypes;
using com.mivenia.FastForward.Enumerations;
using com.mivenia.FastForward.DTO;

using com.mivenia.framework.gui.command;

    public class FastForwardCommonFunctionsService : IFastForwardCommonFunctionsService
    {

        /// <summary>
        /// Per-instance settings, null until initMembers resolves them; every method that reads it
        /// calls initMembers first because the constructor leaves it unset.
        /// </summary>
        private IEinstellungenDTOService _settings;

        public FastForwardCommonFunctionsService()
        {
        }

        private static readonly ILog _logger = LogManager.GetLogger(typeof(FastForwardCommonFunctionsService));

        /// <summary>
        /// Static, so the message service and resource manager fetched by the first instance that
        /// calls initMembers are reused by all later instances.
        /// </summary>
        protected static IMessageService _messageService = null;
        protected static IResourceManager _resMgr = null;
        /// <summary>
        /// Write a error message
        /// </summary>
        /// <returns>Returns true if the demo version is active</returns>
        public bool RestrictDemoVersion()
        {
            // Resolves the dependencies before use, since _settings and _messageService are still
            // null on a fresh instance.
            initMembers();
            // Both flags must hold; while the settings are not yet loaded this returns false even
            // in a demo, and no box is shown.
            if (_settings.IsDemo && _settings.IsLoaded)
            {
                _messageService.ShowErrorBox_Plain(_resMgr.GetLabel(ResourceLookup.Common_DemoVersionTitle),
                    _resMgr.GetLabel(ResourceLookup.Common_DemoVersionLines1_2) + System.Environment.NewLine + System.Environment.NewLine +
                    _resMgr.GetLabel(ResourceLookup.Common_DemoVersionLines3) + System.Environment.NewLine +
                    _resMgr.GetLabel(ResourceLookup.Common_DemoVersionLines4));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fetches each dependency only while its field is still null, so repeated calls cost
        /// nothing after the first; settings and resource manager come from GetRootService, the
        /// message service from GetService.
        /// </summary>
        private void initMembers()
        {
            if (_settings == null)
            {
                _settings = DialogManagerBase.Instanz.GetRootService<IEinstellungenDTOService>();
            }
            if (_messageService==null)
            {
                _messageService = DialogManagerBase.Instanz.GetService<IMessageService>();
            }
            if(_resMgr==null)
            {
                _resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
            }
        }

        /// <summary>
        /// Write a warning message
        /// </summary>
        /// <returns>Returns true if the unlicensed version is active</returns>
        public bool IsTemporaryLicense()
        {
            initMembers();
            // Unlike RestrictDemoVersion, this returns true whenever the license is temporary,
            // even if the settings are not loaded yet.
            if (_settings.IsTemporaryLicense)
            {
                // The warning is shown only once the settings are loaded; the result does not
                // depend on it.
                if (_settings.IsLoaded)
                {
                    _messageService.ShowWarningBox_Plain(ResourceLookup.Warning_WithoutLicence_Title,
                        ResourceLookup.Warning_WithoutLicence_Line1_2);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// read the time stamp of the export to outlook the last time!
        /// </summary>
        public bool ReadExportTimeStamp( out DateTime timeStamp )
        {
            using ( LogManager.GetTracer( _logger ) )
            {
                // Gives the out parameter a value up front, so callers get the current time when
                // the method returns false.
                timeStamp = DateTime.Now;
                string fileName = Path.Combine( Io.ApplicationPath, Constants.FastForwardConstants.FileNameExportTimeStamp );
                // A missing file means no export has been recorded yet, and the method reports
                // false.
                if ( File.Exists( fileName ) )
                {
                    using ( StreamReader reader = new StreamReader( fileName ) )
                    {
                        // Only the first line is read; if the file is empty ReadLine returns null
                        // and Convert.ToDateTime yields DateTime.MinValue, while text that does
                        // not parse as a date throws a FormatException.
                        string timeStampRead = reader.ReadLine();
                        // Parsing uses the current culture, matching the culture-formatted text
                        // written by WriteExportTimeStamp.
                        timeStamp = Convert.ToDateTime( timeStampRead );
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// write the time stamp of the export to outlook into a file
        /// </summary>
        public void WriteExportTimeStamp( DateTime timeStamp )
        {
            string fileName = Path.Combine( Io.ApplicationPath, Constants.FastForwardConstants.FileNameExportTimeStamp );
            // ToString() formats with the current culture, the same rules ReadExportTimeStamp
            // parses with.
            string timeStampString = timeStamp.ToString();
            // The StreamWriter replaces any existing file, so only the most recent timestamp is
            // kept.
            using ( StreamWriter sw = new StreamWriter( fileName ) )
            {
                sw.WriteLine( timeStampString );
            }
        }
        /// <summary>
        /// Mapping one gui enumeration to a outlook enumeration
        /// </summary>
        public Vertraulichkeit MapVertraulichkeit( VertraulichkeitType.Vertraulichkeit v )
        {
            using ( LogManager.GetTracer( _logger ) )
            {
                // Each named GUI value maps to the adapter value of the same name; any other value
                // is logged as an error and treated as Alle, which falls back to no restriction
                // rather than throwing.
                switch ( v )
                {
                    case VertraulichkeitType.Vertraulichkeit.Vertraulichkeit_Alle:
                        return Vertraulichkeit.Alle;
                    case VertraulichkeitType.Vertraulichkeit.Vertraulichkeit_Normal:
                        return Vertraulichkeit.Normal;
                    case VertraulichkeitType.Vertraulichkeit.Vertraulichkeit_Persoenlich:
                        return Vertraulichkeit.Persoenlich;
                    case VertraulichkeitType.Vertraulichkeit.Vertraulichkeit_Privat:
                        return Vertraulichkeit.Privat;
                    case VertraulichkeitType.Vertraulichkeit.Vertraulichkeit_Vertraulich:
                        return Vertraulichkeit.Vertraulich;
                    default:
                        _logger.Error( "bad enumeration was used vertraulichkeit=" + v.ToString() );
                        return Vertraulichkeit.Alle;
                }
            }
        }

        /// <summary>
        /// Mapping one gui enumeration to a outlook enumeration
        /// </summary>
        public Wichtigkeit MapWichtigkeit( WichtigkeitType.Wichtigkeit w )
        {
            using ( LogManager.GetTracer( _logger ) )
            {
                // Same pattern as MapVertraulichkeit: one-to-one mapping, with unknown values
                // logged and mapped to Alle.
                switch ( w )
                {
                    case WichtigkeitType.Wichtigkeit.Wichtigkeit_Alle:
                        return Wichtigkeit.Alle;
                    case WichtigkeitType.Wichtigkeit.Wichtigkeit_Gering:
                        return Wichtigkeit.Gering;
                    case WichtigkeitType.Wichtigkeit.Wichtigkeit_Hoch:
                        return Wichtigkeit.Hoch;
                    case WichtigkeitType.Wichtigkeit.Wichtigkeit_Normal:
                        return Wichtigkeit.Normal;
                    default:
                        _logger.Error( "bad enumeration was used wichtigkeit=" + w.ToString() );
                        return Wichtigkeit.Alle;
                }
            }
        }

        /// <summary>
        /// Mapping one gui enumeration to a outlook enumeration
        /// </summary>
        public Aufgabenstatus MapAufgabenstatus( AufgabenstatusType.Aufgabenstatus a )
        {
            using ( LogManager.GetTracer( _logger ) )
            {
                // Same pattern for task status: six named values map directly, and anything else
                // is logged and becomes Alle.
                switch ( a )
                {
                    case AufgabenstatusType.Aufgabenstatus.Aufgabenstatus_Alle:
                        return Aufgabenstatus.Alle;
                    case AufgabenstatusType.Aufgabenstatus.Aufgabenstatus_Abgebrochen:
                        return Aufgabenstatus.Abgebrochen;
                    case AufgabenstatusType.Aufgabenstatus.Aufgabenstatus_Abgeschlossen:
                        return Aufgabenstatus.Abgeschlossen;
                    case AufgabenstatusType.Aufgabenstatus.Aufgabenstatus_InArbeit:
                        return Aufgabenstatus.InArbeit;
                    case AufgabenstatusType.Aufgabenstatus.Aufgabenstatus_NichtGestartet:
                        return Aufgabenstatus.NichtGestartet;
                    case AufgabenstatusType.Aufgabenstatus.Aufgabenstatus_Wartend:
                        return Aufgabenstatus.Wartend;
                    default:
                        _logger.Error( "bad enumeration aufgabenstatus=" + a.ToString() );
                        return Aufgabenstatus.Alle;
                }
            }
        }

        public void SetExportTimeSpan( DateTime dateBegin, IOutlookAdapter outlookAdapter ) 
        {
            using ( LogManager.GetTracer( _logger ) )
            {
                // The start is cut to midnight of dateBegin, so changes made earlier that day are
                // still included.
                outlookAdapter.Aenderungsdatum_Von = new DateTime( dateBegin.Year, dateBegin.Month, dateBegin.Day );
                DateTime now = DateTime.Now;
                DateTime tomorrow = now.AddDays( 1 );
                // The end is midnight at the start of tomorrow, so everything changed today falls
                // inside the range. Example: called in the afternoon with a start seven days back,
                // the filter spans eight whole calendar days, today included.
                outlookAdapter.Aenderungsdatum_Bis = new DateTime( tomorrow.Year, tomorrow.Month, tomorrow.Day );
                // The filter is enabled only after both bounds are set.
                outlookAdapter.FilterAenderungsdatum = true;
            }
        }

        public void SetExportTimeSpan( int nDaysBack, IOutlookAdapter outlookAdapter ) 
        {
            using ( LogManager.GetTracer( _logger ) )
            {
                // nDaysBack counts whole days back from now; 0 gives today's midnight as the
                // start, so only today's changes pass.
                this.SetExportTimeSpan( DateTime.Now.AddDays( - nDaysBack ), outlookAdapter );
            }
        }

        /// <summary>
        /// einstellen der beschränkungen, ohne UI
        /// </summary>
        public void SetAenderungszeitraum( Aenderungszeitraum_Dto dto, IOutlookAdapter outlookAdapter )
        {
            using ( LogManager.GetTracer( _logger ) )
            {
                // The filter is switched off first, so Alle, an unknown value, or a missing
                // timestamp file all leave the adapter without any date restriction.
                outlookAdapter.FilterAenderungsdatum = false;

                switch ( dto.AenderungsZeitraum.Value )
                {
                    case AenderungsZeitraumType.AenderungsZeitraum.AenderungsZeitraum_Objekte_von_Heute:
                        {
                            SetExportTimeSpan( 0, outlookAdapter );
                            break;
                        }
                    case AenderungsZeitraumType.AenderungsZeitraum.AenderungsZeitraum_Objekte_aus_letzter_Woche:
                        {
                            SetExportTimeSpan( 7, outlookAdapter );
                            break;
                        }
                    case AenderungsZeitraumType.AenderungsZeitraum.AenderungsZeitraum_Objekte_aus_letztem_Monat:
                        {
                            // A month is always taken as 31 days, whatever the length of the
                            // current month.
                            SetExportTimeSpan( 31, outlookAdapter );
                            break;
                        }
                    case AenderungsZeitraumType.AenderungsZeitraum.AenderungsZeitraum_Objekte_seit_dem_letzten_Export:
                        {
                            DateTime timeStamp;
                            // When the timestamp file does not exist, no range is set and the
                            // filter stays off, so every object is exported.
                            if ( this.ReadExportTimeStamp( out timeStamp ) )
                            {
                                // The stored time is cut to midnight, so objects changed earlier
                                // on the day of the last export are included again.
                                SetExportTimeSpan( timeStamp, outlookAdapter );
                            }
                            break;
                        }
                    case AenderungsZeitraumType.AenderungsZeitraum.AenderungsZeitraum_Alle:
                        break;
                    default:
                        // An unexpected period value raises an assertion failure that names the
                        // value; the filter stays off.
                        Assert.AssertTrue( false, "enum badly supported : aenderungszeitraum=" + dto.AenderungsZeitraum.Value.ToString() );
                        break;
                }
            }

        }

        public void EnableOpenDocument( bool bEnable )
        {
            // Works on whichever dialog is current when called, so it has to run while the
            // intended dialog is active.
            IDialogCommandManager cmdMgr = DialogManagerBase.Instanz.CommandManager;
            NodeId dialogId = DialogManagerBase.Instanz.CurrentDialog.Id;
            Command cmd = null;
            // A "showReport" command defined directly on the dialog takes precedence; otherwise
            // the "openInNewWindow" command is searched through the dialog hierarchy.
            if ( cmdMgr.HasCommandDirect( dialogId, "showReport" ) )
            {
                cmd = cmdMgr.GetCommandDirect( dialogId, "showReport" );
            }
            else
            {
                cmd = cmdMgr.FindCommandInHierarchy( dialogId, "openInNewWindow" );
            }
            // Asserts that one of the two commands was found before its status is changed.
            Assert.AssertNotNull( cmd, "badly supported" );
            if ( bEnable )
            {
                cmd.Status = CommandStatus.Enabled;
            }
            else
            {
                cmd.Status = CommandStatus.Disabled;
            }
        }
    }
}
