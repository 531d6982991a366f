/*
 * Sets up log4net file logging for the application and exposes helpers around it. The static
 * constructor attaches four file appenders to the log4net root logger, writing debug.log,
 * info.log, warn.log and error.log in a "log" folder under the application base directory. Each
 * file is restarted empty when its appender is created. The info, warn and error files take only
 * their level range, while debug.log takes any event that reaches the root. Tracer writes entry
 * and exit markers and moves a static indentation shared by all tracers, and the Clear and Save
 * methods delete or copy the current files.
 */
using System;

using System.Resources;

using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Core;
using log4net.Config;
using log4net.Util;
using log4net.Filter;
using log4net.Repository.Hierarchy;
using System.IO;

namespace com.mivenia.framework.common.logging
{
	public static class LogManager
	{
		/// <summary>
		/// Used with using: the constructor writes "&gt;" and indents, and Dispose unindents and
		/// writes "&lt;", so nested tracers give nested markers.
		/// </summary>
		public class Tracer : ILog  {
			private ILog _logger;
			
			public Tracer(ILog log)
			{
				// Locks the passed logger so the marker and the indentation change happen together
				// with respect to other tracers on the same logger.
				lock(log)
				{
					_logger = log;
					_logger.Trace(">");
					IncreaseIndentation();
				}
			}

			public void Dispose()
			{
				lock(_logger)
				{
					// Unindents before writing "<", so the closing marker follows the indentation
					// step back to the depth it had before the matching ">".
					DecreaseIndentation();
					_logger.Trace("<");
				}
			}

			public void Trace(string message) { _logger.Trace(message); }
			public void Debug(string message) { _logger.Debug(message); }
			public void Info(string message) { _logger.Info(message); }
			public void Warn(string message) { _logger.Warn(message); }
			public void Error(string message) { _logger.Error(message); }

		} // end Tracer
		
		static private bool _bTraceEnabled = true;
		/// <summary>
		/// Kept in step with _indentLen: the string is always that many spaces.
		/// </summary>
		static private string _indentString = "";
		static private int _indentLen = 0;
		
		static private readonly string LogFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");

		static private FileAppender _debugAppender;
		static private FileAppender _errorAppender;
		static private FileAppender _warnAppender;
		static private FileAppender _infoAppender;

		static private string _debugFile;
		static private string _errorFile;
		static private string _warningFile;
		static private string _infoFile;
				
		static LogManager()
		{
			InitDebugAppender();
			InitInfoAppender();
			InitWarnAppender();
			InitErrorAppender();
			
			log4net.Repository.Hierarchy.Logger root = ((Hierarchy)log4net.LogManager.GetRepository()).Root;
			// Loggers under com.mivenia start at Info, so their Debug events never reach debug.log
			// until ConfigureLogger lowers that level.
			LogManager.ConfigureLogger("com.mivenia", Level.Info);
			IsTraceEnabled = true;
			// Marks the repository as configured, since it was set up in code rather than from a
			// configuration file.
			root.Repository.Configured = true;
		}
		
		static public bool IsTraceEnabled
		{
			get { return _bTraceEnabled; }
			set { _bTraceEnabled = value; }
		}
		
		static public string Indentation
		{
			get { return _indentString; }
		}
		
		static public string DebugFile
		{
			get { return _debugFile; }
		}
		
		static public string ErrorFile
		{
			get { return _errorFile; }
		}
		
		static public string WarningFile
		{
			get { return _warningFile; }
		}

		static public string InfoFile
		{
			get { return _infoFile; }
		}


		static private void IncreaseIndentation()
		{
			_indentString += " ";
			++_indentLen;
		}
		
		static private void DecreaseIndentation()
		{
			// Stops at zero, so an extra Dispose cannot make the length negative; for example a
			// length of 2 becomes 1 and the string is rebuilt as one space.
			if(_indentLen > 0)
			{
				--_indentLen;
			}

			_indentString = new string(' ', _indentLen);
		}
		
		static private FileAppender AddAppender(string pathLogfile, string layoutAppender, 
			Level levelMin, Level levelMax)
		{
			log4net.Repository.Hierarchy.Logger root = ((Hierarchy)log4net.LogManager.GetRepository()).Root;

			FileAppender fa   = new FileAppender();
			// Not appending means the file is truncated each time the appender is created, at
			// start-up and in the Clear methods.
			fa.AppendToFile   = false;
			fa.File           = pathLogfile;
			fa.Layout		  = new PatternLayout(layoutAppender);
			
			// Events outside levelMin..levelMax are rejected; with Warn..Warn only warnings reach
			// the file.
			LevelRangeFilter filter = new LevelRangeFilter();
			filter.LevelMax = levelMax;
			filter.LevelMin = levelMin;
			fa.AddFilter(filter);
			
			// Level.All lets the filter alone decide which events are written.
			fa.Threshold = Level.All;
			fa.ActivateOptions();
			
			root.AddAppender(fa);
			return fa;
		}

		static private FileAppender AddAppender(string pathLogfile, string layoutAppender)
		{
			log4net.Repository.Hierarchy.Logger root = ((Hierarchy)log4net.LogManager.GetRepository()).Root;

			FileAppender fa   = new FileAppender();
			fa.AppendToFile   = false;
			fa.File           = pathLogfile;
			fa.Layout		  = new PatternLayout(layoutAppender);
			fa.Threshold = Level.All;
			fa.ActivateOptions();
			
			root.AddAppender(fa);
			return fa;
		}
		
		static private void ConfigureLogger(string loggerName, Level level)
		{	
			log4net.ILog log = log4net.LogManager.GetLogger(loggerName);
			log4net.Repository.Hierarchy.Logger logger = (log4net.Repository.Hierarchy.Logger) log.Logger;
			logger.Level = level;
		}

		static public void ConfigureLogger(string loggerName, string levelName)
		{	
			log4net.ILog log = log4net.LogManager.GetLogger(loggerName);
			log4net.Repository.Hierarchy.Logger logger = (log4net.Repository.Hierarchy.Logger) log.Logger;
			// Looks the level up by name in the repository's level map, for example "DEBUG".
			logger.Level = logger.Hierarchy.LevelMap[levelName];
		}
		
		static public string GetLoggerLevel(string loggerName)
		{	
			log4net.ILog log = log4net.LogManager.GetLogger(loggerName);
			log4net.Repository.Hierarchy.Logger logger = (log4net.Repository.Hierarchy.Logger) log.Logger;
			string level = "";
			// A null level means the logger has no level of its own, and an empty string is
			// returned for that case.
			if(null != logger.Level)
			{
				level = logger.Level.ToString();
			}
			
			return level;
		}

		
		static private void InitDebugAppender()
		{
			_debugAppender = AddAppender(Path.Combine(LogFolder, "debug.log"), "%date{dd.MM.yyyy HH:mm:ss,fff} [%thread] %-5level %logger - %message%newline");
			_debugFile = _debugAppender.File;
		}
		
		static private void InitInfoAppender()
		{
			_infoAppender = AddAppender(Path.Combine(LogFolder, "info.log"), "%date %message%n",
				Level.Info, Level.Info);
			_infoFile = _infoAppender.File;
		}

		static private void InitWarnAppender()
		{
			_warnAppender = AddAppender(Path.Combine(LogFolder, "warn.log"), "%date %message%n",
				Level.Warn, Level.Warn);
			_warningFile = _warnAppender.File;
		}

		static private void InitErrorAppender()
		{
			// The Error..Fatal range sends both error and fatal events to error.log.
			_errorAppender = AddAppender(Path.Combine(LogFolder, "error.log"), "%date [%thread] %-5level %logger - %message%n",
				Level.Error, Level.Fatal);
			_errorFile = _errorAppender.File;
		}

		static public void ClearDebug()
		{
			// Closing releases the file before it is deleted; the new appender then starts an
			// empty file at the same path.
			_debugAppender.Close();
			FileInfo fi = new FileInfo(_debugFile);
			fi.Delete();
			InitDebugAppender();
		}

		static public void ClearInfo()
		{
			_infoAppender.Close();
			FileInfo fi = new FileInfo(_infoFile);
			fi.Delete();
			InitInfoAppender();
		}

		static public void ClearWarning()
		{
			_warnAppender.Close();
			FileInfo fi = new FileInfo(_warningFile);
			fi.Delete();
			InitWarnAppender();
		}
		
		static public void ClearError()
		{
			_errorAppender.Close();
			FileInfo fi = new FileInfo(_errorFile);
			fi.Delete();
			InitErrorAppender();
		}

		
		static public string SaveDebug(string path)
		{
			// Copies the current debug file into the given folder under a fixed name, overwriting
			// any file already there, and returns the copy's full path.
			string fullname = Path.Combine(path, "FastForward_Debug.log");
			FileInfo fi1 = new FileInfo(_debugFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}

		static public string SaveInfo(string path)
		{
			string fullname = Path.Combine(path, "FastForward_Info.log");
			FileInfo fi1 = new FileInfo(_infoFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}

		static public string SaveWarning(string path)
		{
			string fullname = Path.Combine(path, "FastForward_Warning.log");
			FileInfo fi1 = new FileInfo(_warningFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}
		
		static public string SaveError(string path)
		{
			string fullname = Path.Combine(path, "FastForward_Error.log");
			FileInfo fi1 = new FileInfo(_errorFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}
		
		static public Tracer GetTracer(ILog log)
		{
			// The caller should dispose the result, or the shared indentation stays one step
			// deeper.
			return new Tracer(log);
		}

		static public ILog GetLogger(Type type)
		{
			log4net.ILog log = log4net.LogManager.GetLogger(type);
			return new Logger(log);
		}		
	}
}
