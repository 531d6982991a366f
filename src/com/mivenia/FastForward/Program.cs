/*
 * Starts the Windows Forms application: two global exception handlers are attached first, then,
 * inside a logging tracer, a root node is set up on the shared DialogManager. Root services for
 * resources, command adapters and settings are registered, and the main dialog runs on that node
 * until it closes. Registration comes before Application.Run, so the services already exist when
 * the main dialog is built. Both handlers log the failure and show an error box through an
 * IMessageService when one is found, or through MessageBox otherwise.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Resource;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.command;
using com.mivenia.FastForward.Dialogs.Management;
using System.Reflection;

namespace com.mivenia.FastForward
{
	internal static class Program
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(Program));

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main()
		{
            // Attached before any setup, so an exception thrown during startup is logged too.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Covers exceptions raised on the UI thread while the message loop runs.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

			// The tracer is disposed when Main leaves this block, after the message loop has
			// ended.
			using (LogManager.GetTracer(_logger))
			{
				_logger.Info("Started");

				// Both calls must come before the first window is created, because
				// SetCompatibleTextRenderingDefault throws once a window exists.
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

                // The same instance is passed to the main dialog, tying it to the root node
                // registered here.
                NodeId _id = new NodeId();

                //Register root DialogManager
                if (!DialogManager.Instanz.GetRootNodes().Contains(_id))
                {
                    // AddRoot runs only if GetRootNodes does not already report the node as
                    // contained, so the root is not added twice.
                    DialogManager.Instanz.AddRoot(_id);
                }

                DialogManager.Instanz.RegisterRootService<IResourceManager>(new ResourceManager());

                ICommandAdapterMapService commandAdapterMapService = new CommandAdapterMapService();
                
                // ToolStripItem does not derive from Control, so menu and toolbar items need their
                // own adapter mapping.
                commandAdapterMapService.Register(typeof(ToolStripItem), typeof(ToolStripItemCommandAdapter));
                commandAdapterMapService.Register(typeof(Control), typeof(ControlCommandAdapter));

                DialogManager.Instanz.RegisterRootService<ICommandAdapterMapService>(commandAdapterMapService);

                DialogManager.Instanz.RegisterRootService<com.mivenia.FastForward.Interfaces.ISettings>(new FastForwardSettings(Assembly.GetExecutingAssembly().GetName().Version.ToString()));

                // Blocks until the main dialog closes; "Closed" is logged only after that.
                Application.Run(new FastForward.Dialogs.Main.Hauptdialog(_id));

				_logger.Info("Closed");
			}
		}

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            _logger.Error("sender: " + e.ToString());
            _logger.Error("Exception.Message: " + e.Exception.Message);
            _logger.Error("Exception.StackTrace: " + e.Exception.StackTrace);

            // Only the first inner exception is logged; deeper nesting appears only inside its
            // ToString text.
            if (e.Exception.InnerException != null)
            {
                _logger.Error("Exception.InnerException" + e.Exception.InnerException.ToString());
                _logger.Error("Exception.InnerException.Message: " + e.Exception.InnerException.Message);
                _logger.Error("Exception.InnerException.StackTrace: " + e.Exception.InnerException.StackTrace);
            }

            // If no message service is found, the else branch falls back to a plain MessageBox
            // with the same text.
            IMessageService _messageBoxService = DialogManagerBase.Instanz.GetService<IMessageService>();

            if (_messageBoxService != null)
            {
                if (e.Exception.InnerException != null)
                {
                    // The text is the outer message, a blank line, the inner message, a blank
                    // line, then the two fixed strings on separate lines.
                    _messageBoxService.ShowErrorBox_Plain("APPLICATION_ERROR", 
                        e.Exception.Message + Environment.NewLine + Environment.NewLine + e.Exception.InnerException.Message + Environment.NewLine + Environment.NewLine + "APPLICATION_ERROR_LOGGED" + Environment.NewLine + "APPLICATION_ERROR_CLOSED");
                }
                else
                {
                    _messageBoxService.ShowErrorBox_Plain("APPLICATION_ERROR", 
                        e.Exception.Message + Environment.NewLine + Environment.NewLine + "APPLICATION_ERROR_LOGGED" + Environment.NewLine + "APPLICATION_ERROR_CLOSED");
                }
            }
            else
            {
                if (e.Exception.InnerException != null)
                {
                    MessageBox.Show(e.Exception.Message + Environment.NewLine + Environment.NewLine + e.Exception.InnerException.Message + Environment.NewLine + Environment.NewLine + "APPLICATION_ERROR_LOGGED" + Environment.NewLine + "APPLICATION_ERROR_CLOSED",
                        "APPLICATION_ERROR");
                }
                else
                {
                    MessageBox.Show(e.Exception.Message + Environment.NewLine + Environment.NewLine + "APPLICATION_ERROR_LOGGED" + Environment.NewLine + "APPLICATION_ERROR_CLOSED",
                        "APPLICATION_ERROR");
                }
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // For an Exception, ToString includes the type, message, inner exceptions and stack
            // trace, so this one line holds all the detail.
            _logger.Error("UnhandledException: " + e.ExceptionObject.ToString());

            IMessageService _messageBoxService = DialogManagerBase.Instanz.GetService<IMessageService>();

            if (_messageBoxService != null)
            {
                _messageBoxService.ShowErrorBox_Plain("APPLICATION_ERROR", 
                    e.ExceptionObject.ToString() + Environment.NewLine + Environment.NewLine + "APPLICATION_ERROR_LOGGED" + Environment.NewLine + "APPLICATION_ERROR_CLOSED");
            }
            else
            {
                MessageBox.Show(e.ExceptionObject.ToString() + Environment.NewLine + Environment.NewLine + "APPLICATION_ERROR_LOGGED" + Environment.NewLine + "APPLICATION_ERROR_CLOSED",
                    "APPLICATION_ERROR");
            }
        }
	}
}
