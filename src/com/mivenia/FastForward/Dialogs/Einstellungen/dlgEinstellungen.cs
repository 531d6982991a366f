/*
 * Settings dialog that edits the application's stored settings DTO through data binding and also
 * shows two diagnostic trees. The constructor only wires event handlers. The Load handler, which
 * does nothing in the designer, resolves the root services, fills and localizes controls and
 * attaches tooltip resource keys. It then builds a namespace tree of public classes under
 * AppInfo.CLASS_PREFIX, marks each node with its logger level, builds the tree of suppressed
 * messages, and binds the settings DTO last. The save command is disabled whenever the dialog is
 * entered and afterwards follows the dirty flag reported by the base dialog. Entering a tab sets
 * the info panel text, and the messages tab rebuilds its tree on every entry.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.command;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Interfaces;

namespace com.mivenia.FastForward.Dialogs.Einstellungen
{
	public partial class dlgEinstellungen : CheckDirtyDialog
	{
		#region Commands

		/// <summary>
		/// Save command assigned in AddCommands; the Enter and DirtyChanged handlers dereference
		/// it, so both rely on AddCommands having assigned it first.
		/// </summary>
		Command _cmdSaveDocument;

		#endregion

		/// <summary>
		/// One logger per class; every method wraps its body in a using block around
		/// LogManager.GetTracer on this logger, so whatever that call returns is disposed even when
		/// the body throws.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(typeof(com.mivenia.FastForward.Dialogs.Einstellungen.dlgEinstellungen));

		/// <summary>
		/// Settings root service, resolved in Load and null until then.
		/// </summary>
		ISettings _settings;

		/// <summary>
		/// Supplies TO_Einstellungen, the settings DTO that BindData attaches to the controls, and
		/// the IsDemo flag; resolved in Load.
		/// </summary>
		IEinstellungenDTOService _serviceEinstellungenDto;
		/// <summary>
		/// Resolved in Load through GetService, not from the root services like the two fields
		/// above.
		/// </summary>
		IOutlookAdapter outlookAdapter;

		#region Controls

		private TabControl _tabSettings;
		private TabPage _tabAblage;
		private GroupBox _frameDateisystem;
		private ComboBox _cbAnzahlElementeProMail;
		private Label _lblAnzahlElementeProMail;
		private PictureBox _btnSelectFolder;
		private Label _lblXMLExportVerzeichnis;
		private TextBox _txtXMLExportVerzeichnis;
		private TabPage _tabMailserver;
		private GroupBox _frameMailserver;
		private Label _lblMailserver_SMTP_ConnectTyp;
		private Label _lblMailserver_SMTP_AuthTyp;
		private Label _lblMailserver_SMTP_Logfile;
		private TextBox _txtSmtpLogfile;
		private Label _lblMailserver_Port;
		private TextBox _txtMailserverPort;
		private Label _lblMailserver_Mailservername;
		private TextBox _txtMailserver;
		private Label _lblMailserver_Passwort_Wiederholung;
		private TextBox _txtMailserverUserPasswort_WDH;
		private Label _lblMailserver_Passwort;
		private TextBox _txtMailserverUserPasswort;
		private Label _lblMailserver_Kennung;
		private TextBox _txtMailserverUser;
		private FolderBrowserDialog _folderBrowserDialog;
		private GroupBox _frameEmail;
		private GroupBox _frameWebservice_Webservice;
		private Label _lblWebservice_Profil;
		private TextBox _txtWebserviceProfil;
		private Label _lblURL_Webservice;
		private TextBox _txtWebserviceURL;
		private Label _lblWebservice_Passwort_Wiederholung;
		private TextBox _txtWebservicePassword_WDH;
		private Label _lblWebservice_Passwort;
		private TextBox _txtWebservicePassword;
		private Label _lblWebservice_Kennung;
		private TextBox _txtWebserviceKennung;
		private Label _lblMailserver_Empfaenger;
		private TextBox _txtEmpfaengerAdresse;
		private GroupBox _frameMailserver_Server;
		private GroupBox _frameMailserver_Authentication;
		private MiveniaBindingSource miveniaBindingSource1;
		private MiveniaErrorProvider _fastForwardErrorProvider;
		private EnumComboBox _enumSMTPConnect;
		private EnumComboBox _enumSMTPAuthentication;
		private TabPage _tabDiagnose;
		private CheckBox _chkTracing;
		private ComboBox _cbLevels;
		/// <summary>
		/// One node per dot-separated part of a class's full name, with class names as leaves; the
		/// image index of each node encodes its logger level.
		/// </summary>
		private TreeView _treeClasses;
		private ImageList _lstImagesTree;
		private Label _lblSelectedClass;
		private GroupBox _frameDiagnoseEinstellungen;
		private GroupBox _frameKlassenstruktur;
		private GroupBox _frameInfoDiagnoseLevel;
		private TextBox _txtInfoText;
		private GroupBox _frameDiagnoseLevel;
		private TabPage _tabServices;
		private GroupBox _frameUpdates;
		private PictureBox pictureBox1;
		private Label label1;
		private TextBox textBox1;
		private TabPage _tabMessages;
		private GroupBox _frameSuppressedMessages;
		private GroupBox groupBox12;
		private ComboBox comboBox1;
		private Label label2;
		private TreeView treeView2;
		private Button _btnActivateMessage;
		private GroupBox _frameSuppressedMessageReturnValue;
		/// <summary>
		/// Filled by FillMessageReturnCombo with four localized entries; enabled only while the
		/// message tree holds at least one topic.
		/// </summary>
		private ComboBox _cbReturnValue;
		/// <summary>
		/// Top-level nodes are topics and their children are messages, both shown by localized
		/// label text and rebuilt from the message service's suppressed list.
		/// </summary>
		private TreeView _treeViewMessages;
		private Button _btnActivateAllMessages;
		private Button _btnSetStandard;
		private TextBox _txtUpdateServiceProxy;
		private Label _lblUpdateServiceProxy;
		/// <summary>
		/// Enabled in Load from UseUpdateServiceProxy of the settings DTO.
		/// </summary>
		private GroupBox _groupProxy;
		private TextBox _txtUpdateServiceProxyKennung;
		private Label _lblUpdateServiceKennung;
		private Label _lblUpdateServicePasswort_WDH;
		private TextBox _txtUpdateServiceProxyPasswort;
		private Label _lblUpdateServicePasswort;
		private TextBox _txtUpdateServiceProxyPasswort_WDH;
		private PictureBox _btnSelectSMTP_Logfile;
		private OpenFileDialog openFileDialog1;
		private GroupBox _groupService;
		private CheckBox _chkUseProxy;
		private Label label3;
		private TextBox _txtTimeout;
		private Label _lblTimeout;
		private TextBox _txtUpdateService;
		private Label _lblUpdateService;
		private Button _btnTestMailserverSettings;
		private CheckBox _chkUseOutlookAsMailserver;
		private GroupBox _frameProxy;
		private GroupBox _frameProxy_Authentication;
		private TextBox _txtMailserverProxyUser;
		private Label _lblProxy_Kennung;
		private Label _lblProxy_Passwort_Wiederholung;
		private TextBox _txtMailserverProxyPass;
		private Label _lblProxy_Passwort;
		private TextBox _txtMailserverProxyPass_WDH;
		private GroupBox _frameProxy_Server;
		private EnumComboBox _enumProxyProtocolType;
		private Label _lblProxy_Protokoll;
		private TextBox _txtMailserverProxy;
		private Label _lblProxy_Proxyname;
		private TextBox _txtMailserverProxyPort;
		private Label _lblProxy_Port;
		private TextBox _txtEmailSender;
		private Label _lblMailserver_Absender;
		private CheckBox _chkUseMailserverProxy;
		private Button _btnTestServiceSettings;
		private LinkLabel _lblEmail_Setting_Receiver;
		private Label _lblEmailEmpfaenger;
		private Button _btnGetOutlookSender;
		private GroupBox groupBox1;

		#endregion

		#region Constructor / Init
		/// <summary>
		/// Only creates controls and subscribes handlers; services and settings data are first
		/// touched in the Load handler.
		/// </summary>
		public dlgEinstellungen()
		{
			using (LogManager.GetTracer(_logger))
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				Enter			+= new EventHandler(dlgEinstellungen_Enter);
				Load			+= new EventHandler(dlgEinstellungen_Load);
				DirtyChanged	+= new DirtyChangedEvent(dlgEinstellungen_DirtyChanged);

				_tabAblage.Enter	+= new EventHandler(_tabAblage_Enter);
				_tabMailserver.Enter+= new EventHandler(_tabMailserver_Enter);
				_tabMessages.Enter	+= new EventHandler(_tabMessages_Enter);
				_tabDiagnose.Enter	+= new EventHandler(_tabDiagnose_Enter);
				_tabServices.Enter  += new EventHandler(_tabServices_Enter);

				_lblSelectedClass.TextChanged += new EventHandler(_lblSelectedClass_TextChanged);

			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Runs when the form loads. The order matters: the return combo is filled before
		/// LanguageChangedEvent_Reaction, the namespace tree is completed before it is decorated,
		/// and the demo override is written into the DTO before BindData, so the bound control
		/// shows the overridden value.
		/// </summary>
		private void dlgEinstellungen_Load(object sender, EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				// All service access sits behind this guard, so none of it runs while the form is
				// hosted in the designer.
				if (! IsRunningInDesigner)
				{
					_settings = DialogManager.Instanz.GetRootService<ISettings>();
					_serviceEinstellungenDto = DialogManagerBase.Instanz.GetRootService<IEinstellungenDTOService>();
					outlookAdapter =  GetService<IOutlookAdapter>();

					//Create ReturnValueComboBox
					FillMessageReturnCombo();

					LanguageChangedEvent_Reaction();

					//ToolTips
					_txtXMLExportVerzeichnis.Tag			= new ControlInfo("string_xmlexportvalue"			);
					// Each Tag stores a ControlInfo with a resource key for that control; the
					// repeat-password boxes get keys of their own, separate from the first
					// password box.
					_txtEmailSender.Tag						= new ControlInfo("string_emailsendervalue"			);
					_txtEmpfaengerAdresse.Tag				= new ControlInfo("string_emailreceivervalue"		);
					_cbAnzahlElementeProMail.Tag				= new ControlInfo("string_amountsendmails"			);
					_txtWebserviceProfil.Tag				= new ControlInfo("string_webserviceprofilvalue"	);
					_txtWebserviceURL.Tag					= new ControlInfo("string_webserviceurlvalue"		);
					_txtWebserviceKennung.Tag				= new ControlInfo("string_webserviceusernamevalue"	);
					_txtWebservicePassword.Tag				= new ControlInfo("string_webservicepasswordvalue"	);
					_txtWebservicePassword_WDH.Tag			= new ControlInfo("string_webservicepasswordvalue_wdh");
					_btnGetOutlookSender.Tag				= new ControlInfo("string_getoutlooksender"			);
					_chkUseOutlookAsMailserver.Tag			= new ControlInfo("string_useoutlookasmailserver"		);
					
					_txtMailserver.Tag						= new ControlInfo("string_mailservervalue"			);
					_txtMailserverPort.Tag					= new ControlInfo("string_mailserverportvalue"		);
					_enumSMTPConnect.Tag					= new ControlInfo("string_mailserversmtpconnectvalue");
					_txtSmtpLogfile.Tag						= new ControlInfo("string_mailserversmtplogfilevalue");
					_txtMailserverUser.Tag					= new ControlInfo("string_mailserverusernamevalue"	);
					_txtMailserverUserPasswort.Tag			= new ControlInfo("string_mailserveruserpasswortvalue");
					_txtMailserverUserPasswort_WDH.Tag		= new ControlInfo("string_mailserveruserpasswortvalue_wdh");
					_enumSMTPAuthentication.Tag				= new ControlInfo("string_mailsmtpauthvalue"		);

					_txtMailserverProxy.Tag					= new ControlInfo("string_proxy_servervalue"		);
					_txtMailserverProxyPort.Tag				= new ControlInfo("string_proxy_portvalue"			);
                    _enumProxyProtocolType.Tag              = new ControlInfo("string_proxy_protocoltypevalue");
					_txtMailserverProxyUser.Tag				= new ControlInfo("string_proxy_usernamevalue"		);
					_txtMailserverProxyPass.Tag				= new ControlInfo("string_proxy_userpasswortvalue"	);
					_txtMailserverProxyPass_WDH.Tag			= new ControlInfo("string_proxy_userpasswortvalue_wdh");


					_txtUpdateService.Tag					= new ControlInfo("string_updateservicevalue"		);
					_txtTimeout.Tag							= new ControlInfo("string_updateservicetimeoutvalue");
					_txtUpdateServiceProxy.Tag				= new ControlInfo("string_updateserviceproxyvalue"	);
					_txtUpdateServiceProxyKennung.Tag		= new ControlInfo("string_updateserviceproxykennung");
					_txtUpdateServiceProxyPasswort.Tag		= new ControlInfo("string_updateserviceproxypasswortvalue");
					_txtUpdateServiceProxyPasswort_WDH.Tag	= new ControlInfo("string_updateserviceproxypasswortvalue_wdh");

					_chkTracing.Tag							= new ControlInfo("string_tracingvalue");
					_cbLevels.Tag							= new ControlInfo("string_diagnoseleveltracevalue");

					// The folder picker is a PictureBox, so its tooltip is set directly with
					// SetTooltip instead of through a ControlInfo tag.
					SetTooltip(_btnSelectFolder, "string_exportfolder");

					//Build Namespace Tree
					List<string> classes;
					// Class names come from reflection over this assembly and its referenced
					// assemblies and arrive sorted, so the tree gets its nodes in that order.
					classes = GetAllClasses(AppInfo.CLASS_PREFIX);

					foreach (string s in classes)
					{
						// Each name such as a.b.C is added part by part, reusing nodes that
						// already exist, so a shared namespace prefix appears only once.
						AddToNamespaceTree(s, _treeClasses.Nodes);
					}

					// Decoration runs once over the finished tree; nodes added after this keep
					// their default image.
					DecorateNamespaceTree(_treeClasses.Nodes);

					// The checkbox shows the logging system's trace state at load time.
					_chkTracing.Checked = LogManager.IsTraceEnabled;

					//Build Messages Tree
					BuildMessageTree();

					//Bind data
					if (_serviceEinstellungenDto.IsDemo == true)
					{
						// In demo mode the elements-per-mail value is forced to 1 in the DTO
						// itself before binding, so the control shows 1 whatever value was stored.
						_serviceEinstellungenDto.TO_Einstellungen.AnzahlElementeProEmail = 1;
					}

					//Setzen von Controls
					_groupProxy.Enabled = _serviceEinstellungenDto.TO_Einstellungen.UseUpdateServiceProxy;

					// Binding comes last, so all controls above are prepared before values arrive.
					BindData(_serviceEinstellungenDto.TO_Einstellungen);
				}
			}
		}


		

		#region Reaction to TabPageChange

		/// <summary>
		/// The tab Enter handlers only set the info panel text for the active tab; the Ablage and
		/// Mailserver tabs share one resource key.
		/// </summary>
		private void _tabServices_Enter(object sender, EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (! IsRunningInDesigner)
				{
					_messageService.InfoPanelStepDescription("string_dialogeinstellungcaptionecktefsa");
				}
			}
		}

		private void _tabDiagnose_Enter(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (! IsRunningInDesigner)
				{
					_messageService.InfoPanelStepDescription("string_dialogeinstellungcaptionecktefse");
				}
			}
		}

		/// <summary>
		/// Unlike the other tabs, this one rebuilds its tree on every entry, so suppressions
		/// changed since Load are shown.
		/// </summary>
		private void _tabMessages_Enter(object sender, EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (! IsRunningInDesigner)
				{
					BuildMessageTree();
					_messageService.InfoPanelStepDescription("string_dialogeinstellungcaptionecktesf");
				}
			}
		}

		
		private void _tabMailserver_Enter(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (! IsRunningInDesigner)
				{
					_messageService.InfoPanelStepDescription("string_dialogeinstellungcaptionecktefs");
				}
			}
		}

		private void _tabAblage_Enter(object sender, EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				if (! IsRunningInDesigner)
				{
					_messageService.InfoPanelStepDescription("string_dialogeinstellungcaptionecktefs");
				}
			}
		}

		/// <summary>
		/// Disables save each time the dialog gains focus; only a later DirtyChanged with true
		/// enables it again.
		/// </summary>
		private void dlgEinstellungen_Enter(object sender, EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				_cmdSaveDocument.Status = CommandStatus.Disabled;
			}
		}

		/// <summary>
		/// Maps the dirty flag straight onto the save command: true enables it, false disables it.
		/// </summary>
		private void dlgEinstellungen_DirtyChanged(bool bDirty)
		{
			using (LogManager.GetTracer(_logger))
			{
				_cmdSaveDocument.Status = (bDirty) ? CommandStatus.Enabled : CommandStatus.Disabled;
			}
		}

		#endregion

		#endregion

		#region Command Behaviour

		/// <summary>
		/// Hinzufuegen von Commands
		/// </summary>
		protected override void AddCommands()
		{
			using (LogManager.GetTracer(_logger))
			{
				// The base commands are added first, then the save command is looked up by its id
				// SAVEDOCUMENT.
				base.AddCommands();
				_cmdSaveDocument	= GetCommand("SAVEDOCUMENT");
			}
		}

        #endregion

        #region MessageBox - ReturnValue
		/// <summary>
		/// Füllen der ComboBox TypeOfReturn mit allen möglichen Values aus DialogReturn
		/// </summary>
		private void FillMessageReturnCombo()
        {
            using (LogManager.GetTracer(_logger))
			{
				// Cleared first so a second call does not append another set; entries go in the
				// fixed order none, yes, no, yes to all, at indexes 0 to 3.
				_cbReturnValue.Items.Clear();
				_cbReturnValue.Items.Add(_resMgr.GetLabel("string_dialogeinstellungenreturnvaluetreeview_none"));
				_cbReturnValue.Items.Add(_resMgr.GetLabel("string_yes"));
				_cbReturnValue.Items.Add(_resMgr.GetLabel("string_no"));
				_cbReturnValue.Items.Add(_resMgr.GetLabel("string_yestoall"));
			}
		}
		#endregion

		#region Messages

		/// <summary>
		/// Hinzufuegen eines Topics in den Nachrichten
		/// </summary>
		/// <param name="resIdtopic"></param>
		private void AddTopicToMessageTree(string resIdtopic)
		{
			using (LogManager.GetTracer(_logger))
			{
				//Wenn Topic leer ist, wird nichts hinzugefuegt
				if (resIdtopic.Length == 0)
				{
					// An empty resource id adds no topic; a null id throws on Length.
					return;
				}
				// The topic node is matched by its localized label, not by the resource id, so two
				// ids with the same label share one node.
				string	 topic		= _resMgr.GetLabel(resIdtopic);

				//Wenn es schon ein Topic mit dem Titel gibt, wird nichts hinzugefuegt
				TreeNode checkNode	= HasNode(_treeViewMessages.Nodes,topic);
				if (checkNode == null)
				{
					_treeViewMessages.Nodes.Add(topic);
				}
			}
		}


		/// <summary>
		/// Hinzufuegen einer Nachricht in den Nachrichten
		/// </summary>
		/// <param name="resIdTopic"></param>
		/// <param name="resIdMessage"></param>
		private void AddMessageToMessageTree(string resIdTopic, string resIdMessage)
		{
			// The topic node must already exist, which is why BuildMessageTree adds the topic
			// first; if no topic with that label is found, the message is dropped without notice.
			using (LogManager.GetTracer(_logger))
			{

				//Wenn kein Topic vorhanden ist, der Nachricht zugeordnet wird, soll nichts geschehen
				if (resIdTopic.Length == 0)
				{
					return;
				}

				//Wenn keine Nachricht vorhanden ist, der zugeordnet werden kann, soll nichts geschehen
				if (resIdMessage.Length == 0)
				{
					return;
				}

				string topic	= _resMgr.GetLabel(resIdTopic);
				string message	= _resMgr.GetLabel(resIdMessage);

				//Suche Topic und haenge Nachricht unter dem Topic als Node ein
				TreeNode masterNode = HasNode(_treeViewMessages.Nodes,topic);
				if (masterNode != null)
				{
					// No duplicate check here: a message listed twice under one topic appears
					// twice.
					masterNode.Nodes.Add(message);
				}

			}
		}

		/// <summary>
		/// Erstellt den BaumMessage neu, entsprechend der aktuellen Settings
		/// </summary>
		private void BuildMessageTree()
		{
			using (LogManager.GetTracer(_logger))
			{
				//Loeschen des Tree Views (Mono behaelt sonst den geloeschten Knoten als SelectedNode)
				_treeViewMessages.SelectedNode = null;
				_treeViewMessages.Nodes.Clear();

				// Each entry pairs a topic resource id with a message resource id. An entry with
				// an empty topic adds nothing. An entry with an empty message still creates its
				// topic node.
				List<MessageService.MessageTopic> stopList = _messageService.SuppressedMessages;

				foreach (MessageService.MessageTopic s in stopList)
				{
					//Zuerst Adden des Topics
					AddTopicToMessageTree(s.Topic);
					//Dann Message
					AddMessageToMessageTree(s.Topic,s.Message);
				}

				// Nodes.Count counts topics only. With at least one topic, the tree is expanded,
				// the first topic selected and the activation controls enabled. With none, they
				// are disabled and the return combo shows the none label.
				if(_treeViewMessages.Nodes.Count > 0)
				{
					_treeViewMessages.ExpandAll();
					_treeViewMessages.SelectedNode = _treeViewMessages.Nodes[0];
					_btnActivateMessage.Enabled = true;
					_btnActivateAllMessages.Enabled = true;
					_cbReturnValue.Enabled = true;
				}
				else
				{
					_cbReturnValue.Text = _resMgr.GetLabel("string_dialogeinstellungenreturnvaluetreeview_none");
					_btnActivateMessage.Enabled = false;
					_cbReturnValue.Enabled = false;
					_btnActivateAllMessages.Enabled = false;
				}
			}
		}
		
		#endregion

		#region Namespace Diagnose

		/// <summary>
		/// Setzt alle Nodes im TreeView auf die Level der Loggerklassen
		/// </summary>
		/// <param name="tnc"></param>
		private void DecorateNamespaceTree(TreeNodeCollection tnc)
		{
			using (LogManager.GetTracer(_logger))
			{
				// TreeNodePath supplies the dotted path used as the logger name. After
				// upper-casing, the level maps as DEBUG 5, TRACE 4, INFO 3, WARN 2 and anything
				// else 0. Example: a leaf whose logger reports info gets image 3 and the tooltip
				// for INFO.
				foreach (TreeNode tn in tnc)
				{
					string classPath	= TreeNodePath(tn);
					string grade		= LogManager.GetLoggerLevel(classPath);
					int    imageIndex	= 0;

					switch (grade.ToUpper())
						{
						case "DEBUG":	imageIndex = 5;	break;
						case "TRACE":	imageIndex = 4;	break;
						case "INFO":	imageIndex = 3;	break;
						case "WARN":	imageIndex = 2;	break;
						default:		imageIndex = 0;	break;
					}

					// Index 0 means no listed level matched: a leaf then shows image 1 and an
					// inner node image 0, in both cases without a tooltip. Recursion goes only
					// into inner nodes.
					if (tn.Nodes == null || tn.Nodes.Count == 0)
					{
						if (imageIndex == 0)
						{
							tn.ImageIndex			= 1;	//ClassIcon
							tn.SelectedImageIndex	= 1;	//ClassIcon
						}
						else
						{
							tn.ImageIndex			= imageIndex;
							tn.SelectedImageIndex	= imageIndex;
							tn.ToolTipText			= GetInfoString(grade.ToUpper());
						}
					}
					else
					{
						if (imageIndex == 0)
						{
							tn.ImageIndex = 0;			//FolderIcon
							tn.SelectedImageIndex = 0;	//FolderIcon
						}
						else
						{
							tn.ImageIndex			= imageIndex;
							tn.SelectedImageIndex	= imageIndex;
							tn.ToolTipText			= GetInfoString(grade.ToUpper());
						}
					
						DecorateNamespaceTree(tn.Nodes);
					}

				}//foreach
			}//using
	
		}//end of DecorateNamespaceTree


		/// <summary>
		/// Splittet die übergebene Filter.class und baut sich so
		/// den TreeView auf.
		/// </summary>
		/// <param name="cls"></param>
		/// <param name="tnc"></param>
		private void AddToNamespaceTree(string cls, TreeNodeCollection tnc)
		{
			// Each call takes the first dot-separated part and passes the rest, minus that part
			// and its dot, into the matching child collection. Example: a.b.C in an empty tree
			// creates a, then b under a, then leaf C under b. Adding a.b.D afterwards reuses a and
			// b and adds only D.
			using (LogManager.GetTracer(_logger))
			{
				// This ends the recursion. A trailing dot, as in a., leaves an empty remainder
				// that returns here after creating a.
				if (cls.Length == 0)
				{
					return;
				}
					
				string name		= cls;
				string[] h		= cls.Split(new char[]{'.'});
				// Without a dot the whole string is the node name and no recursion follows.
				if (h.Length > 1)
				{
					name = h[0];
				}

				TreeNode tn	= HasNode(tnc,name);
				if (tn != null)
				{
					if (h.Length > 1)
					{
						AddToNamespaceTree(cls.Substring(name.Length + 1),tn.Nodes);
					}
				}
				else
				{
					tn = tnc.Add(name);
					if (h.Length > 1)
					{
						AddToNamespaceTree(cls.Substring(name.Length + 1),tn.Nodes);
					}
				}
			}
		}//end of AddToNamespaceTree

		
		/// <summary>
		/// Gibt alle Klassen des FF-Nodes als List zurück
		/// </summary>
		/// <returns></returns>
		static List<string> GetAllClasses(string nameSpace)
		{	
			// Static because it reads only assemblies. Each referenced assembly is loaded by name
			// with Assembly.Load, which throws if one cannot be found, and the executing assembly
			// is added last.
			using (LogManager.GetTracer(_logger))
			{
				Assembly activeAssembly	= Assembly.GetExecutingAssembly();
				AssemblyName[] names	= activeAssembly.GetReferencedAssemblies();
				List<Assembly> assemblies = new List<Assembly>();
				foreach	(AssemblyName a in names)
				{
					assemblies.Add(Assembly.Load(a));
				}
				assemblies.Add(activeAssembly);

				List<string> classes = new List<string>();
				foreach (Assembly a in assemblies)
				{
					
					foreach (Type type in a.GetTypes())
					{
						// Type.IsPublic is false for nested types, so only public top-level
						// classes are kept. The namespace test is a plain text prefix match, so
						// any namespace beginning with the same characters also qualifies.
						if ((type.Namespace != null) 
							 && ( type.Namespace.StartsWith(nameSpace))
							 && (type.IsPublic)
							 && (type.IsClass))
						{
							// Type.Name of a generic class keeps its backtick arity suffix, and
							// that suffix then becomes part of the leaf text.
							classes.Add(type.Namespace + "." + type.Name);
						}
					}
				}
				// Sorted with the default string comparer; the namespace tree is built in this
				// order.
				classes.Sort();
				return classes;
			}
		}

		/// <summary>
		/// Überprüft ob ein Node bereits im Tree existiert
		/// </summary>
		/// <param name="tnc"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private TreeNode HasNode(TreeNodeCollection tnc, string name)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Linear search over direct children only, with an exact, case-sensitive text
				// match; returns the first match, or null if none.
				foreach(TreeNode tn in tnc)
				{
					if (tn.Text == name)
					{
						return tn;
					}
				}
				return null;
			}
		}

		#endregion
	}

}
