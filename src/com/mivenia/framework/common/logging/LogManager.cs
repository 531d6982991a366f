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
		public class Tracer : IDisposable  {
			private ILog _logger;
			
			public Tracer(ILog log)
			{
				lock(log)
				{
					_logger = log;
					_logger.Trace(SecondaryStringDecoder.DecodeSecondaryString(1847492285, 327049310, 415150306));
					IncreaseIndendation();
				}
			}

			public void Dispose()
			{
				lock(_logger)
				{
					DecreaseIndendation();
					_logger.Trace(SecondaryStringDecoder.DecodeSecondaryString(1808551695, 327049308, 415150306));
				}
			}

		} // end Tracer
		
		static private bool _bTraceEnabled = true;
		static private string _indentString = StringDecoder.DecodeString(1974333827, 168612482, 989325778);
		static private int _indentLen = 0;
		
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
			LogManager.ConfigureLogger(StringDecoder.DecodeString(630680993, 168612502, 989325766), Level.Info);
			IsTraceEnabled = true;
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


		static private void IncreaseIndendation()
		{
			_indentString += StringDecoder.DecodeString(2099777870, 168612060, 989325776);
			++_indentLen;
		}
		
		static private void DecreaseIndendation()
		{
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
			fa.AppendToFile   = false;
			fa.File           = pathLogfile;
			fa.Layout		  = new PatternLayout(layoutAppender);
			
			LevelRangeFilter filter = new LevelRangeFilter();
			filter.LevelMax = levelMax;
			filter.LevelMin = levelMin;
			fa.AddFilter(filter);
			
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
			logger.Level = logger.Hierarchy.LevelMap[levelName];
		}
		
		static public string GetLoggerLevel(string loggerName)
		{	
			log4net.ILog log = log4net.LogManager.GetLogger(loggerName);
			log4net.Repository.Hierarchy.Logger logger = (log4net.Repository.Hierarchy.Logger) log.Logger;
			string level = StringDecoder.DecodeString(438042128, 168612062, 989325778);
			if(null != logger.Level)
			{
				level = logger.Level.ToString();
			}
			
			return level;
		}

		
		static private void InitDebugAppender()
		{
			_debugAppender = AddAppender(StringDecoder.DecodeString(1877227381, 168611910, 989325768), StringDecoder.DecodeString(1321313283, 168612062, 989325642));
			_debugFile = _debugAppender.File;
		}
		
		static private void InitInfoAppender()
		{
			_infoAppender = AddAppender(StringDecoder.DecodeString(979473838, 168611848, 989325770), StringDecoder.DecodeString(2045144838, 168611944, 989325810),
				Level.Info, Level.Info);
			_infoFile = _infoAppender.File;
		}

		static private void InitWarnAppender()
		{
			_warnAppender = AddAppender(StringDecoder.DecodeString(1307033298, 168612304, 989325770), StringDecoder.DecodeString(520888219, 168611888, 989325810),
				Level.Warn, Level.Warn);
			_warningFile = _warnAppender.File;
		}

		static private void InitErrorAppender()
		{
			_errorAppender = AddAppender(StringDecoder.DecodeString(551763865, 168612258, 989325768), StringDecoder.DecodeString(1062093145, 168612344, 989325704),
				Level.Error, Level.Fatal);
			_errorFile = _errorAppender.File;
		}

		static public void ClearDebug()
		{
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
			string fullname = path + StringDecoder.DecodeString(986156139, 168612164, 989325822);
			FileInfo fi1 = new FileInfo(_debugFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}

		static public string SaveInfo(string path)
		{
			string fullname = path + StringDecoder.DecodeString(56096773, 168612120, 989325816);
			FileInfo fi1 = new FileInfo(_infoFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}

		static public string SaveWarning(string path)
		{
			string fullname = path + StringDecoder.DecodeString(616255999, 168612146, 989325794);
			FileInfo fi1 = new FileInfo(_warningFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}
		
		static public string SaveError(string path)
		{
			string fullname = path + StringDecoder.DecodeString(1155992751, 168612546, 989325822);
			FileInfo fi1 = new FileInfo(_errorFile);
			fi1.CopyTo(fullname, true);

			return fullname;
		}
		
		static public Tracer GetTracer(ILog log)
		{
			return new Tracer(log);
		}

		static public ILog GetLogger(Type type)
		{
			log4net.ILog log = log4net.LogManager.GetLogger(type);
			return new Logger(log);
		}		
	}
}
