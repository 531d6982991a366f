/*
 * Runs one SMTP session over a TCP socket. Connect opens the socket, either directly or through a
 * SOCKS4, SOCKS5 or HTTP CONNECT proxy, then reads the greeting and sends EHLO or HELO; it can
 * also build an encrypted channel with SecurityApi calls, either directly or after STARTTLS, and
 * log in. SendMail then issues MAIL FROM, RCPT TO and DATA, and Quit or Close ends the session.
 * All SMTP commands leave through Send, which picks SendRaw or SSLEncrypt by m_bIsSecuring, and
 * replies come back through ReceiveResponse, ReceiveUtill and RecvByte, which decrypt when
 * securing and add to the transcript and log. The socket, security handles, leftover received
 * bytes, copied server and last command are instance fields, so one instance carries one session
 * at a time; the Begin methods configure the client in an SmtpClientAsyncResult and run it on a
 * background thread. Handlers of the public events can set their cancel flag, which the raising
 * code turns into SmtpTerminatedException.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Data; 
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

using System.Security.Cryptography; 

namespace EASendMail
{		
	/// <summary>
	/// SmtpClient is the component for sending mail.
	/// </summary>
    public partial class SmtpClient
    {
        /// <summary>
        /// Connected socket of the session; null before Connect and after Close. SendMail checks it
        /// first and throws a SocketException when it is null, so Connect must come before any mail
        /// is sent.
        /// </summary>
        private Socket m_socket = null;
        /// <summary>
        /// Optional local endpoint for outgoing sockets. _Connect binds to it only when its address
        /// family matches the address being tried, BatchSendMail and the Begin methods pass it on,
        /// and SendMailToQueue reads its Address as an IPEndPoint.
        /// </summary>
        private EndPoint m_ep = null;
        /// <summary>
        /// Remote endpoint of the connect attempt in progress; rebuilt for each address tried in
        /// _Connect.
        /// </summary>
        private IPEndPoint m_myEndPoint = null;

        /// <summary>
        /// Seconds that the receive loops in _RecvBuffer and RecvTerminatedBy wait for data before
        /// throwing a SocketException; the time is measured from the start of each receive call,
        /// not over the whole session.
        /// </summary>
        private int m_iTimeOut = 60; // 60 seconds default   

        /// <summary>
        /// Body bytes reported as sent so far; SendMail resets it to 0 before each body and SendRaw
        /// or SSLEncrypt add to it for the OnSendingDataStream progress event.
        /// </summary>
        private int m_iDataSent = 0;
        /// <summary>
        /// Length of the mail bytes as passed to SendMail, before StuffDots; reported as the total
        /// in OnSendingDataStream.
        /// </summary>
        private int m_iTotalSize = 0;

        /// <summary>
        /// Transcript of the session: commands, replies and connection notes. _Connect empties it
        /// for each new connection, and SmtpServerExceptions raised on server replies carry a copy,
        /// so it shows the exchange up to the failure.
        /// </summary>
        private StringBuilder m_smtpConversation = new StringBuilder();
        /// <summary>
        /// Path of the text log; a null or empty name turns logging off in WriteLog.
        /// </summary>
        private string m_logfileName = "";

        /// <summary>
        /// Credential structure handed to the SecurityApi credential call in _Secure; its fields
        /// are set there and read back from native memory after the call.
        /// </summary>
        private SecurityApi.SecPkgInfoEx m_SCHANNEL_CRED = new SecurityApi.SecPkgInfoEx();
        /// <summary>
        /// Credential handle of the encrypted channel; valid only while m_bHaveCredHandle is true,
        /// and Close frees it and zeroes both halves.
        /// </summary>
        private SecurityApi.SecHandle m_hCred = new SecurityApi.SecHandle();
        /// <summary>
        /// Context handle of the encrypted channel, built by SSLRequest and SSLVerify and used by
        /// SSLEncrypt and SSLProcessRecv; valid only while m_bHaveContext is true, and Close
        /// deletes it.
        /// </summary>
        private SecurityApi.SecHandle m_hContext = new SecurityApi.SecHandle();

        /// <summary>
        /// True while mail body bytes are being sent; SendRaw and SSLEncrypt then skip logging the
        /// bytes and report progress instead. Connect clears it, since a send that throws mid-body
        /// leaves it set.
        /// </summary>
        private bool m_bIsSendingDataStream = false;
        /// <summary>
        /// These two flags record which security handles exist, so Close releases only those;
        /// _Secure clears both before it builds new ones.
        /// </summary>
        private bool m_bHaveCredHandle = false;
        private bool m_bHaveContext = false;
        /// <summary>
        /// Once true, Send encrypts through SSLEncrypt and RecvByte decrypts through
        /// SSLProcessRecv. Connect sets it only after the handshake, whose own tokens travel
        /// through raw socket calls.
        /// </summary>
        private bool m_bIsSecuring = false;
        /// <summary>
        /// Received bytes that follow the last processed secure record or handshake message.
        /// RecvByte uses them before reading the socket again, so data that arrived together with
        /// earlier data is not lost.
        /// </summary>
        private byte[] m_byExtra = new byte[0];

        /// <summary>
        /// Copy of the server passed to Connect; later code reads host, credentials and MailFrom
        /// from it and attaches a further copy to each SmtpServerException.
        /// </summary>
        private SmtpServer m_server = null;
        /// <summary>
        /// Last command sent; exceptions carry it as PreviousCommand so a caller can tell which
        /// step failed.
        /// </summary>
        private string m_previousCommand = "";
        private object m_objTag = null;

        /// <summary>
        /// Largest piece that SendRaw passes to a single Socket.Send call.
        /// </summary>
        private const int BUFFER_LEN = 8191;
        
        #region Event
        /// <summary>
        /// The event of Connected
        /// </summary>
        public event OnConnectedEventHandler OnConnected;

        /// <summary>
        /// The event of SendCommand
        /// </summary>
        public event OnSendCommandEventHandler OnSendCommand; 

        /// <summary>
        /// The event of ReceiveResponse
        /// </summary>
        public event OnReceiveResponseEventHandler OnReceiveResponse;
         
        /// <summary>
        /// The event of an idle socket 
        /// </summary>
        public event OnIdleEventHandler OnIdle;

        /// <summary>
        /// The event of SendingDataStream
        /// </summary>
        public event OnSendingDataStreamEventHandler OnSendingDataStream;

        /// <summary>
        /// The event of Authorized
        /// </summary>
        public event OnAuthorizedEventHandler OnAuthorized;

        /// <summary>
        /// The event of Securing  
        /// </summary>
        public event OnSecuringEventHandler OnSecuring;

        /// <summary>
        /// The event of Quit
        /// </summary>
        public event OnQuitEventHandler OnQuit;

        /// <summary>
        /// The event of OnRcptToError
        /// </summary>
        public event OnRcptToErrorEventHandler OnRcptToError;
        #endregion

        #region Property
        /// <summary>
        /// Local endpoint for socket connection
        /// </summary>
        public EndPoint BindEndPoint
        {
            get
            {
                return m_ep;
            }
            set
            {
                m_ep = value;
            }
        } 

        /// <summary>
        /// The destructor of SmtpClient object
        /// </summary>
        ~SmtpClient()
        {
            // The finalizer releases security handles and the socket when the owner never called
            // Close or Quit; Close swallows its own exceptions, so this cannot throw.
            Close();
        }

        /// <summary>
        /// Gets the SMTP conversation recording of the client  
        /// </summary>
        public string SmtpConversation
        {
            // Returns a snapshot string; traffic after the read does not change a string already
            // returned.
            get { return m_smtpConversation.ToString(); }
        }

        /// <summary>
        /// Gets or sets the log file name of the client 
        /// </summary>
        public string LogFileName
        {
            get { return m_logfileName; }
            set { m_logfileName = value; }
        }

        /// <summary>
        /// Optional DNS server used when the direct-send paths look up servers for a recipient
        /// address; empty selects the one-argument DnsQueryEx.QueryServers call.
        /// </summary>
        private string m_dnsIP = "";
        /// <summary>
        /// The custom local DNS Server IP
        /// </summary>
        public string DnsServerIP
        {
            get
            {
                return m_dnsIP;
            }
            set
            {
                // Trimmed, so a value of only spaces counts as empty and the one-argument query is
                // used.
                m_dnsIP = value.Trim();
            }
        }
        
       
        /// <summary>
        /// Appends text to the log file, opening and closing the file on each call so no handle
        /// stays open between writes. Nothing happens when no file name is set, and any file error
        /// is swallowed so logging cannot stop a session. Text is encoded with Encoding.Default,
        /// the same encoding used when traffic is turned into log text.
        /// </summary>
        private void WriteLog(string strLog)
        {
            if(m_logfileName == null)
            {
                return;
            }

            if(m_logfileName.Length == 0)
            {
                return;
            }

            try
            {
                FileStream fileStream = new FileStream(m_logfileName, 
                            System.IO.FileMode.OpenOrCreate, 
                            System.IO.FileAccess.ReadWrite);

                byte[] byBuffer = System.Text.Encoding.Default.GetBytes(strLog);
                // Seeks to the end because OpenOrCreate opens at offset 0; without the seek each
                // entry would overwrite the start of the file.
                fileStream.Seek(0, System.IO.SeekOrigin.End);
                fileStream.Write(byBuffer, 0, byBuffer.Length);
                fileStream.Close();
            }
            catch(System.Exception)
            {
                return;
            }
        }

        /// <summary>
        /// User defined information. 
        /// </summary>
        public object Tag
        {
            get
            {
                return m_objTag;
            }
            set
            {
                m_objTag = value;
            }
        }

        /// <summary>
        /// Recipients refused during RCPT TO, each a copy of the address with its
        /// SmtpServerException in Tag; _Connect clears the list for each new connection, so it
        /// covers one session.
        /// </summary>
        private AddressCollection m_recipientsFailed = new AddressCollection();
        /// <summary>
        /// Gets the recipients that the email sent failed.
        /// </summary>
        public AddressCollection RecipientsFailed
        {
            get
            {
                return m_recipientsFailed;
            }
        }


        /// <summary>
        /// Default for whether a refused recipient is skipped. An OnRcptToError handler receives it
        /// as the starting value of sendnext and may change it for that recipient.
        /// </summary>
        private bool m_bRcptToErrorContinue = false;
        /// <summary>
        /// Indeciates whether ignore the error to continue to send the mail to other recipents.
        /// </summary>
        public bool RcptToErrorContinue
        {
            get
            {
                return m_bRcptToErrorContinue;
            }
            set
            {
                m_bRcptToErrorContinue = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout in seconds for socket operations
        /// </summary>
        public int Timeout
        {
            get
            {
                return m_iTimeOut;
            }
            set
            {
                m_iTimeOut = value;
            }
        }
        #endregion

        #region public function
        /// <summary>
        /// The server copy made by the last Connect, including changes made while connecting, such
        /// as EHLO being forced on for STARTTLS.
        /// </summary>
        public SmtpServer CurrentSmtpServer
        {
            get
            {
                return m_server;
            }
        }

        /// <summary>
        /// Reset the current SMTP session to abort the current mail and prepare for the next mail 
        /// </summary>
        public void Reset()
        {
            // Sends RSET so the server drops the envelope begun by MAIL FROM and RCPT TO while the
            // connection stays open; a reply not starting with 2 is raised as SmtpServerException
            // with the transcript and a server copy.
            m_previousCommand = "RSET\r\n";
            Send(m_previousCommand);

            //Receive 
            string responseCode = "";
            string responseText = "";

            ReceiveResponse(ref responseCode, ref responseText);

            if (responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }
        }

        /// <summary>
        /// Write the log of conversation between SMTP client and server into file 
        /// </summary>
        private void BatchOnBatchSendMail(object sender, SmtpServer server, SmtpMail mail, Exception ep, ref bool cancel)
        {
            // Relays each batch result to the caller's OnBatchSendMail handler, then appends the
            // sending client's transcript and any error text to this client's log file. The lock
            // makes batch threads take turns, so handler calls and log writes from concurrent
            // sends do not interleave. Exceptions from the handler or the logging are swallowed so
            // the batch goes on; the cancel value set by the handler goes back to the BatchSender
            // through the ref parameter.
            if (OnBatchSendMail != null)
            {
                lock (this)
                {
                    try
                    {
                        OnBatchSendMail(sender, server, mail, ep, ref cancel);

                        // The sender is expected to be the SmtpClient that sent the mail; if it is
                        // not, the resulting exception lands in the empty catch and only the log
                        // writes are skipped.
                        SmtpClient smtp = sender as SmtpClient;
                        WriteLog(smtp.SmtpConversation);

                        if (ep != null)
                        {
                            WriteLog(ep.Message);
                            WriteLog("\r\n");
                        }
                    }

                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The event of OnBatchSendMail
        /// </summary>
        public event OnBatchSendMailEventHandler OnBatchSendMail;

        /// <summary>
        /// Send multiple mails in serial mode or concurrent mode.
        /// </summary>
        /// <param name="maxThreads">Max concurrent threads</param>
        /// <param name="servers">A array of smtp servers</param>
        /// <param name="mails">A array of mail</param>
        public void BatchSendMail(int maxThreads, SmtpServer[] servers, SmtpMail[] mails)
        {
            // A null mail array is rejected before anything starts, and a thread count of zero or
            // less is raised to one, so the batch then runs one mail at a time.
            if (mails == null)
            {
                throw new System.NullReferenceException();
            }

            if (maxThreads <= 0)
            {
                maxThreads = 1;
            }

            BatchSender batch = new BatchSender(maxThreads, servers, mails);
            // The batch gets this client's bind endpoint, so its connections leave from the same
            // local address.
            batch.m_endpoint = m_ep;

            // The relay handler is wired only if a handler is attached at call time; with none
            // attached then, results of this batch are not reported even if a handler is added
            // later.
            if (OnBatchSendMail != null)
            {
                batch.OnBatchSendMail += new BatchSender.OnBatchSendMailEventHandler(BatchOnBatchSendMail);
            }

            batch.Send();
        }

        /// <summary>
        /// Send QUIT command and close the connection.
        /// </summary>
        public void Quit()
        {
            // A handler of OnQuit may cancel, which throws SmtpTerminatedException before anything
            // is sent and leaves the connection open. Otherwise QUIT is sent and its reply read,
            // any failure there is swallowed, and Close then runs, so the socket and security
            // handles are freed even on a dead connection.
            if (OnQuit != null)
            {
                bool cancel = false;
                OnQuit(this, ref cancel);
                if (cancel == true)
                {
                    throw new SmtpTerminatedException();
                }
            }

            m_previousCommand = "Quit\r\n";

            try
            {
                // Quit
                Send(m_previousCommand);

                //Receive 
                string responseCode = "";
                string responseText = "";
                ReceiveResponse(ref responseCode, ref responseText);
            }
            catch (System.Exception)
            {
                //do not check the result of quit command 
            }
            Close();

        }

        #region help functions
        /// <summary>
        /// Logs in with a SecurityApi package named by secMarshal, which _EHLO sets to NTLM or MSN,
        /// in three round trips: AUTH with the package name, then the first token, then the answer
        /// to the server's challenge. Each reply must start with 2 or 3. Unmanaged strings, the
        /// token buffer and the security handles are released after the try block whether or not it
        /// failed, and the held exception is rethrown only after that cleanup.
        /// </summary>
        private void SecureAuth(string userName, string password, string secMarshal, object wbstrOBO, object wbstrRealm, object wbstrSPN)
        {
            // BSTR of the package name; passed to the package query and to both AuthStep calls,
            // and freed at the end.
            IntPtr ptrSecMarshal = Marshal.StringToBSTR(secMarshal);
            IntPtr pTokenData = IntPtr.Zero;
            IntPtr pDomain = IntPtr.Zero;
            IntPtr pSecMarshal = IntPtr.Zero;
            IntPtr pResp2 = IntPtr.Zero;
            IntPtr pPassword = IntPtr.Zero;
            // IsComplete marks a credential handle that must be freed, IsAuthenticated a context
            // that must be deleted, and IsValid is set after the first AuthStep so the second step
            // passes the context and the input token.
            SecurityApi.SecHandlePair handles = new SecurityApi.SecHandlePair();
            handles.IsValid = false;
            handles.IsComplete = false;
            handles.IsAuthenticated = false;

            Exception excep = null;
            int fResult = 0;

            try
            {
                m_previousCommand = string.Format("AUTH {0}\r\n", secMarshal);
                Send(m_previousCommand);

                string responseCode = "";
                string responseText = "";

                ReceiveResponse(ref responseCode, ref responseText);

                // A 3xx continuation and a 2xx reply both let the exchange go on; only the first
                // digit is checked.
                if (responseCode[0] != '3' && responseCode[0] != '2')
                {
                    SmtpServerException epAuth = new SmtpServerException(responseCode, responseText);
                    epAuth.SmtpConversation = m_smtpConversation.ToString();
                    epAuth.Server = m_server.Copy();
                    epAuth.PreviousCommand = m_previousCommand;
                    throw epAuth;
                }

                // get security pack info for token data 
                IntPtr pPackInfo = IntPtr.Zero;
                // The package info gives MaxToken, the largest token the package can produce, so
                // one buffer of that size serves both AuthStep outputs.
                fResult = SecurityApi.QuerySecurityPackageInfoW(ptrSecMarshal, ref pPackInfo);

                if (fResult != (int)SecurityApi.NoError)
                {
                    throw new Win32Exception();
                }

                SecurityApi.SecPkgInfo pi = (SecurityApi.SecPkgInfo)Marshal.PtrToStructure(pPackInfo, typeof(SecurityApi.SecPkgInfo));
                uint cbTokenSize = pi.MaxToken;
                pTokenData = Marshal.AllocHGlobal((int)cbTokenSize);

                // The package info block belongs to the security library and is freed once
                // MaxToken has been read.
                SecurityApi.FreeContextBuffer(pPackInfo);

                SecurityApi.AuthIdentity SecIdentity = new SecurityApi.AuthIdentity();

                SecIdentity.Flags = (uint)SecurityApi.SecWinntAuthIdentityUnicode;
                string user = userName;
                string domain = "";

                // Splits a qualified user name: text before the first backslash or slash is the
                // domain, so CORP\bob gives domain CORP and user bob; otherwise the part after the
                // first @ is the domain, so bob@corp gives user bob and domain corp. A name with
                // neither keeps an empty domain.
                int pos = userName.IndexOfAny("\\/".ToCharArray());
                if (pos != -1)
                {
                    domain = userName.Substring(0, pos);
                    user = userName.Substring(pos + 1);
                }
                else
                {
                    pos = userName.IndexOf("@");
                    if (pos != -1)
                    {
                        user = userName.Substring(0, pos);
                        domain = userName.Substring(pos + 1);
                    }
                }

                pSecMarshal = Marshal.StringToBSTR(user);

                // An empty domain is passed as a null pointer with length 0 instead of as an empty
                // string.
                pDomain = domain.Length == 0 ? IntPtr.Zero : Marshal.StringToBSTR(domain);

                pPassword = Marshal.StringToBSTR(password);

                SecIdentity.User = pSecMarshal;
                // Lengths are counted in characters, matching the Unicode flag set on the identity
                // above.
                SecIdentity.UserLength = (uint)user.Length;
                SecIdentity.Domain = pDomain;
                SecIdentity.DomainLength = (uint)domain.Length;
                SecIdentity.Password = pPassword;
                SecIdentity.PasswordLength = (uint)password.Length;

                bool fDone = false;
                // cbOut carries the capacity into AuthStep and the produced token length back out,
                // which is why it is reset to cbTokenSize before each step.
                uint cbOut = cbTokenSize;
                AuthStep(ref handles, ref SecIdentity, IntPtr.Zero, 0, pTokenData, ref cbOut, ref fDone, ptrSecMarshal);

                // Only the cbOut bytes the step wrote are copied and Base64-encoded; the rest of
                // the MaxToken buffer is not sent.
                byte[] bTokenData = new byte[cbOut];
                Marshal.Copy(pTokenData, bTokenData, 0, (int)cbOut);
                //base 64 encode token data 
                m_previousCommand = string.Format("{0}\r\n", Convert.ToBase64String(bTokenData));

                Send(m_previousCommand);

                //receive challenge 
                ReceiveResponse(ref responseCode, ref responseText);

                if (responseCode[0] != '3' && responseCode[0] != '2')
                {
                    SmtpServerException epNTLM = new SmtpServerException(responseCode, responseText);
                    epNTLM.SmtpConversation = m_smtpConversation.ToString();
                    epNTLM.Server = m_server.Copy();
                    epNTLM.PreviousCommand = m_previousCommand;

                    throw epNTLM;
                }

                // The challenge is the text after the first space of the reply, e.g. a 334 reply
                // followed by a space and Base64 text yields that text once trailing spaces, CR
                // and LF are trimmed. A reply without a space carries no challenge and is raised
                // as an error.
                int pos2 = responseText.IndexOf(' ');
                if (pos2 == -1)
                {
                    SmtpServerException epNTLM2 = new SmtpServerException(responseCode, responseText);
                    epNTLM2.SmtpConversation = m_smtpConversation.ToString();
                    epNTLM2.Server = m_server.Copy();
                    epNTLM2.PreviousCommand = m_previousCommand;
                    throw epNTLM2;
                }

                string strResponse = responseText.Substring(pos2 + 1).Trim(" \r\n".ToCharArray());
                // FromBase64String throws on malformed text; the catch below holds that exception
                // until cleanup is done.
                byte[] bResponse = Convert.FromBase64String(strResponse);

                // The decoded challenge is copied to unmanaged memory because AuthStep hands it to
                // the native call by pointer.
                pResp2 = Marshal.AllocHGlobal((int)bResponse.Length);
                Marshal.Copy(bResponse, 0, pResp2, bResponse.Length);

                cbOut = cbTokenSize;

                // The second step reuses the same handles, so it continues the context begun by
                // the first step instead of starting over.
                AuthStep(ref handles, ref SecIdentity, pResp2, (uint)bResponse.Length, pTokenData, ref cbOut, ref fDone, ptrSecMarshal);

                bTokenData = new byte[cbOut];
                Marshal.Copy(pTokenData, bTokenData, 0, (int)cbOut);
                m_previousCommand = string.Format("{0}\r\n", Convert.ToBase64String(bTokenData));

                Send(m_previousCommand);

                //receive respond 

                ReceiveResponse(ref responseCode, ref responseText);

                // Read the response. 
                if (responseCode[0] != '3' && responseCode[0] != '2')
                {
                    SmtpServerException epNTLM = new SmtpServerException(responseCode, responseText);
                    epNTLM.SmtpConversation = m_smtpConversation.ToString();
                    epNTLM.Server = m_server.Copy();
                    epNTLM.PreviousCommand = m_previousCommand;

                    throw epNTLM;
                }
            }
            catch (Exception ep)
            {
                // Server errors and native errors alike are held here so the frees below run
                // before the exception is rethrown.
                excep = ep;
            }

            if (pResp2 != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pResp2);
                pResp2 = IntPtr.Zero;
            }

            if (pSecMarshal != IntPtr.Zero)
            {
                Marshal.FreeBSTR(pSecMarshal);
                pSecMarshal = IntPtr.Zero;
            }

            if (pDomain != IntPtr.Zero)
            {
                Marshal.FreeBSTR(pDomain);
                pDomain = IntPtr.Zero;
            }

            if (pPassword != IntPtr.Zero)
            {
                Marshal.FreeBSTR(pPassword);
                pPassword = IntPtr.Zero;
            }

            if (pTokenData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pTokenData);
                pTokenData = IntPtr.Zero;
            }

            // The context is deleted before the credential handle it was built from, and each flag
            // stops the code from freeing a handle that was never created.
            if (handles.IsAuthenticated)
            {
                SecurityApi.DeleteSecurityContext(ref handles.SecondHandle);
                handles.IsAuthenticated = false;
            }
            if (handles.IsComplete)
            {
                SecurityApi.FreeCredentialsHandle(ref handles.FirstHandle);
                handles.IsComplete = false;
            }
            if (ptrSecMarshal != IntPtr.Zero)
            {
                Marshal.FreeBSTR(ptrSecMarshal);
                ptrSecMarshal = IntPtr.Zero;
            }

            if (excep != null)
            {
                throw excep;
            }
        }

        /// <summary>
        /// Runs one step of a SecurityApi handshake. On the first call, when handles.IsValid is
        /// false, it acquires an outbound credential handle from the identity and starts a context
        /// with no input token; on later calls it passes the existing context and the peer's token.
        /// The produced token is written into outToken, whose capacity comes in through
        /// outTokenSize and whose used length goes back out through it, and done reports whether
        /// the package asks for more round trips. The descriptor and buffer blocks made here are
        /// freed before any held exception is rethrown, while the credential and context handles
        /// stay in handles for the caller to release.
        /// </summary>
        private void AuthStep(ref SecurityApi.SecHandlePair handles,
            ref SecurityApi.AuthIdentity identity,
            IntPtr inToken,
            uint inTokenSize,
            IntPtr outToken,
            ref uint outTokenSize,
            ref bool done,
            IntPtr packageName)
        {
            IntPtr pOutBuffer = IntPtr.Zero;
            IntPtr pOutDesc = IntPtr.Zero;
            IntPtr pInBuffer = IntPtr.Zero;
            IntPtr pInDesc = IntPtr.Zero;
            bool bInitContext = true;
            int fResult = 0;
            // Scratch block that receives the expiry time from the native calls; freed at the end
            // of the step.
            IntPtr ptrExpiry = Marshal.AllocHGlobal(3 * Marshal.SizeOf(typeof(SecurityApi.AuthIdentity)));
            Exception excep = null;

            try
            {
                if (!handles.IsValid)
                {
                    // The identity is marshalled to native memory for the credential call and read
                    // back afterwards, and the block is freed before the result is checked, so a
                    // failing call does not leave it allocated.
                    IntPtr pIdentity = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.AuthIdentity)));
                    Marshal.StructureToPtr(identity, pIdentity, bInitContext);
                    fResult = SecurityApi.AcquireCredentialsHandleW(IntPtr.Zero, packageName, SecurityApi.SecpkgCredOutbound, IntPtr.Zero, pIdentity, IntPtr.Zero, IntPtr.Zero, ref handles.FirstHandle, ptrExpiry);
                    identity = (SecurityApi.AuthIdentity)Marshal.PtrToStructure(pIdentity, typeof(SecurityApi.AuthIdentity));
                    Marshal.FreeHGlobal(pIdentity);
                    // Only negative results are treated as errors here, raised as Win32Exception
                    // with that code.
                    if (fResult < 0)
                    {
                        throw new Win32Exception(fResult);
                    }
                    handles.IsComplete = true;
                }

                SecurityApi.SecBufferDescriptor outDesc = new SecurityApi.SecBufferDescriptor();
                SecurityApi.SecBuffer outBuffer = new SecurityApi.SecBuffer();
                SecurityApi.SecBufferDescriptor inDesc = new SecurityApi.SecBufferDescriptor();
                SecurityApi.SecBuffer inBuffer = new SecurityApi.SecBuffer();
                uint contextAttributes = 0;

                pOutBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBuffer)));
                pInBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBuffer)));

                // The output buffer points at the caller's token memory, so the produced token
                // lands there directly; its length starts as the capacity the caller passed.
                outBuffer.BufferLength = outTokenSize;
                outBuffer.BufferType = SecurityApi.SecbufferToken;
                outBuffer.BufferData = outToken;
                Marshal.StructureToPtr(outBuffer, pOutBuffer, bInitContext);

                outDesc.Version = SecurityApi.SecbufferVersion;
                outDesc.BufferCount = 1;
                outDesc.Buffers = pOutBuffer;

                // The input descriptor is filled only after the first step; on the first call the
                // native function gets a null input pointer instead.
                if (handles.IsValid)
                {
                    inBuffer.BufferLength = inTokenSize;
                    inBuffer.BufferType = SecurityApi.SecbufferToken;
                    inBuffer.BufferData = inToken;
                    Marshal.StructureToPtr(inBuffer, pInBuffer, bInitContext);

                    inDesc.Version = 0;
                    inDesc.BufferCount = 1;
                    inDesc.Buffers = pInBuffer;
                }

                pInDesc = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBufferDescriptor)));
                Marshal.StructureToPtr(inDesc, pInDesc, bInitContext);

                pOutDesc = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBufferDescriptor)));
                Marshal.StructureToPtr(outDesc, pOutDesc, bInitContext);

                uint requestFlags = 0;
                IntPtr pContext = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecHandle)));
                // After the first step the current context is passed by pointer; the first call
                // passes a null context pointer and the context comes back in newContext.
                if (handles.IsValid)
                {
                    Marshal.StructureToPtr(handles.SecondHandle, pContext, bInitContext);
                    handles.SecondHandle = (SecurityApi.SecHandle)Marshal.PtrToStructure(pContext, typeof(SecurityApi.SecHandle));
                }

                SecurityApi.SecHandle newContext = new SecurityApi.SecHandle();
                fResult = SecurityApi.InitializeSecurityContextW(ref handles.FirstHandle,
                    handles.IsValid ? pContext : IntPtr.Zero,
                    IntPtr.Zero,
                    requestFlags,
                    0,
                    SecurityApi.SecurityNativeDrep,
                    handles.IsValid ? pInDesc : IntPtr.Zero,
                    0,
                    ref newContext,
                    pOutDesc,
                    ref contextAttributes,
                    ptrExpiry);
                // The context from this call replaces the stored one; IsAuthenticated is set below
                // once the call has not failed, so the caller knows a context must be deleted.
                handles.SecondHandle = newContext;
                Marshal.FreeHGlobal(pContext);

                if (fResult < 0)
                {
                    throw new Win32Exception(fResult);
                }

                handles.IsAuthenticated = true;

                // Two results ask for CompleteAuthToken before the token is sent; it works on the
                // same output descriptor, so the token is finished in place.
                if (fResult == (int)SecurityApi.SecICompleteNeeded || fResult == (int)SecurityApi.SecICompleteAndContinue)
                {
                    fResult = SecurityApi.CompleteAuthToken(ref handles.SecondHandle, pOutDesc);
                    if (fResult < 0)
                    {
                        throw new Win32Exception(fResult);
                    }
                }

                // The used token length is read back from the output buffer after the calls, since
                // the native side sets BufferLength to what it wrote.
                outDesc = (SecurityApi.SecBufferDescriptor)Marshal.PtrToStructure(pOutDesc, typeof(SecurityApi.SecBufferDescriptor));
                outBuffer = (SecurityApi.SecBuffer)Marshal.PtrToStructure(outDesc.Buffers, typeof(SecurityApi.SecBuffer));
                outTokenSize = outBuffer.BufferLength;

                if (!handles.IsValid)
                {
                    handles.IsValid = true;
                }

                // done is false for the continue-needed and complete-and-continue results and true
                // for the rest.
                done = fResult != (int)SecurityApi.SecIContinueNeeded && !(fResult == (int)SecurityApi.SecICompleteAndContinue);
            }
            catch (Exception ep)
            {
                excep = ep;
            }

            // Frees each native block made in this step, whether or not the step failed, before
            // the held exception is rethrown.
            if (pInBuffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pInBuffer);
                pInBuffer = IntPtr.Zero;
            }

            if (pInDesc != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pInDesc);
                pInDesc = IntPtr.Zero;
            }

            if (pOutBuffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pOutBuffer);
                pOutBuffer = IntPtr.Zero;
            }

            if (pOutDesc != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pOutDesc);
                pOutDesc = IntPtr.Zero;
            }

            if (ptrExpiry != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrExpiry);
                ptrExpiry = IntPtr.Zero;
            }

            if (excep != null)
            {
                throw excep;
            }
        }

        /// <summary>
        /// Logs in with AUTH PLAIN in two exchanges: the command alone, then one Base64 line
        /// holding a zero byte, the user name, a zero byte and the password. Both replies must
        /// start with 2 or 3. Name and password are encoded with Encoding.Default, so characters
        /// beyond ASCII depend on the system code page.
        /// </summary>
        private void SendAuthPlain(string username, string password, object reserved1, object reserved2)
        {
            m_previousCommand = "AUTH PLAIN\r\n";
            Send(m_previousCommand);

            //Receive 
            string responseCode = "";
            string responseText = "";

            ReceiveResponse(ref responseCode, ref responseText);

            // Read the response. 
            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }

            byte[] byUsername = System.Text.Encoding.Default.GetBytes(username);
            byte[] byPassword = System.Text.Encoding.Default.GetBytes(password);
            // Two extra bytes hold the zero separators: user ab and password cd give the six bytes
            // 0, a, b, 0, c, d. The first byte and the byte after the name stay zero because a new
            // array starts zeroed.
            byte[] byAuth = new byte[byUsername.Length + byPassword.Length + 2];

            System.Buffer.BlockCopy(byUsername, 0, byAuth, 1, byUsername.Length);
            System.Buffer.BlockCopy(byPassword, 0, byAuth, 1 + byUsername.Length + 1, byPassword.Length);

            string strAuth = Convert.ToBase64String(byAuth);

            m_previousCommand = string.Format("{0}\r\n", strAuth);
            Send(m_previousCommand);

            //Receive 
            ReceiveResponse(ref responseCode, ref responseText);

            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }
        }

        /// <summary>
        /// Logs in with AUTH CRAM-MD5: the server's reply carries a Base64 challenge, CramMD5 turns
        /// challenge and password into 16 bytes, and the client answers with Base64 of the user
        /// name, a space and those bytes as lowercase hex. Each reply must start with 2 or 3.
        /// </summary>
        private void SendAuthCRAMMD5(string user, string password, object reserved1)
        {
            m_previousCommand = "AUTH CRAM-MD5\r\n";
            Send(m_previousCommand);

            //Receive 
            string responseCode = "";
            string responseText = "";

            ReceiveResponse(ref responseCode, ref responseText);

            // Read the response. 
            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }

            //get challenge 
            int pos = responseText.IndexOf(' ');

            // The challenge is everything after the first space of the reply; a reply with no
            // space cannot carry one and is raised as an error.
            if (pos == -1)
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }

            string challenge = responseText.Substring(pos + 1).Trim(" \r\n".ToCharArray());
            byte[] buffer = Convert.FromBase64String(challenge);

            byte[] bPassword = System.Text.Encoding.Default.GetBytes(password);

            // CramMD5 fills these 16 bytes from the decoded challenge and the password bytes.
            byte[] bOutput = new byte[16];
            CramMD5(buffer, bPassword, bOutput);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Each byte becomes two lowercase hex digits, e.g. 0x0a then 0xff give 0aff, so 16
            // bytes make a 32-character string.
            for (int i = 0; i < bOutput.Length; i++)
            {
                byte temp = bOutput[i];
                sb.Append(temp.ToString("x2"));
            }

            // For user u the text before Base64 is u, a space and the 32 hex digits, 34 characters
            // in all.
            string response = string.Format("{0} {1}", user, sb.ToString());
            byte[] bResponse = System.Text.Encoding.Default.GetBytes(response);
            m_previousCommand = string.Format("{0}\r\n", Convert.ToBase64String(bResponse));
            Send(m_previousCommand);

            //Receive 
            ReceiveResponse(ref responseCode, ref responseText);

            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }
        }

        /// <summary>
        /// Logs in with AUTH LOGIN in three exchanges: the command, the Base64 user name, then the
        /// Base64 password; each reply must start with 2 or 3 for the next step to run. Both values
        /// are encoded with Encoding.Default before Base64.
        /// </summary>
        private void SendAuthLogin(string user, string password)
        {
            m_previousCommand = "AUTH LOGIN\r\n";
            Send(m_previousCommand);

            //Receive 
            string responseCode = "";
            string responseText = "";

            ReceiveResponse(ref responseCode, ref responseText);

            // Read the response. 
            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }

            //
            // convert into base64 style
            //
            byte[] bUser = System.Text.Encoding.Default.GetBytes(user);
            byte[] bPass = System.Text.Encoding.Default.GetBytes(password);

            // The user name line is sent without updating m_previousCommand, so an error on its
            // reply reports AUTH LOGIN as the previous command.
            Send(string.Format("{0}\r\n", Convert.ToBase64String(bUser)));

            //Receive 
            ReceiveResponse(ref responseCode, ref responseText);

            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }

            // Send password:
            m_previousCommand = string.Format("{0}\r\n", Convert.ToBase64String(bPass));
            Send(m_previousCommand);

            //Receive 
            ReceiveResponse(ref responseCode, ref responseText);

            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }
        }

        #endregion

        #region SendRawMail
        /// <summary>
        /// Send raw mail data with client spedicification.
        /// </summary>
        /// <param name="server">The SMTP server which client need to authenticate with.</param>
        /// <param name="mail">Mail data.</param>
        /// <param name="from">Specify who the mail is sent from.</param>
        /// <param name="recipients">Specify who the mail will be sent to.</param>
        /// <exception cref="Exception">Throw this exception when SMTP error occurred.</exception>
        /// <exception cref="SmtpServerException">Throw this exception when SMTP get error response from SmtpServer under full committed mode.</exception>
        public void SendRawMail(SmtpServer server, byte[] mail, MailAddress from, AddressCollection recipients)
        {
            // Runs a whole session for mail bytes that already hold headers and body: Connect to
            // the given server, envelope and DATA, then Quit.
            SendMail(mail, server, from, recipients); 
        }
        #endregion

        #region connection

        /// <summary>
        /// Connect SMTP server send mail then close.
        /// </summary>
        /// <param name="server">SMTP server which client need to authenticate with.</param>
        /// <param name="mail">A SmtpMail object , contain mail data and receive/send information.</param>
        /// <exception cref="Exception">Throw this exception when SMTP error occurred.</exception>
        /// <exception cref="SmtpServerException">Throw this exception when SMTP get error response from SmtpServer under full committed mode.</exception>
        public void SendMail(SmtpServer server, SmtpMail mail)
        {
            // With no server, or one whose host name is empty, the mail goes to a server found by
            // DnsQueryEx for the first recipient, taking only HELO domain, MailFrom and proxy
            // settings from the given server; otherwise the given server is used. Either way the
            // mail is sent and the session ended with Quit.
            if (server == null || server.Server.Length == 0)
            {
                Connect(mail, server);
            }
            else
            {
                Connect(server);
            }

            SendMail(mail); 
            Quit();
        }
        
        /// <summary>
        /// Send mail using client specification.
        /// </summary>
        /// <param name="mail">Mail data.</param>
        /// <param name="server">The SMTP server which client need to authenticate with.</param>
        /// <param name="from">Specify who the mail is sent from.</param>
        /// <param name="recipients">Specify who the mail will be sent to.</param>
        /// <exception cref="Exception">Throw this exception when SMTP error occurred.</exception>
        /// <exception cref="SmtpServerException">Throw this exception when SMTP get error response from SmtpServer under full committed mode.</exception>
        protected internal void SendMail(byte[] mail,
                                  SmtpServer server,
                                  MailAddress from,
                                  AddressCollection recipients)
        {
            // Same sequence for raw bytes, always with the given server; this path has no DNS
            // lookup.
            Connect(server);
            SendMail(mail, from, recipients);
            Quit();
        }

        /// <summary>
        /// Test recipients and print result to SmtpClient.SmtpConversation
        /// </summary>
        /// <param name="server">SMTP server which client need to authenticate with.</param>
        /// <param name="mail">A SmtpMail object , contain mail data and receive/send information.</param>
        public void TestRecipients(SmtpServer server, SmtpMail mail)
        {
            // Connects as SendMail(SmtpServer, SmtpMail) does, then runs MAIL FROM and RCPT TO
            // with null mail data, which makes SendMail stop before DATA; replies end up in
            // SmtpConversation and refused addresses in RecipientsFailed.
            if (server == null || server.Server.Length == 0)
            {
                Connect(mail, server);
            }
            else
            {
                Connect(server);
            }
            this.SendMail(null, mail.From, mail.Recipients);
            Quit();
        }

        /// <summary>
        /// Send or test recipients.
        /// </summary>
        protected internal void SendMail(byte[] mail,
                                  MailAddress from,
                                  AddressCollection recipients)
        {
            // Carries one mail over an open session: MAIL FROM, one RCPT TO per recipient, then
            // DATA with the body and the end marker. Null mail data stops after the recipients,
            // which is how TestRecipients checks addresses. Refused recipients are collected in
            // RecipientsFailed and, when allowed, skipped; the mail goes on as long as at least
            // one recipient was accepted.
            if (m_socket == null)
            {
                throw new System.Net.Sockets.SocketException(10058);
            }

            // A null From, null recipients or an empty recipient list are rejected before any
            // command is sent, so no envelope is left half open.
            if(from == null)
            {
                throw new Exception("From address is null!");
            }

            if(recipients == null)
            {
                throw new Exception("Recipients address is null!");
            }

            if(recipients.Count == 0)
            {
                throw new Exception("No recipients specified!");
            }

            string responseCode = "";
            string responseText = "";

            // A MailFrom set on the server overrides the From address for the envelope: <box> and
            // box both become <box>. Without it the From address is wrapped in angle brackets,
            // followed by a space and its Additional text when that is not empty.
            string strSender = m_server.MailFrom;
            if (strSender == null || strSender.Length == 0)
            {
                strSender = (from.Additional.Length == 0) ? string.Format("<{0}>", from.Address) : string.Format("<{0}> {1}", from.Address, from.Additional);
            }
            else
            {
                strSender = strSender.Trim("<>".ToCharArray());
                strSender = string.Format("<{0}>", strSender);
            }

            m_previousCommand = string.Format("MAIL FROM:{0}\r\n", strSender);

            Send(m_previousCommand);

            //Receive 
            ReceiveResponse(ref responseCode, ref responseText);

            // MAIL FROM needs a reply starting with 2; a refused sender ends the mail before any
            // recipient is tried.
            if (responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }

            AddressCollection addressCollection = recipients;
            int goodRecipients = 0;
            // Recipients are sent in list order, each as the line returned by ToRcptToString.
            for (int i = 0; i < addressCollection.Count; ++i)
            {
                MailAddress address = addressCollection[i] as MailAddress;
                m_previousCommand = address.ToRcptToString();
                Send(m_previousCommand);
                ReceiveResponse(ref responseCode, ref responseText);
                // A refused recipient is recorded with its exception before the code decides
                // whether to go on. With a handler, sendnext starts as RcptToErrorContinue, cancel
                // stops the session with SmtpTerminatedException and sendnext false throws the
                // server error; without a handler RcptToErrorContinue alone decides. E.g. with
                // RcptToErrorContinue true and no handler, two refused addresses out of three
                // still let the mail go to the third.
                if (responseCode[0] != '2')
                {
                    MailAddress addressError = address.Copy();
                    SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                    ep.SmtpConversation = m_smtpConversation.ToString();
                    ep.Server = m_server.Copy();
                    ep.PreviousCommand = m_previousCommand;
                    addressError.Tag = ep;
                    this.m_recipientsFailed.Add(addressError);
                    if (OnRcptToError != null)
                    {
                        bool cancel = false;
                        bool cancel1 = m_bRcptToErrorContinue;
                        OnRcptToError(this, responseText, address.Address, ref cancel1, ref cancel);
                        if (cancel == true)
                        {
                            throw new SmtpTerminatedException();
                        }

                        if (cancel1 == false)
                        {
                            throw ep;
                        }
                    }
                    else if (!m_bRcptToErrorContinue)
                    {
                        throw ep;
                    }
                }
                else
                {
                    goodRecipients++;
                }
            }

            // If every recipient was refused, the last reply is raised, since a DATA step would
            // have nobody to deliver to.
            if (goodRecipients == 0)
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;

                throw ep;
            }

            // Null mail data means a recipient test: the envelope stays open and no DATA is sent.
            if (mail == null)
            {
                return;
            }
            //DATA
            m_previousCommand = "DATA\r\n";
            Send(m_previousCommand);

            ReceiveResponse(ref responseCode, ref responseText);

            // DATA normally answers with a 3xx go-ahead; a 2xx reply is accepted too.
            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;

                throw ep;
            }

            //mail body.
            m_bIsSendingDataStream = true;
            // The progress counters restart for this body.
            m_iDataSent = 0;
            m_iTotalSize = mail.Length;

            // Only a placeholder such as [Data Stream: 2048] goes into the transcript and log,
            // because the body itself is not logged while m_bIsSendingDataStream is true.
            m_previousCommand = string.Format("[Data Stream: {0}]\r\n", mail.Length);

            m_smtpConversation.Append(m_previousCommand);
            WriteLog(m_previousCommand);

            // The body passes through StuffDots before sending; Send then splits it into pieces in
            // SendRaw or SSLEncrypt.
            Send(StuffDots(mail));

            // Cleared before the end marker, so the marker is logged and reported as a command
            // rather than as body data.
            m_bIsSendingDataStream = false;

            // \r\n.\r\n mark the end of the mail
            Send("\r\n.\r\n");

            ReceiveResponse(ref responseCode, ref responseText);

            if (responseCode[0] != '3' && responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;

                throw ep;
            }
        }

        /// <summary>
        /// Send the SmptMail.
        /// </summary>
        /// <param name="mail">A customized mail.</param>
        /// <exception cref="Exception">Throw this exception when SMTP error occurred.</exception>
        /// <exception cref="SmtpServerException">Throw this exception when SMTP get error response from SmtpServer under full committed mode.</exception>
        public void SendMail(SmtpMail mail)
        {
            // Sends the mail's EncodedContent over a session already opened with Connect; Quit or
            // Close must follow separately.
            SendMail(mail.EncodedContent, mail.From, mail.Recipients);
        }
        #endregion

        /// <summary>
        /// Greets the server and, when asked and credentials exist, logs in. EHLO is used when the
        /// server requests it or has both user and password, otherwise HELO. With isAuth true and
        /// credentials set, AuthAuto picks the mechanism from the AUTH line of the reply, checking
        /// LOGIN, CRAM-MD5, NTLM, PLAIN and MSN in that order; a fixed AuthType is used as set.
        /// After the login, OnAuthorized may cancel the session.
        /// </summary>
        private void _EHLO(SmtpServer server, bool isAuth)
        {
            if (server.EHLO || (server.User.Length > 0 &&
                server.Password.Length > 0))
            {
                Send(string.Format("EHLO {0}\r\n", server.HeloDomain));
            }
            else
            {
                Send(string.Format("HELO {0}\r\n", server.HeloDomain));
            }

            string responseCode = "";
            string responseText = "";
            ReceiveResponse(ref responseCode, ref responseText);

            // The greeting reply must start with 2 whether EHLO or HELO was sent.
            if (responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }

            // No login when isAuth is false, as for the first EHLO before STARTTLS, or when user
            // or password is empty.
            if (!isAuth || server.User.Length == 0 || server.Password.Length == 0)
            {
                return;
            }

            // auth

            String lowercaseResponseBuffer = responseText.ToUpper();
            // The reply was upper-cased before this search, so lowercaseResponseBuffer holds
            // upper-case text, and a lowercase auth line in the reply matches as well.
            int authenticationIndex = lowercaseResponseBuffer.IndexOf("AUTH ");

            SmtpAuthType authType = server.AuthType;

            // Without an AUTH keyword only AuthAuto fails here; a fixed AuthType still tries its
            // mechanism.
            if (authenticationIndex == -1)
            {
                if (authType == SmtpAuthType.AuthAuto)
                {
                    SmtpServerException ep = new SmtpServerException("500", "No supported authentication marshal found!");
                    ep.SmtpConversation = m_smtpConversation.ToString();
                    ep.Server = m_server.Copy();
                    ep.PreviousCommand = m_previousCommand;
                    throw ep;
                }
            }
            else
            {
                // Cuts the text down to the AUTH line, from AUTH to the next line feed, so words
                // on other EHLO lines cannot pick a mechanism. E.g. 250-AUTH PLAIN LOGIN, CRLF,
                // 250 SIZE leaves AUTH PLAIN LOGIN and a CR.
                lowercaseResponseBuffer = lowercaseResponseBuffer.Substring(authenticationIndex);
                authenticationIndex = lowercaseResponseBuffer.IndexOf('\n');

                if (authenticationIndex != -1)
                {
                    lowercaseResponseBuffer = lowercaseResponseBuffer.Substring(0, authenticationIndex);
                }
            }

            // The first match in this order wins, so a server offering PLAIN and LOGIN gets LOGIN.
            if (authType == SmtpAuthType.AuthAuto)
            {
                if (lowercaseResponseBuffer.IndexOf("LOGIN") != -1)
                {
                    authType = SmtpAuthType.AuthLogin;
                }
                else if (lowercaseResponseBuffer.IndexOf("CRAM-MD5") != -1)
                {
                    authType = SmtpAuthType.AuthCRAM5;
                }
                else if (lowercaseResponseBuffer.IndexOf("NTLM") != -1)
                {
                    authType = SmtpAuthType.AuthNTLM;
                }
                else if (lowercaseResponseBuffer.IndexOf("PLAIN") != -1)
                {
                    authType = SmtpAuthType.AuthPlain;
                }
                else if (lowercaseResponseBuffer.IndexOf("MSN") != -1)
                {
                    authType = SmtpAuthType.AuthMSN;
                }
                else
                {
                    throw new SmtpServerException("500", "No supported authentication marshal found!");
                }
            }

            string user = server.User;
            string password = server.Password;
            // NTLM and MSN both go through SecureAuth, which names the SecurityApi package to
            // load.
            switch (authType)
            {
                case SmtpAuthType.AuthLogin:
                    SendAuthLogin(user, password);
                    break;
                case SmtpAuthType.AuthCRAM5:
                    SendAuthCRAMMD5(user, password, null);
                    break;
                case SmtpAuthType.AuthPlain:
                    SendAuthPlain(user, password, null, null);
                    break;
                case SmtpAuthType.AuthNTLM:
                    SecureAuth(user, password, "NTLM", null, null, null);
                    break;
                case SmtpAuthType.AuthMSN:
                    SecureAuth(user, password, "MSN", null, null, null);
                    break;
            }

            // A handler of OnAuthorized can cancel here and end the session with
            // SmtpTerminatedException.
            if (OnAuthorized != null)
            {
                bool cancel = false;
                OnAuthorized(this, ref cancel);
                if (cancel == true)
                {
                    throw new SmtpTerminatedException();
                }
            }
        }
                               
        /// <summary>
        /// Connect to the mail server of the address domain.
        /// </summary>
        /// <param name="address"></param>
        protected internal void _Connect(MailAddress address, SmtpServer myserver)
        {
            // Connects straight to a mail server for one address: DnsQueryEx returns candidate
            // servers, through the custom DNS server when one is set, and they are tried in order
            // until one connects. Only the HELO domain and MailFrom are copied from myserver. A
            // user cancel stops at once; other failures move on to the next server, and the last
            // server's failure is rethrown.
            MailAddress add = address;
            SmtpServer[] servers = null;

            // A null value is treated as empty so the Length test below cannot throw.
            if (m_dnsIP == null)
            {
                m_dnsIP = "";
            }

            if (m_dnsIP.Length > 0)
            {
                servers = DnsQueryEx.QueryServers(add.Address, m_dnsIP); // relay
            }
            else
            {
                servers = DnsQueryEx.QueryServers(add.Address); // relay
            }

            int iSize = servers.Length;

            for (int i = 0; i < iSize; i++)
            {
                try
                {
                    // The server object from the query is changed in place before connecting.
                    SmtpServer server = servers[i];
                    if (myserver != null)
                    {
                        server.HeloDomain = myserver.HeloDomain;
                        server.MailFrom = myserver.MailFrom;
                    }

                    Connect(server); // relay
                }
                catch (SmtpTerminatedException ept)
                {
                    throw ept;
                }
                catch (System.Exception ep)
                {
                    // Errors from servers before the last are dropped; their details were only in
                    // the transcript, which the next _Connect empties. E.g. with three servers,
                    // only the third server's error can reach the caller.
                    if (i == iSize - 1)
                    {
                        throw ep;
                    }
                    else
                    {
                        continue;
                    }
                }
                // Reached only when Connect returned without an exception, so the loop stops at
                // the first working server.
                break;
            }
        }

        /// <summary>
        /// Same direct-connect search as _Connect(MailAddress, SmtpServer), using the mail's first
        /// recipient. Besides HELO domain and MailFrom it also copies the proxy settings from
        /// myserver, so a direct send can still go through a proxy. A mail without recipients fails
        /// before any lookup.
        /// </summary>
        private void Connect(SmtpMail mail, SmtpServer myserver)
        {
            AddressCollection addresses = mail.Recipients;

            if (addresses.Count == 0)
            {
                throw new Exception("No recipient found!");
            }

            // Only the first recipient's address picks the servers; the other recipients are given
            // to the same server in the RCPT TO loop.
            MailAddress add = addresses[0] as MailAddress;

            SmtpServer[] servers = null;

            if (m_dnsIP == null)
            {
                m_dnsIP = "";
            }

            if (m_dnsIP.Length > 0)
            {
                servers = DnsQueryEx.QueryServers(add.Address, m_dnsIP); // relay
            }
            else
            {
                servers = DnsQueryEx.QueryServers(add.Address); // relay
            }

            // With no servers returned the loop does not run and no exception is thrown here.
            int iSize = servers.Length;

            for (int i = 0; i < iSize; i++)
            {
                try
                {
                    SmtpServer server = servers[i];
                    if (myserver != null)
                    {
                        server.HeloDomain = myserver.HeloDomain;
                        server.MailFrom = myserver.MailFrom;
                        server.ProxyProtocol = myserver.ProxyProtocol;
                        server.SocksProxyPassword = myserver.SocksProxyPassword;
                        server.SocksProxyUser = myserver.SocksProxyUser;
                        server.SocksProxyPort = myserver.SocksProxyPort;
                        server.SocksProxyServer = myserver.SocksProxyServer;
                    }

                    Connect(server); // relay
                }
                catch (SmtpTerminatedException ept)
                {
                    throw ept;
                }
                catch (System.Exception ep)
                {
                    if (i == iSize - 1)
                    {
                        throw ep;
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Open the socket connection to the specified server and port.
        /// </summary>
        /// <param name="server">Server name or IP address.</param>
        /// <param name="port">Server port.</param>
        protected void _Connect(string server, int port)
        {
            // Opens the TCP socket to one host and port. Any previous connection is closed first,
            // and the transcript, last command and failed-recipient list are reset so they
            // describe only this connection; m_server must already be set because its description
            // opens the transcript. A host that parses as an IP address is used as is; otherwise
            // each address from DNS is tried in turn until one connects. OnConnected fires after
            // the socket connects and can cancel.
            Close();

            m_smtpConversation.Remove(0, m_smtpConversation.Length);
            m_previousCommand = "";
            m_recipientsFailed.Clear();

            m_smtpConversation.Append("Resolving server ...\r\n");
            m_smtpConversation.Append(m_server.ToConversationString());
            m_smtpConversation.Append("\r\n");
            WriteLog(m_smtpConversation.ToString());

            IPAddress ipAddress = null;
            IPHostEntry hostEntry = null;

            // IPAddress.Parse throws on a host name, and that throw is the signal to resolve the
            // name through DNS instead.
            try
            {
                ipAddress = IPAddress.Parse(server);
            }
            catch (System.Exception)
            {
                ipAddress = null;
            }

            if (ipAddress == null)
            {
                // Dns.Resolve returns the addresses for the name; an unknown name throws here,
                // before any socket is made.
                hostEntry = Dns.Resolve(server);
            }

            // count is 1 for a literal address and the number of resolved addresses otherwise,
            // e.g. a name with two addresses gives up to two connect attempts.
            int i = 0;
            int count = 1;
            if (hostEntry != null)
            {
                count = hostEntry.AddressList.Length;
            }

            for (i = 0; i < count; i++)
            {
                if (hostEntry != null)
                {
                    ipAddress = hostEntry.AddressList[i];
                }

                try
                {
                    string strLog = string.Format("Create socket {0},{1},{2} ...\r\n", ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    m_smtpConversation.Append(strLog);
                    WriteLog(strLog);

                    m_socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    // Binds only when the family matches, so an IPv4 bind endpoint is skipped for
                    // an IPv6 address instead of failing the attempt.
                    if (m_ep != null && m_ep.AddressFamily == ipAddress.AddressFamily)
                    {
                        m_socket.Bind(m_ep);
                    }
                }
                catch (System.Exception ep)
                {
                    string strError = string.Format("{0}\r\n", ep.Message);
                    m_smtpConversation.Append(strError);
                    WriteLog(strError);

                    // A socket creation error is logged and the next address is tried; only the
                    // last address's error escapes.
                    if (i == count - 1)
                    {
                        throw ep;
                    }
                    continue;
                }

                try
                {
                    m_smtpConversation.Append("Start to connecting ... \r\n");
                    WriteLog("Start to connecting ... \r\n");

                    string strAddress = string.Format("{0}, {1}\r\n", ipAddress.ToString(), port);
                    m_smtpConversation.Append(strAddress);
                    WriteLog(strAddress);

                    m_myEndPoint = new IPEndPoint(ipAddress, port);
                    // The connect runs asynchronously so the 100 ms waits below can raise OnIdle
                    // and let a handler cancel; this wait has no limit of its own and ends when
                    // the attempt completes or a handler cancels.
                    IAsyncResult result = m_socket.BeginConnect(m_myEndPoint, null, null);

                    while (!result.AsyncWaitHandle.WaitOne(100, false))
                    {
                        if (OnIdle != null)
                        {
                            bool cancel = false;
                            OnIdle(this, ref cancel);
                            if (cancel == true)
                            {
                                try
                                {
                                    Close();
                                }
                                catch (System.Exception)
                                {
                                }
                                throw new SmtpTerminatedException();
                            }
                        }
                    }

                    // EndConnect throws if the attempt failed, which sends control to the catch
                    // and on to the next address.
                    m_socket.EndConnect(result);

                    m_smtpConversation.Append("Connected\r\n\r\n");
                    WriteLog("Connected\r\n\r\n");
                }
                catch (SmtpTerminatedException ept)
                {
                    // A cancel is passed straight up and is never retried on another address.
                    throw ept;
                }
                catch (System.Exception ep)
                {
                    if (i == count - 1)
                    {
                        throw ep;
                    }
                    continue;
                }
                // Stops after the first address that connects.
                break;
            }

            if (OnConnected != null)
            {
                bool bCancel = false;
                OnConnected(this, ref bCancel);
                if (bCancel == true)
                {
                    throw new SmtpTerminatedException();
                }
            }
        }

#region socks

        /// <summary>
        /// Parses HTTP header lines from buffer, starting at pos, into a HeaderCollection. At most
        /// 20480 bytes are examined, ending where HeaderEnd finds the end of the block when it
        /// finds one. A line that begins with a space or tab is not cut off, so it stays in the
        /// same text as the line before it; each resulting text that contains a colon becomes a
        /// HeaderItem, and the rest, such as a status line, are dropped.
        /// </summary>
        private HeaderCollection GetHttpHeader(byte[] buffer, int pos)
        {
            HeaderCollection headers = new HeaderCollection();

            ByteCursor szBuffer = (ByteCursor)buffer;
            //Move to ingore all Space Header 
            szBuffer = ByteCursor.Advance(szBuffer, pos);

            ByteCursor szTemp = szBuffer.HeaderEnd();

            const int MaxHeaders = 20480; // Max keep save 20K
            byte[] headerbuffer = null;
            int ipos;

            if (szTemp != null)
            {
                ipos = ByteCursor.Distance(szTemp, szBuffer);
                // The header block is copied out, capped at MaxHeaders bytes, so the line scan
                // below cannot run past it.
                if (ipos >= MaxHeaders)
                {
                    ipos = MaxHeaders;
                }

                headerbuffer = new byte[ipos];
                System.Buffer.BlockCopy(buffer, szBuffer.Position, headerbuffer, 0, ipos);
                szBuffer = (ByteCursor)headerbuffer;
            }

            // When no end was found, the remaining buffer is capped the same way.
            if (szBuffer.Remaining > MaxHeaders)
            {
                headerbuffer = new byte[MaxHeaders];
                System.Buffer.BlockCopy(szBuffer.Buffer,
                                             szBuffer.Position,
                                             headerbuffer,
                                             0,
                                             MaxHeaders);
                szBuffer = (ByteCursor)headerbuffer;
            }

            ByteCursor szHeaders = szBuffer.Copy();
            szTemp = szHeaders.Copy();

            // szHeaders marks the start of the pending header and szTemp walks line by line; the
            // pending header is cut only where the next line starts a new header, e.g. a line X: a
            // followed by a line starting with a space and b gives one item holding both lines.
            while ((szTemp = szTemp.NextLine()) != null)
            {
                if (szTemp.Current != 0x20 && szTemp.Current != '\t')
                {
                    string strTemp = szHeaders.ToString(ByteCursor.Distance(szTemp, szHeaders)).Trim("\r\n \t".ToCharArray());

                    if (strTemp.Length > 0 && strTemp.IndexOf(":") != -1)
                    {
                        HeaderItem header = new HeaderItem(strTemp);
                        headers.Add(header);
                    }

                    szHeaders = szTemp;
                }
            }

            //Last line
            if (szHeaders != null)
            {
                // The loop leaves the final header pending, so it is added here from szHeaders to
                // the end.
                string strTemp = szHeaders.ToString().Trim("\r\n \t".ToCharArray());
                if (strTemp.Length > 0 && strTemp.IndexOf(":") != -1)
                {
                    HeaderItem header = new HeaderItem(strTemp);
                    headers.Add(header);
                }
            }

            return headers;
        }

        /// <summary>
        /// Reads one HTTP response from the proxy socket. The bytes are peeked until a blank line
        /// shows up, then exactly the header bytes are consumed, so nothing after the headers is
        /// taken from the socket by that read. The status code is parsed from the first line; with
        /// resend true a body of Content-Length bytes is read and discarded, which keeps the next
        /// response on the same connection aligned. response holds the header text without the
        /// blank line.
        /// </summary>
        private HeaderCollection RecvHttpResponse(ref int statusCode, ref string response, bool resend)
        {
            response = "";
            // statusCode starts at 500 and keeps that value when the status field is not a number.
            statusCode = 500;

            string header = RecvTerminatedBy("\r\n\r\n", true, true, true);
            int pos = header.IndexOf("\r\n\r\n");
            response = header.Substring(0, pos);

            pos += "\r\n\r\n".Length;

            // ASCII decoding in RecvTerminatedBy kept one character per byte, so the header text
            // converts back to the same bytes for parsing.
            byte[] buf = System.Text.Encoding.ASCII.GetBytes(response);
            HeaderCollection headers = GetHttpHeader(buf, 0);

            // pos is the byte count up to and including the blank line, e.g. a header block of 116
            // bytes before the blank line gives pos 120, and exactly those 120 bytes are taken
            // from the socket.
            RecvBuffer(pos);
            pos = header.IndexOf(" ");
            if (pos == -1)
            {
                throw new ProxyServerException(500, response);
            }

            pos++;

            // The status is the text between the first space and the next whitespace, e.g.
            // HTTP/1.1 407 Proxy Authentication Required gives 407.
            int pos2 = header.IndexOfAny(" \t\r\n".ToCharArray(), pos);
            if (pos2 == -1)
            {
                throw new ProxyServerException(500, response);
            }

            string strStatusCode = header.Substring(pos, pos2 - pos);
            try
            {
                statusCode = Int32.Parse(strStatusCode);
            }
            catch (System.Exception)
            {
            }

            if (resend)
            {
                // A Content-Length that does not parse raises ProxyServerException with the
                // status; zero or a missing header reads nothing.
                pos = headers.SearchKey("Content-Length");
                if (pos >= 0)
                {
                    int iContentLength = 0;
                    try
                    {
                        iContentLength = Int32.Parse((headers[pos] as HeaderItem).HeaderValue);
                    }
                    catch (System.Exception)
                    {
                        throw new ProxyServerException(statusCode, response);
                    }

                    if (iContentLength > 0)
                    {
                        RecvBuffer(iContentLength);
                    }
                }
            }

            return headers;
        }

        /// <summary>
        /// Reads exactly buffSize bytes, looping because one receive may return fewer; each read
        /// can time out or be cancelled inside _RecvBuffer. Callers use it for fixed-size proxy
        /// replies and to consume bytes already seen by a peek.
        /// </summary>
        private byte[] RecvBuffer(int buffSize)
        {
            byte[] byBuffer = new byte[buffSize];

            int iIndex = 0;
            int iBytesLeft = byBuffer.Length;
            do
            {
                int iBytesRead = _RecvBuffer(byBuffer, iIndex, iBytesLeft);
                iBytesLeft -= iBytesRead;
                iIndex += iBytesRead;
            } while (iBytesLeft > 0);

            return byBuffer;
        }

        /// <summary>
        /// Opens the TCP connection to the proxy and asks it to connect on to server.Server and
        /// server.Port using the SOCKS4, SOCKS5 or HTTP CONNECT handshake; afterwards the socket
        /// carries the SMTP session as if connected directly. OnConnected fires inside _Connect for
        /// the proxy link and again here after the handshake, and either can cancel.
        /// </summary>
        private void ConnectSocksProxyServer(SmtpServer server, SocksProxyProtocol proxyProtocol)
        {
            _Connect(server.SocksProxyServer, server.SocksProxyPort);

            SocksProxyProtocol protocol = proxyProtocol;
            switch (protocol)
            {
                case SocksProxyProtocol.Socks4:
                    {
                        // The SOCKS4 request carries only an IPv4 address, so the target name is
                        // resolved here and the first address is used; a non-IPv4 first address is
                        // rejected.
                        IPHostEntry he = Dns.Resolve(server.Server);

                        if (he.AddressList.Length == 0)
                        {
                            throw new Exception("No IP address for dest server found!");
                        }

                        IPAddress ipAddress = he.AddressList[0];

                        if (ipAddress.AddressFamily != AddressFamily.InterNetwork)
                        {
                            throw new Exception("Socks4 Proxy does not support IPv6 Address");
                        }

                        /*
                 * 	Request structure
                 * 
                 *        +----+----+----+----+----+----+----+----+----+----+....+----+
                 *        | VN | CD | DSTPORT |      DSTIP        | USERID       |NULL|
                 *        +----+----+----+----+----+----+----+----+----+----+....+----+
                 *	        1    1      2              4           variable       1  
                 * 
                 */

                        int iPacketLen = 9 + server.SocksProxyUser.Length;
                        // Nine fixed bytes plus the user id: version, command, two port bytes,
                        // four address bytes and the closing zero, e.g. user id abc gives 12
                        // bytes.
                        ByteCursor packet = (ByteCursor)new byte[iPacketLen];

                        packet.SetByte(4);  // version: socks4 equals 4
                        packet = ByteCursor.Next(packet);

                        packet.SetByte(1);   // indicates CONNECT method
                        packet = ByteCursor.Next(packet);

                        // BitConverter gives host byte order; writing the bytes last to first puts
                        // the high byte first on a little-endian host, e.g. port 25 goes out as
                        // 0x00, 0x19.
                        byte[] byPort = BitConverter.GetBytes((ushort)server.Port);

                        for (int i = byPort.Length - 1; i >= 0; i--)
                        {
                            packet.SetByte(byPort[i]);
                            packet = ByteCursor.Next(packet);
                        }

                        System.Buffer.BlockCopy(ipAddress.GetAddressBytes(), 0, packet.Buffer, packet.Position, 4);
                        packet = ByteCursor.Advance(packet, 4);

                        if (server.SocksProxyUser.Length > 0)
                        {
                            byte[] byUser = System.Text.Encoding.ASCII.GetBytes(server.SocksProxyUser);
                            System.Buffer.BlockCopy(byUser, 0, packet.Buffer, packet.Position, byUser.Length);
                            packet = ByteCursor.Advance(packet, byUser.Length);
                        }

                        packet.SetByte(0); // NULL
                        packet = ByteCursor.Next(packet);

                        SendRaw(packet.Buffer, false);

                        /*
                             * Response structure
                             *
                             *         +----+----+----+----+----+----+----+----+
				             *         | VN | CD | DSTPORT |      DSTIP        |
				             *         +----+----+----+----+----+----+----+----+
				             *	# of bytes:	  1	   1      2              4

		                    */

                        byte[] byBuffer = RecvBuffer(8);
                        // Only the second byte of the 8-byte reply is checked: 90 lets the session
                        // go on, other values become ProxyServerException with that code.
                        byte cd = byBuffer[1];
                        switch (cd)
                        {
                            case 90:
                                break;
                            case 91:
                                throw new ProxyServerException(cd, "Request rejected or failed.");
                            case 92:
                                throw new ProxyServerException(cd,
                                    "Request rejected becasue SOCKS server cannot connect to identd on the client.");
                            case 93:
                                throw new ProxyServerException(cd,
                                    "Request rejected because the client program and identd report different user-ids.");
                            default:
                                throw new ProxyServerException(cd,
                                    "Unknown error with socks4 proxy server.");
                        }
                    }
                    break;
                case SocksProxyProtocol.Socks5:
                    // Socks5 and Http receive server.ProxyProtocol, the same value Connect passed
                    // as proxyProtocol.
                    ConnSocks5(server, server.ProxyProtocol, true);
                    break;
                case SocksProxyProtocol.Http:
                    ConnHttp(server, server.ProxyProtocol, true, true);
                    break;
            }

            if (OnConnected != null)
            {
                bool bCancel = false;
                OnConnected(this, ref bCancel);
                if (bCancel == true)
                {
                    throw new SmtpTerminatedException();
                }
            }

            // Logged only after the handshake and OnConnected have succeeded.
            m_smtpConversation.Append("Proxy server responds OK.\r\n\r\n");
            WriteLog("Proxy server responds OK.\r\n\r\n");
        }

        /// <summary>
        /// Runs the SOCKS5 handshake on the open proxy socket: offer methods, run the user/password
        /// sub-negotiation if the proxy picks it, then send a CONNECT request for server.Server and
        /// server.Port and read the variable-length reply. The target goes out as an IPv4 or IPv6
        /// address when Server parses as one, otherwise as a domain name for the proxy to resolve.
        /// Failure codes from the proxy become ProxyServerException.
        /// </summary>
        private void ConnSocks5(SmtpServer server, SocksProxyProtocol proxyProtocol, bool bReceiveWelComeMessage)
        {
            IPAddress ipAddress = null;
            try
            {
                ipAddress = IPAddress.Parse(server.Server);
            }
            catch (System.Exception)
            {
            }

            // Offers no-authentication alone, or also user/password when both proxy user and
            // password are set, so the greeting is 5, 1, 0 or 5, 2, 0, 2.
            int iPacketLen = (server.SocksProxyUser.Length > 0 &&
                server.SocksProxyPassword.Length > 0) ? 4 : 3;

            ByteCursor packet = (ByteCursor)new byte[iPacketLen];

            packet.SetByte(5); // socks version
            packet = ByteCursor.Next(packet);
            packet.SetByte(iPacketLen == 4 ? (byte)2 : (byte)1);
            packet = ByteCursor.Next(packet);
            packet.SetByte(0); // NO AUTHENTICATION REQUIRED 
            packet = ByteCursor.Next(packet);

            if (iPacketLen == 4)
            {
                packet.SetByte(2); // USERNAME/PASSWORD
                packet = ByteCursor.Next(packet);
            }

            SendRaw(packet.Buffer, false);

            byte[] byBuffer = RecvBuffer(2);

            // 0xff in the method byte of the 2-byte reply means none of the offered methods was
            // accepted.
            if (byBuffer[1] == 0xff)
            {
                throw new ProxyServerException(0xff,
                    "None of the authentication method was accepted by socks5 proxy server.");
            }

            // Method 2 chosen: the code sends 1, user length, user, password length, password,
            // e.g. user u and password pw give the 6 bytes 1, 1, u, 2, p, w. A status other than 0
            // in the 2-byte reply means the login failed.
            if (byBuffer[1] == 0x02)
            {
                if (server.SocksProxyUser.Length == 0 || server.SocksProxyPassword.Length == 0)
                {
                    throw new ProxyServerException(0x02,
                        "User authentication is required by socks5 proxy server.");
                }

                iPacketLen = server.SocksProxyUser.Length + server.SocksProxyPassword.Length + 3;
                packet = (ByteCursor)new byte[iPacketLen];

                packet.SetByte(1); //sub-negotiation version
                packet = ByteCursor.Next(packet);

                packet.SetByte((byte)server.SocksProxyUser.Length);
                packet = ByteCursor.Next(packet);

                System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(server.SocksProxyUser), 0, packet.Buffer, packet.Position, server.SocksProxyUser.Length);
                packet = ByteCursor.Advance(packet, server.SocksProxyUser.Length);

                packet.SetByte((byte)server.SocksProxyPassword.Length);
                packet = ByteCursor.Next(packet);

                System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(server.SocksProxyPassword), 0, packet.Buffer, packet.Position, server.SocksProxyPassword.Length);
                packet = ByteCursor.Advance(packet, server.SocksProxyPassword.Length);

                SendRaw(packet.Buffer, false);

                byBuffer = RecvBuffer(2);
                if (byBuffer[1] != 0x00)
                {
                    throw new ProxyServerException((int)byBuffer[1],
                        "Socks5 Proxy Bad Username/Password.");
                }
            }

            // Port bytes are written last to first, as in the SOCKS4 request, so a little-endian
            // host sends the high byte first.
            byte[] byPort = BitConverter.GetBytes((ushort)server.Port);
            byte[] addressBytes;

            int i;
            if (ipAddress != null)
            {
                addressBytes = ipAddress.GetAddressBytes();
                if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                {
                    // IPv4 request: 5, 1, 0, 1, four address bytes and two port bytes, 10 bytes in
                    // all; the IPv6 form below uses type 4 and 16 address bytes for 22.
                    packet = (ByteCursor)new byte[6 + addressBytes.Length];

                    packet.SetByte(5); //socks version
                    packet = ByteCursor.Next(packet);

                    packet.SetByte(1); //Connect request
                    packet = ByteCursor.Next(packet);

                    packet.SetByte(0); //reserved
                    packet = ByteCursor.Next(packet);

                    packet.SetByte(1); // IP v4 Address
                    packet = ByteCursor.Next(packet);

                    System.Buffer.BlockCopy(addressBytes, 0, packet.Buffer, packet.Position, addressBytes.Length);
                    packet = ByteCursor.Advance(packet, addressBytes.Length);

                    for (i = byPort.Length - 1; i >= 0; i--)
                    {
                        packet.SetByte(byPort[i]);
                        packet = ByteCursor.Next(packet);
                    }
                }
                else if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    packet = (ByteCursor)new byte[6 + addressBytes.Length];

                    packet.SetByte(5);
                    packet = ByteCursor.Next(packet);

                    packet.SetByte(1);
                    packet = ByteCursor.Next(packet);

                    packet.SetByte(0);
                    packet = ByteCursor.Next(packet);

                    packet.SetByte(4); // IP v6 Address
                    packet = ByteCursor.Next(packet);

                    System.Buffer.BlockCopy(addressBytes, 0, packet.Buffer, packet.Position, addressBytes.Length);
                    packet = ByteCursor.Advance(packet, addressBytes.Length);

                    for (i = byPort.Length - 1; i >= 0; i--)
                    {
                        packet.SetByte(byPort[i]);
                        packet = ByteCursor.Next(packet);
                    }
                }
                else
                {
                    throw new Exception("Unknown dest AddressFamily.");
                }
            }
            else
            {
                // Domain form: 5, 1, 0, 3, one length byte, the name and two port bytes, e.g. a
                // 14-character name gives 7 + 14 = 21 bytes.
                iPacketLen = 7 + server.Server.Length;
                packet = (ByteCursor)new byte[iPacketLen];

                packet.SetByte(5);
                packet = ByteCursor.Next(packet);

                packet.SetByte(1);
                packet = ByteCursor.Next(packet);

                packet.SetByte(0);
                packet = ByteCursor.Next(packet);

                packet.SetByte(3); //Domain name
                packet = ByteCursor.Next(packet);

                packet.SetByte((byte)server.Server.Length);
                packet = ByteCursor.Next(packet);

                System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(server.Server), 0, packet.Buffer, packet.Position, server.Server.Length);
                packet = ByteCursor.Advance(packet, server.Server.Length);

                for (i = byPort.Length - 1; i >= 0; i--)
                {
                    packet.SetByte(byPort[i]);
                    packet = ByteCursor.Next(packet);
                }
            }

            SendRaw(packet.Buffer, false);

            // The first five reply bytes hold the status at index 1, the address type at index 3
            // and, for a domain reply, the name length at index 4.
            byBuffer = RecvBuffer(5);

            int respCode = byBuffer[1];
            if (respCode != 0)
            {
                switch (respCode)
                {
                    case 1:
                        throw new ProxyServerException(respCode, "General SOCKS server failure.");
                    case 2:
                        throw new ProxyServerException(respCode, "Connection not allowed by ruleset.");
                    case 3:
                        throw new ProxyServerException(respCode, "Network unreachable.");
                    case 4:
                        throw new ProxyServerException(respCode, "Host unreachable.");
                    case 5:
                        throw new ProxyServerException(respCode, "Connection refused.");
                    case 6:
                        throw new ProxyServerException(respCode, "TTL expired.");
                    case 7:
                        throw new ProxyServerException(respCode, "Command not supported.");
                    case 8:
                        throw new ProxyServerException(respCode, "Address type not supported.");
                    default:
                        throw new ProxyServerException(respCode, "Unknown error with socks5 proxy server.");
                }
            }

            /*
                 *	The reply of the socks5 server.
                 * 
                 *    o  VER    protocol version: X’05’
                 *    o  REP    Reply field:
                 *      o  X’00’ succeeded
                 *      o  X’01’ general SOCKS server failure
                 *      o  X’02’ connection not allowed by ruleset
                 *      o  X’03’ Network unreachable
                 *      o  X’04’ Host unreachable
                 *      o  X’05’ Connection refused
                 *      o  X’06’ TTL expired
                 *      o  X’07’ Command not supported
                 *      o  X’08’ Address type not supported
                 *      o  X’09’ to X’FF’ unassigned
                 *    o  RSV    RESERVED
                 *    o  ATYP   address type of following address
                 *      o  IP V4 address: X’01’
                 *      o  DOMAINNAME: X’03’
                 *      o  IP V6 address: X’04’
                 *    o  BND.ADDR       server bound address
                 *    o  BND.PORT       server bound port in network octet order
                */
            if (byBuffer[3] == 0x01)
            {
                // The rest of the reply is read so no proxy bytes stay queued before the SMTP
                // greeting: IPv4 needs 4 address bytes + 2 port bytes - 1 byte already read = 5,
                // IPv6 16 + 2 - 1 = 17, and a domain reply its length byte plus 2 port bytes.
                iPacketLen = 5;
            }
            else if (byBuffer[3] == 0x04)
            {
                iPacketLen = 17;
            }
            else
            {
                iPacketLen = byBuffer[4] + 2;
            }

            byBuffer = RecvBuffer(iPacketLen);
        }

        /// <summary>
        /// Asks an HTTP proxy to open a tunnel with CONNECT, and a 200 reply ends the handshake.
        /// Otherwise, with proxy user and password set and a 4xx reply, the Proxy-Authenticate
        /// offers choose between Basic, sent in one retry, and NTLM, which takes two more requests
        /// carrying tokens from AuthStep. If the proxy answered Proxy-Connection: Close, a fresh
        /// proxy connection is opened before the retry. Other outcomes become ProxyServerException.
        /// </summary>
        private void ConnHttp(SmtpServer server, SocksProxyProtocol proxyProtocol, bool reconnect, bool proxyNeedNTLM)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("CONNECT {0}:{1} HTTP/1.1\r\n", server.Server, server.Port));
            sb.Append("User-Agent: EAGetMail Client\r\n");
            sb.Append(string.Format("Host: {0}:{1}\r\n", server.Server, server.Port));
            sb.Append("Content-Length: 0\r\n");
            sb.Append("Proxy-Connection: Keep-Alive\r\n");

            // The request head without its blank line is kept so each retry can append a
            // Proxy-Authorization header to the same lines.
            string str_Header = sb.ToString();
            sb.Append("\r\n");

            Send(sb.ToString());

            int statusCode = 0;
            string response = "";

            // resend true makes RecvHttpResponse consume any body of the reply, so the retry's
            // reply is read from the right place.
            HeaderCollection _header = RecvHttpResponse(ref statusCode, ref response, true);

            if (statusCode == 200)
            {
                return;
            }

            if (server.SocksProxyUser.Length == 0 ||
                server.SocksProxyPassword.Length == 0)
            {
                throw new ProxyServerException(statusCode, response);
            }

            if (statusCode < 400 || statusCode >= 500)
            {
                throw new ProxyServerException(statusCode, response);
            }

            int count = _header.Count;
            bool bAuth = false;
            string proxyAuth = "";

            int i;
            HeaderItem item;
            // Proxy-Authenticate values are joined, each followed by a space, so a bare scheme
            // value such as NTLM still matches the test for NTLM with a trailing space below.
            for (i = 0; i < count; i++)
            {
                item = _header[i] as HeaderItem;
                if (String.Compare("Proxy-Authenticate", item.HeaderKey, true) == 0)
                {
                    proxyAuth += item.HeaderValue;
                    proxyAuth += " ";
                    bAuth = true;
                }
            }

            if (!bAuth)
            {
                throw new ProxyServerException(statusCode, response);
            }

            proxyAuth = proxyAuth.ToUpper();

            // A proxy that closes after this reply needs a new socket before the authenticated
            // retry; _Connect also resets the transcript for it.
            int index = _header.SearchKey("Proxy-Connection");
            if(index != -1)
            {
                string szConnection = (_header[index] as HeaderItem).HeaderValue.Trim(" \t\r\n;:".ToCharArray());
                if(String.Compare(szConnection, "Close", true) == 0)
                {
                    Close();
                    _Connect(server.SocksProxyServer, server.SocksProxyPort);
                }
            }

            // Basic sends Base64 of user:password, e.g. user u and password p give u:p and the
            // value dTpw.
            if (proxyAuth.IndexOf("BASIC ") != -1)
            {
                byte[] b = new byte[server.SocksProxyUser.Length + server.SocksProxyPassword.Length + 1];
                System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(server.SocksProxyUser), 0, b, 0, server.SocksProxyUser.Length);
                b[server.SocksProxyUser.Length] = (byte)':';
                System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(server.SocksProxyPassword), 0, b, server.SocksProxyUser.Length + 1, server.SocksProxyPassword.Length);

                sb = new StringBuilder();
                sb.Append(str_Header);
                sb.Append(string.Format("Proxy-Authorization: Basic {0}\r\n", Convert.ToBase64String(b)));

                sb.Append("\r\n");
                m_previousCommand = sb.ToString();

                Send(m_previousCommand);
                _header = RecvHttpResponse(ref statusCode, ref response, true);

                if (statusCode != 200)
                {
                    throw new ProxyServerException(statusCode, response);
                }
            }
            else if (proxyAuth.IndexOf("NTLM ") != -1)
            {
                // NTLM runs the same two AuthStep calls as SecureAuth, with tokens carried in
                // Proxy-Authorization headers and the challenge taken from Proxy-Authenticate;
                // native memory and handles are released before any held exception is rethrown.
                IntPtr ptrSecMarshal = Marshal.StringToBSTR("NTLM");
                IntPtr pTokenData = IntPtr.Zero;
                IntPtr pDomain = IntPtr.Zero;
                IntPtr pUser = IntPtr.Zero;
                IntPtr pResp = IntPtr.Zero;
                IntPtr pPassword = IntPtr.Zero;
                SecurityApi.SecHandlePair handles = new SecurityApi.SecHandlePair();
                handles.IsValid = false;
                handles.IsComplete = false;
                handles.IsAuthenticated = false;
                Exception excep = null;

                try
                {
                    // get security pack info for token data 
                    IntPtr pPackInfo = IntPtr.Zero;
                    if (SecurityApi.QuerySecurityPackageInfoW(ptrSecMarshal, ref pPackInfo) != (int)SecurityApi.NoError)
                    {
                        throw new Win32Exception();
                    }

                    SecurityApi.SecPkgInfo pi = (SecurityApi.SecPkgInfo)Marshal.PtrToStructure(pPackInfo, typeof(SecurityApi.SecPkgInfo));
                    uint cbTokenSize = pi.MaxToken;
                    pTokenData = Marshal.AllocHGlobal((int)cbTokenSize);

                    SecurityApi.FreeContextBuffer(pPackInfo);

                    SecurityApi.AuthIdentity SecIdentity = new SecurityApi.AuthIdentity();

                    SecIdentity.Flags = (uint)SecurityApi.SecWinntAuthIdentityUnicode;
                    string proxyUser = server.SocksProxyUser;
                    string proxyPassword = server.SocksProxyPassword;
                    string user = proxyUser;
                    string domain = "";

                    int pos = proxyUser.IndexOfAny("\\/".ToCharArray());
                    if (pos != -1)
                    {
                        domain = proxyUser.Substring(0, pos);
                        user = proxyUser.Substring(pos + 1);
                    }
                    else
                    {
                        pos = proxyUser.IndexOf("@");
                        if (pos != -1)
                        {
                            user = proxyUser.Substring(0, pos);
                            domain = proxyUser.Substring(pos + 1);
                        }
                    }

                    pUser = Marshal.StringToBSTR(user);

                    pDomain = domain.Length == 0 ? IntPtr.Zero : Marshal.StringToBSTR(domain);

                    pPassword = Marshal.StringToBSTR(proxyPassword);

                    SecIdentity.User = pUser;
                    SecIdentity.UserLength = (uint)user.Length;
                    SecIdentity.Domain = pDomain;
                    SecIdentity.DomainLength = (uint)domain.Length;
                    SecIdentity.Password = pPassword;
                    SecIdentity.PasswordLength = (uint)proxyPassword.Length;

                    bool bDone = false;
                    uint cbOut = cbTokenSize;
                    AuthStep(ref handles, ref SecIdentity, IntPtr.Zero, 0, pTokenData, ref cbOut, ref bDone, ptrSecMarshal);

                    byte[] bTokenData = new byte[cbOut];
                    Marshal.Copy(pTokenData, bTokenData, 0, (int)cbOut);

                    sb = new StringBuilder();
                    sb.Append(str_Header);
                    sb.Append(string.Format("Proxy-Authorization: NTLM {0}\r\n", Convert.ToBase64String(bTokenData)));

                    sb.Append("\r\n");
                    m_previousCommand = sb.ToString();

                    Send(m_previousCommand);
                    _header = RecvHttpResponse(ref statusCode, ref response, true);

                    // The first NTLM request must draw another 4xx carrying the challenge; any
                    // other status ends the attempt.
                    if (statusCode < 400 || statusCode >= 500)
                    {
                        throw new ProxyServerException(statusCode, response);
                    }

                    pos = _header.SearchKey("Proxy-Authenticate");
                    if (pos < 0)
                    {
                        throw new ProxyServerException(statusCode, response);
                    }

                    string strResponse = (_header[pos] as HeaderItem).HeaderValue.Trim("\r\n \t".ToCharArray());

                    // A leading NTLM scheme name, in any letter case, is cut off so only the
                    // Base64 challenge is decoded.
                    if (String.Compare(strResponse, 0, "NTLM", 0, "NTLM".Length, true) == 0)
                    {
                        strResponse = strResponse.Substring("NTLM".Length).Trim("\r\n \t".ToCharArray());
                    }

                    byte[] bResponse = Convert.FromBase64String(strResponse);

                    pResp = Marshal.AllocHGlobal((int)bResponse.Length);
                    Marshal.Copy(bResponse, 0, pResp, bResponse.Length);

                    cbOut = cbTokenSize;
                    AuthStep(ref handles, ref SecIdentity, pResp, (uint)bResponse.Length, pTokenData, ref cbOut, ref bDone, ptrSecMarshal);

                    bTokenData = new byte[cbOut];
                    Marshal.Copy(pTokenData, bTokenData, 0, (int)cbOut);

                    sb = new StringBuilder();
                    sb.Append(str_Header);
                    sb.Append(string.Format("Proxy-Authorization: NTLM {0}\r\n", Convert.ToBase64String(bTokenData)));

                    sb.Append("\r\n");
                    m_previousCommand = sb.ToString();

                    Send(m_previousCommand);
                    _header = RecvHttpResponse(ref statusCode, ref response, true);

                    // The final request must open the tunnel with 200.
                    if (statusCode != 200)
                    {
                        throw new ProxyServerException(statusCode, response);
                    }

                }
                catch (Exception ep)
                {
                    excep = ep;
                }

                if (pResp != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pResp);
                    pResp = IntPtr.Zero;
                }

                if (pUser != IntPtr.Zero)
                {
                    Marshal.FreeBSTR(pUser);
                    pUser = IntPtr.Zero;
                }

                if (pDomain != IntPtr.Zero)
                {
                    Marshal.FreeBSTR(pDomain);
                    pDomain = IntPtr.Zero;
                }

                if (pPassword != IntPtr.Zero)
                {
                    Marshal.FreeBSTR(pPassword);
                    pPassword = IntPtr.Zero;
                }

                if (pTokenData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pTokenData);
                    pTokenData = IntPtr.Zero;
                }

                if (handles.IsAuthenticated)
                {
                    SecurityApi.DeleteSecurityContext(ref handles.SecondHandle);
                    handles.IsAuthenticated = false;
                }
                if (handles.IsComplete)
                {
                    SecurityApi.FreeCredentialsHandle(ref handles.FirstHandle);
                    handles.IsComplete = false;
                }
                if (ptrSecMarshal != IntPtr.Zero)
                {
                    Marshal.FreeBSTR(ptrSecMarshal);
                    ptrSecMarshal = IntPtr.Zero;
                }

                if (excep != null)
                {
                    throw excep;
                }
            }
            else
            {
                // Schemes other than Basic and NTLM end the attempt with the proxy's status.
                throw new ProxyServerException(statusCode, response);
            }
        }
#endregion

        /// <summary>
        /// Waits until the bytes queued on the socket contain strTerminator and returns them as
        /// ASCII text without consuming them, since each read uses Peek; the caller removes what it
        /// needs with RecvBuffer. The peek size starts at 256 bytes and grows by 256 whenever a
        /// peek returned a different count than the last one, e.g. a 300-byte reply is seen as 256
        /// bytes first and whole on the next pass. Timeout, idle and closed-connection handling
        /// match _RecvBuffer.
        /// </summary>
        private string RecvTerminatedBy(string strTerminator, bool bIgnoreIdle, bool canTimeout, bool socket)
        {
            DateTime start = System.DateTime.Now;
            int recvBytes = 0;
            int bufferSize = 0x100;
            int preRecvBytes = 0;

            do
            {
                DateTime timeout = System.DateTime.Now;
                // Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds since the
                // call began; with the default 60 the exception comes once 61 whole seconds have
                // passed.
                long span = (timeout.Ticks - start.Ticks) / 10000000;
                if (span > m_iTimeOut)
                {
                    throw new System.Net.Sockets.SocketException(10060); //timeouted 
                }

                // No data yet: OnIdle may cancel, then a 5 ms sleep keeps the poll from spinning.
                if (!m_socket.Poll(0, System.Net.Sockets.SelectMode.SelectRead))
                {
                    if (OnIdle != null)
                    {
                        bool cancel = false;
                        OnIdle(this, ref cancel);
                        if (cancel == true)
                        {
                            throw new SmtpTerminatedException();
                        }
                    }


                    System.Threading.Thread.Sleep(5);
                    continue;
                }

                byte[] byBuffer = new byte[bufferSize];

                recvBytes = m_socket.Receive(byBuffer, 0, bufferSize, System.Net.Sockets.SocketFlags.Peek);

                // A readable socket that yields zero bytes has been closed by the peer, which is
                // raised as a SocketException.
                if (recvBytes == 0)
                {
                    throw new System.Net.Sockets.SocketException(10064);
                }

                string strResponse = System.Text.Encoding.ASCII.GetString(byBuffer, 0, recvBytes);

                if (strResponse.IndexOf(strTerminator) != -1)
                {
                    return strResponse;
                }

                if (preRecvBytes != recvBytes)
                {
                    preRecvBytes = recvBytes;
                    bufferSize += 0x100;
                }
            } while (true);
        }

        /// <summary>
        /// Submit the mail to server queue 
        /// </summary>
        /// <param name="server">Smtp server</param>
        /// <param name="mail">Smtp mail</param>
        public void SendMailToQueue(SmtpServer server, SmtpMail mail)
        {
            // Hands a mail to a local queue over PipeClient instead of sending it: read the
            // queue's opening response, write the envelope and headers, read the next response and
            // send it back with status Commit.
            PipeClient queue = new PipeClient();

            queue.Connect();
            PipeClient.PipeResponse head = queue.ReceiveResponse();

            // When a bind endpoint is set, its address travels as an X-Bind-IP header only while
            // the headers are written; it is removed right after, so the caller's mail object ends
            // as it began.
            if (m_ep != null)
            {
                IPEndPoint ep = m_ep as IPEndPoint;
                mail.Headers.Insert(0, new HeaderItem("X-Bind-IP", ep.Address.ToString()));
            }

            queue.WriteEnvelopeHeaders(server, mail);

            if (m_ep != null)
            {
                mail.Headers.RemoveKey("X-Bind-IP");
            }

            head = queue.ReceiveResponse();
            head.Header.Status = PipeClient.PipeStatus.Commit;
                        
            queue.SendResponse(head);
            queue.Close();
        }

        /// <summary>
        /// Cancel a mail in server queue which is not sent yet
        /// </summary>
        /// <param name="MessageID">The mail message id</param>
        public void CancelMailInQueue(string MessageID)
        {
            // Asks the local queue to delete a waiting mail by Message-ID. After the queue's
            // opening response it writes a 16-byte head of four big-endian 32-bit values (the
            // client magic, operation 6, the line length plus 4, and the line length) followed by
            // the header line itself, then answers the queue's reply with status Commit.
            PipeClient queue = new PipeClient();

            queue.Connect();
            PipeClient.PipeResponse head = queue.ReceiveResponse();
            int FIFO_MAGIC = IPAddress.HostToNetworkOrder(PipeClient.ClientAddress);
            int FIFO_DELETE = IPAddress.HostToNetworkOrder(6);
            // Angle brackets are trimmed and added back once, so <abc> and abc both give the
            // 19-byte line Message-ID: <abc> with CRLF, and the two length fields become 23 and
            // 19.
            string strDelField = string.Format("Message-ID: <{0}>\r\n", MessageID.Trim("<>".ToCharArray()));

            byte[] bytes = Encoding.Default.GetBytes(strDelField);
            int datasize = bytes.Length;

            int TLV_LEN = IPAddress.HostToNetworkOrder(4 + datasize);
            int HEADER_LEN = IPAddress.HostToNetworkOrder(datasize);

            // HostToNetworkOrder makes each value big-endian and WriteInt32 stores it unchanged,
            // so the 16 copied bytes go out in network order.
            IntPtr ptr = Marshal.AllocHGlobal(16);
            Marshal.WriteInt32(ptr, FIFO_MAGIC);
            Marshal.WriteInt32(PtrMoveTo(ptr, 4), FIFO_DELETE);
            Marshal.WriteInt32(PtrMoveTo(ptr, 8), TLV_LEN);
            Marshal.WriteInt32(PtrMoveTo(ptr, 12), HEADER_LEN);

            byte[] buffer = new byte[16];
            System.Runtime.InteropServices.Marshal.Copy(ptr, buffer, 0, 16);
            Marshal.FreeHGlobal(ptr);

            queue.WriteBytes(buffer, 0, buffer.Length);
            queue.WriteBytes(bytes, 0, bytes.Length);

            head = queue.ReceiveResponse();
            head.Header.Status = PipeClient.PipeStatus.Commit;

            queue.SendResponse(head);
            queue.Close();
        }

        /// <summary>
        /// Connect SMTP server.
        /// </summary>
        /// <param name="server">SMTP server which client need to authenticate with.</param>
        /// <exception cref="Exception">Throw this exception when SMTP error occurred.</exception>
        /// <exception cref="SmtpServerException">Throw this exception when SMTP get error response from SmtpServer under full committed mode.</exception>
        public void Connect(SmtpServer server)
        {
            // Opens an SMTP session and leaves it ready for SendMail. It works on a copy of server
            // kept as m_server, connects directly or through the configured proxy, then follows
            // ConnectType: a normal connection reads the greeting and sends EHLO with login;
            // direct SSL secures the channel before the greeting; STARTTLS greets, sends EHLO
            // without login, asks for STARTTLS, secures and repeats EHLO with login. Other
            // ConnectType values stop after the socket connects.
            m_server = server.Copy();

            // Cleared in case an earlier body send ended with an exception while the flag was
            // still set.
            m_bIsSendingDataStream = false;

            if (server.SocksProxyServer.Length > 0)
            {
                ConnectSocksProxyServer(m_server, m_server.ProxyProtocol);
            }
            else
            {
                _Connect(m_server.Server, m_server.Port);
            }

            SmtpConnectType connType = m_server.ConnectType;
            if (connType == SmtpConnectType.ConnectNormal)
            {
                _ReceiveWelcome();
                _EHLO(m_server, true); // normal connection
                return;
            }
            else if (connType == SmtpConnectType.ConnectSSLAuto)
            {
                // Port 25 picks STARTTLS and any other port direct SSL, e.g. 465 and 587 both
                // select direct SSL here.
                connType =
                    (m_server.Port == 25) ? SmtpConnectType.ConnectSTARTTLS : SmtpConnectType.ConnectDirectSSL;
            }

            if (connType == SmtpConnectType.ConnectDirectSSL)
            {
                // The handshake runs over raw socket calls, so m_bIsSecuring is set only after it;
                // from then on the greeting and each command pass through the encryption.
                _Secure(null);
                m_bIsSecuring = true;
                _ReceiveWelcome();
                _EHLO(m_server, true);
                return;
            }

            if (connType == SmtpConnectType.ConnectSTARTTLS)
            {
                _ReceiveWelcome();
                // EHLO is forced because STARTTLS is offered in an EHLO reply, and this first
                // greeting skips login so credentials are sent only after the channel is secured.
                m_server.EHLO = true;
                _EHLO(m_server, false);

                string responseCode = "";
                string responseText = "";
                Send("STARTTLS\r\n");
                ReceiveResponse(ref responseCode, ref responseText);

                if (responseCode[0] != '2')
                {
                    SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                    ep.SmtpConversation = m_smtpConversation.ToString();
                    ep.Server = m_server.Copy();
                    ep.PreviousCommand = m_previousCommand;
                    throw ep;
                }

                _Secure(null);
                m_bIsSecuring = true;
                // EHLO is repeated after securing, this time with login.
                _EHLO(m_server, true);
                return;
            }
        }

        /// <summary>
        /// Read welcome message 
        /// </summary>
        protected void _ReceiveWelcome()
        {
            // Reads the server greeting; a reply not starting with 2 ends the connect with
            // SmtpServerException.
            string responseCode = "";
            string responseText = "";

            ReceiveResponse(ref responseCode, ref responseText);

            // Read the response. 
            if (responseCode[0] != '2')
            {
                SmtpServerException ep = new SmtpServerException(responseCode, responseText);
                ep.SmtpConversation = m_smtpConversation.ToString();
                ep.Server = m_server.Copy();
                ep.PreviousCommand = m_previousCommand;
                throw ep;
            }
        }

        /// <summary>
        /// Builds a client credential handle for the encrypted channel and then runs the handshake
        /// through SSLRequest; OnSecuring may cancel first. The fields of m_SCHANNEL_CRED are set
        /// from SecurityApi constants, with a certificate context stored through RpcId when cert
        /// carries one, and the structure is passed to the credential call for
        /// SecurityApi.ProviderName. m_bHaveCredHandle is set only on success, so Close frees only
        /// a handle that exists.
        /// </summary>
        private void _Secure(Certificate cert)
        {
            if (OnSecuring != null)
            {
                bool cancel = false;
                OnSecuring(this, ref cancel);
                if (cancel == true)
                {
                    throw new SmtpTerminatedException();
                }
            }

            int fResult = 0;

            IntPtr ptrPackInfo = Marshal.AllocHGlobal(
                3 * Marshal.SizeOf(typeof(SecurityApi.AuthIdentity)));

            Exception ep = null;

            // Both flags are cleared before new handles are made, so a failure here leaves Close
            // nothing from this attempt to free.
            m_bHaveCredHandle = false;
            m_bHaveContext = false;

            bool bIsAlphabeta = true;

            try
            {
                // security context

                if (cert != null && cert.Context != IntPtr.Zero)
                {
                    // With a certificate, Version is set to 1 and its context pointer is written
                    // into a new native block that RpcId points at.
                    m_SCHANNEL_CRED.Version = 1;
                    m_SCHANNEL_CRED.RpcId = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
                    Marshal.WriteIntPtr(m_SCHANNEL_CRED.RpcId, cert.Context);
                }

                m_SCHANNEL_CRED.Capabilities = SecurityApi.SchannelCredVersion;
                m_SCHANNEL_CRED.Reserved3 = SecurityApi.SpProtTls1Client | SecurityApi.SpProtSsl3Client | SecurityApi.SpProtSsl2Client;
                m_SCHANNEL_CRED.Reserved2 = 1;
                m_SCHANNEL_CRED.Comment = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                Marshal.WriteInt32(m_SCHANNEL_CRED.Comment, (int)SecurityApi.CalgRsaKeyx);

                m_SCHANNEL_CRED.Reserved7 = SecurityApi.SchCredNoDefaultCreds | SecurityApi.SchCredManualCredValidation;

                IntPtr ptrscchannelcred = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecPkgInfoEx)));
                Marshal.StructureToPtr(m_SCHANNEL_CRED, ptrscchannelcred, bIsAlphabeta);

                IntPtr pszPackageName = Marshal.StringToBSTR(SecurityApi.ProviderName);

                fResult = SecurityApi.AcquireCredentialsHandleW(IntPtr.Zero, pszPackageName, SecurityApi.SecpkgCredOutbound, IntPtr.Zero, ptrscchannelcred, IntPtr.Zero, IntPtr.Zero, ref m_hCred, ptrPackInfo);

                Marshal.FreeBSTR(pszPackageName);

                // The structure is read back from native memory after the call, then that memory
                // is freed.
                m_SCHANNEL_CRED = (SecurityApi.SecPkgInfoEx)Marshal.PtrToStructure(ptrscchannelcred, typeof(SecurityApi.SecPkgInfoEx));
                Marshal.FreeHGlobal(ptrscchannelcred);

                if (fResult != (int)SecurityApi.NoError)
                {
                    throw new Win32Exception(fResult);
                }

                m_bHaveCredHandle = true;

            }
            catch (Exception ept)
            {
                ep = ept;
            }

            // The scratch block is freed on both paths before any held exception is rethrown.
            Marshal.FreeHGlobal(ptrPackInfo);

            if (ep != null)
            {
                throw ep;
            }

            SSLRequest();
        }

        /// <summary>
        /// Starts the client handshake: the first InitializeSecurityContextW call, with no input
        /// and the server host as target name, lets the security library allocate the first token,
        /// which is sent raw. The call must report continue-needed, otherwise its result is raised
        /// as Win32Exception; the rest of the handshake runs in SSLVerify.
        /// </summary>
        private void SSLRequest()
        {
            uint ContextAttributes = 0;
            uint uiParam = 0;
            int fResult = 0;

            IntPtr ptrPackInfo = Marshal.AllocHGlobal(
                3 * Marshal.SizeOf(typeof(SecurityApi.AuthIdentity)));

            Exception ep = null;

            bool bInitContext = true;

            try
            {
                IntPtr pSecBufferInOut = IntPtr.Zero;
                IntPtr pSecBuffer = IntPtr.Zero;

                SecurityApi.SecBufferDescriptor SecBufferDescInOut = new SecurityApi.SecBufferDescriptor();
                SecurityApi.SecBuffer SecBufferInOut = new SecurityApi.SecBuffer();
                SecBufferInOut.BufferLength = 0;
                SecBufferInOut.BufferData = IntPtr.Zero;
                SecBufferInOut.BufferType = SecurityApi.SecbufferToken;

                pSecBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBuffer)));
                Marshal.StructureToPtr(SecBufferInOut, pSecBuffer, bInitContext);

                SecBufferDescInOut.BufferCount = 1;
                SecBufferDescInOut.Version = SecurityApi.SecbufferVersion;
                SecBufferDescInOut.Buffers = pSecBuffer;

                pSecBufferInOut = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBufferDescriptor)));
                Marshal.StructureToPtr(SecBufferDescInOut, pSecBufferInOut, bInitContext);

                // The allocate-memory flag makes the library allocate the output token, which is
                // why the token is released with FreeContextBuffer once copied.
                ContextAttributes = SecurityApi.IscReqSequenceDetect | SecurityApi.IscReqReplayDetect | SecurityApi.IscReqConfidentiality | SecurityApi.IscReqExtendedError | SecurityApi.IscReqAllocateMemory | SecurityApi.IscReqStream;

                IntPtr ptrServerName = Marshal.StringToBSTR(m_server.Server);

                fResult = SecurityApi.InitializeSecurityContextW(ref m_hCred, IntPtr.Zero, ptrServerName, ContextAttributes, 0, SecurityApi.SecurityNativeDrep, IntPtr.Zero, 0, ref m_hContext, pSecBufferInOut, ref uiParam, ptrPackInfo);

                Marshal.FreeBSTR(ptrServerName);

                SecBufferDescInOut = (SecurityApi.SecBufferDescriptor)Marshal.PtrToStructure(pSecBufferInOut, typeof(SecurityApi.SecBufferDescriptor));
                SecBufferInOut = (SecurityApi.SecBuffer)Marshal.PtrToStructure(SecBufferDescInOut.Buffers, typeof(SecurityApi.SecBuffer));

                Marshal.FreeHGlobal(pSecBufferInOut);
                Marshal.FreeHGlobal(pSecBuffer);

                pSecBufferInOut = IntPtr.Zero;
                pSecBuffer = IntPtr.Zero;

                if (fResult != (int)SecurityApi.SecIContinueNeeded)
                {
                    throw new Win32Exception(fResult);
                }

                byte[] outdata = new byte[SecBufferInOut.BufferLength];
                // A token is sent only when the library produced one with a nonzero length.
                if ((SecBufferInOut.BufferData != IntPtr.Zero) && (SecBufferInOut.BufferLength != 0))
                {
                    Marshal.Copy(SecBufferInOut.BufferData, outdata, 0, (int)SecBufferInOut.BufferLength);

                    SecurityApi.FreeContextBuffer(SecBufferInOut.BufferData);

                    SendRaw(outdata, false);

                }

            }
            catch (Exception ept)
            {
                ep = ept;
            }

            Marshal.FreeHGlobal(ptrPackInfo);

            if (ep != null)
            {
                throw ep;
            }

            SSLVerify(null);

        }


        // Encrypts the data and sends it through the secure channel.
        private byte[] SSLEncrypt(byte[] buf)
        {
            // Encrypts outgoing bytes and sends them in pieces of at most the queried
            // CapabilityHigh minus one bytes. For each piece it logs the plaintext unless a body
            // is being sent, raises OnSendCommand, lays out header, data and trailer in one native
            // block, calls EncryptMessage and sends the bytes of the three reported lengths as one
            // raw write. Body progress is counted in plaintext bytes, and the return value is the
            // last piece's encrypted bytes.
            int rl = 0;
            int start = 0;
            int fillSize = buf.Length;
            int tlssize = Marshal.SizeOf(typeof(SecurityApi.SecBuffer));
            System.Exception ep = null;

            byte[] byBuffer = new byte[0];

            bool bInitContext = true;


            try
            {
                SecurityApi.SecPkgCapabilities ssizes = new SecurityApi.SecPkgCapabilities();
                IntPtr sSizes = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecPkgCapabilities)));
                Marshal.StructureToPtr(ssizes, sSizes, bInitContext);
                // The sizes are queried once per call: CapabilityFlags serves as the header
                // length, CapabilityHigh as the bound on data per piece and CapabilityLow as the
                // trailer length.
                rl = SecurityApi.QueryContextAttributes(ref m_hContext, SecurityApi.SecpkgAttrStreamSizes, sSizes);
                ssizes = (SecurityApi.SecPkgCapabilities)Marshal.PtrToStructure(sSizes, typeof(SecurityApi.SecPkgCapabilities));
                Marshal.FreeHGlobal(sSizes);

                if (rl < 0)
                {
                    throw new Win32Exception(rl);
                }

                // One native block fits header, data and trailer, and the data part starts right
                // after the header.
                uint bufferSize = ssizes.CapabilityFlags + ssizes.CapabilityHigh + ssizes.CapabilityLow;


                while (fillSize > 0)
                {
                    IntPtr pBuffer = Marshal.AllocHGlobal((int)bufferSize);
                    IntPtr pDataBuffer = PtrMoveTo(pBuffer, (int)ssizes.CapabilityFlags);
                    int dataSize = fillSize;

                    // E.g. if CapabilityHigh were 16384, a 40000-byte body would go out as pieces
                    // of 16383, 16383 and 7234 bytes.
                    if (fillSize > ssizes.CapabilityHigh - 1)
                    {
                        dataSize = (int)ssizes.CapabilityHigh - 1;
                    }

                    Marshal.Copy(buf, start, pDataBuffer, dataSize);

                    // core client response 
                    if (m_bIsSendingDataStream == false)
                    {
                        string str = System.Text.Encoding.Default.GetString(buf, start, dataSize);
                        m_smtpConversation.Append(str);
                        WriteLog(str);
                    }

                    if (OnSendCommand != null)
                    {
                        byte[] temp = new byte[dataSize];
                        System.Buffer.BlockCopy(buf, start, temp, 0, dataSize);

                        bool cancel = false;
                        OnSendCommand(this, temp, m_bIsSendingDataStream, ref cancel);
                        if (cancel == true)
                        {
                            throw new SmtpTerminatedException();
                        }
                    }

                    // Four buffers: header, data, trailer and an empty one; the trailer starts
                    // right after the data, so header, data and trailer lie back to back in
                    // pBuffer.
                    SecurityApi.SecBuffer[] arSecBufIO = new SecurityApi.SecBuffer[4];

                    SecurityApi.SecBufferDescriptor SecBufferDescIO = new SecurityApi.SecBufferDescriptor();

                    IntPtr ptrSecBufferIO = Marshal.AllocHGlobal(4 * tlssize);
                    int iArCount = 0;
                    arSecBufIO[iArCount] = new SecurityApi.SecBuffer();
                    arSecBufIO[iArCount].BufferLength = ssizes.CapabilityFlags;
                    arSecBufIO[iArCount].BufferData = pBuffer;
                    arSecBufIO[iArCount].BufferType = SecurityApi.SecbufferStreamHeader;
                    Marshal.StructureToPtr(arSecBufIO[iArCount], PtrMoveTo(ptrSecBufferIO, iArCount * tlssize), bInitContext);

                    iArCount++;

                    arSecBufIO[iArCount] = new SecurityApi.SecBuffer();
                    arSecBufIO[iArCount].BufferLength = (uint)dataSize;
                    arSecBufIO[iArCount].BufferData = pDataBuffer;
                    arSecBufIO[iArCount].BufferType = SecurityApi.SecbufferData;
                    Marshal.StructureToPtr(arSecBufIO[iArCount], PtrMoveTo(ptrSecBufferIO, iArCount * tlssize), bInitContext);

                    iArCount++;

                    arSecBufIO[iArCount] = new SecurityApi.SecBuffer();
                    arSecBufIO[iArCount].BufferLength = ssizes.CapabilityLow;
                    arSecBufIO[iArCount].BufferData = PtrMoveTo(pDataBuffer, dataSize);
                    arSecBufIO[iArCount].BufferType = SecurityApi.SecbufferStreamTrailer;
                    Marshal.StructureToPtr(arSecBufIO[iArCount], PtrMoveTo(ptrSecBufferIO, iArCount * tlssize), bInitContext);

                    iArCount++;

                    arSecBufIO[iArCount] = new SecurityApi.SecBuffer();
                    arSecBufIO[iArCount].BufferLength = 0;
                    arSecBufIO[iArCount].BufferData = IntPtr.Zero;
                    arSecBufIO[iArCount].BufferType = SecurityApi.SecbufferEmpty;
                    Marshal.StructureToPtr(arSecBufIO[iArCount], PtrMoveTo(ptrSecBufferIO, iArCount * tlssize), bInitContext);

                    iArCount++;

                    SecBufferDescIO.BufferCount = 4;
                    SecBufferDescIO.Buffers = ptrSecBufferIO;
                    SecBufferDescIO.Version = SecurityApi.SecbufferVersion;

                    rl = SecurityApi.EncryptMessage(ref m_hContext, 0, ref SecBufferDescIO, 0);

                    if (rl < 0)
                    {
                        Marshal.FreeHGlobal(pBuffer);
                        Marshal.FreeHGlobal(ptrSecBufferIO);
                        throw new Win32Exception(rl);
                    }

                    // The reported lengths can differ from those passed in, so the count to send
                    // is their sum read back from the descriptor.
                    int total = 0;

                    iArCount = 0;
                    for (; iArCount < 3; iArCount++)
                    {
                        arSecBufIO[iArCount] = (SecurityApi.SecBuffer)Marshal.PtrToStructure(
                           PtrMoveTo(ptrSecBufferIO, iArCount * tlssize),
                           typeof(SecurityApi.SecBuffer));
                        total += (int)arSecBufIO[iArCount].BufferLength;
                    }

                    byBuffer = new byte[total];
                    Marshal.Copy(pBuffer, byBuffer, 0, total);

                    Marshal.FreeHGlobal(pBuffer);
                    Marshal.FreeHGlobal(ptrSecBufferIO);

                    // Sent with log false, so the encrypted bytes are neither logged nor passed to
                    // OnSendCommand a second time.
                    SendRaw(byBuffer, false);

                    if (OnSendingDataStream != null && m_bIsSendingDataStream != false)
                    {
                        m_iDataSent += dataSize;
                        bool cancel = false;
                        OnSendingDataStream(this, m_iDataSent, m_iTotalSize, ref cancel);
                        if (cancel == true)
                        {
                            throw new SmtpTerminatedException();
                        }
                    }

                    start += dataSize;
                    fillSize -= dataSize;
                }
            }
            catch (System.Exception ept)
            {
                ep = ept;
            }

            if (ep != null)
            {
                throw ep;
            }

            return byBuffer;


        }

        // SSL receiving data handle function
        private byte[] SSLProcessRecv(byte[] buf, int iRecv)
        {
            // Decrypts the bytes received so far. They are copied into a 131072-byte native block,
            // the same size as RecvByte's read limit, as one data buffer beside three empty
            // buffers for the library's output. An incomplete record frees the block and returns
            // an empty array, so RecvByte reads more and calls again with the longer input. On
            // success the decrypted data buffer is returned, and an extra buffer, holding bytes of
            // the next record, is kept in m_byExtra for the next RecvByte.
            int rl = 0;
            int tlssize = Marshal.SizeOf(typeof(SecurityApi.SecBuffer));

            System.Exception ep = null;

            byte[] byBuffer = new byte[0];

            bool bInitContext = true;

            try
            {
                int iBufSize = 131072;
                SecurityApi.SecBufferDescriptor SecBufferDescIO = new SecurityApi.SecBufferDescriptor();

                IntPtr ptrSecBufferIO = Marshal.AllocHGlobal(4 * tlssize);
                IntPtr pBuffer = Marshal.AllocHGlobal(iBufSize);
                Marshal.Copy(buf, 0, pBuffer, iRecv);

                SecurityApi.SecBuffer secBuffer = new SecurityApi.SecBuffer();
                secBuffer.BufferLength = (uint)iRecv;
                secBuffer.BufferData = pBuffer;
                secBuffer.BufferType = SecurityApi.SecbufferData;
                Marshal.StructureToPtr(secBuffer, ptrSecBufferIO, bInitContext);

                for (int iCount = 1; iCount <= 3; iCount++)
                {
                    secBuffer = new SecurityApi.SecBuffer();
                    secBuffer.BufferLength = 0;
                    secBuffer.BufferData = IntPtr.Zero;
                    secBuffer.BufferType = SecurityApi.SecbufferEmpty;
                    Marshal.StructureToPtr(secBuffer, PtrMoveTo(ptrSecBufferIO, iCount * tlssize), bInitContext);
                }

                SecBufferDescIO.BufferCount = 4;
                SecBufferDescIO.Buffers = ptrSecBufferIO;
                SecBufferDescIO.Version = SecurityApi.SecbufferVersion;

                uint freeRecv = 0;
                rl = SecurityApi.DecryptMessage(ref m_hContext, ref SecBufferDescIO, 0, ref freeRecv);

                if (rl == (int)SecurityApi.SecEIncompleteMessage)
                {
                    Marshal.FreeHGlobal(ptrSecBufferIO);
                    Marshal.FreeHGlobal(pBuffer);
                    return byBuffer;
                }

                if (rl < 0)
                {
                    Marshal.FreeHGlobal(ptrSecBufferIO);
                    Marshal.FreeHGlobal(pBuffer);
                    throw new Win32Exception(rl);
                }

                // The result is found by buffer type among the four buffers, not by position,
                // since the library sets the types on return.
                for (int iP = 0; iP < 4; iP++)
                {
                    secBuffer = (SecurityApi.SecBuffer)Marshal.PtrToStructure(
                       PtrMoveTo(ptrSecBufferIO, iP * tlssize),
                       typeof(SecurityApi.SecBuffer));
                    if (secBuffer.BufferType == SecurityApi.SecbufferData)
                    {
                        byBuffer = new byte[secBuffer.BufferLength];
                        Marshal.Copy(secBuffer.BufferData, byBuffer, 0, (int)secBuffer.BufferLength);
                    }
                    else if (secBuffer.BufferType == SecurityApi.SecbufferExtra)
                    {
                        m_byExtra = new byte[secBuffer.BufferLength];
                        Marshal.Copy(secBuffer.BufferData, m_byExtra, 0, (int)secBuffer.BufferLength);
                    }
                }

                Marshal.FreeHGlobal(ptrSecBufferIO);
                Marshal.FreeHGlobal(pBuffer);
            }
            catch (System.Exception ept)
            {
                ep = ept;
            }

            if (ep != null)
            {
                throw ep;
            }

            return byBuffer;
        }

        /// <summary>
        /// Adds a byte offset to a native pointer, using 32-bit arithmetic when IntPtr is 4 bytes
        /// and 64-bit arithmetic otherwise, so 64-bit addresses are not cut short.
        /// </summary>
        private static IntPtr PtrMoveTo(IntPtr ptr, int offset)
        {
            if (Marshal.SizeOf(typeof(IntPtr)) == Marshal.SizeOf(typeof(int)))
            {
                int address = ptr.ToInt32() + offset;
                return new IntPtr(address);
            }

            long address64 = ptr.ToInt64() + offset;
            return new IntPtr(address64);
        }

        /// <summary>
        /// Finishes the client handshake. Each pass reads more bytes when none are pending or the
        /// last result said the message was incomplete, hands the pending bytes to
        /// InitializeSecurityContextW with an empty second buffer for leftovers, sends any token
        /// produced and checks the result. Success sets m_bHaveContext and keeps bytes beyond the
        /// handshake in m_byExtra for RecvByte; continue keeps leftover bytes at the front of the
        /// buffer and processes them before reading again; errors become Win32Exception. Native
        /// buffers are freed before any held exception is rethrown.
        /// </summary>
        private void SSLVerify(object reserved)
        {
            bool bInitContext = true;

            // Accepting security context from server
            int iBufSize = 128 * 1024; //Increase buffer to 128KB
            byte[] byIncoming = new byte[iBufSize + 1];

            uint ContextAttributes = 0;
            uint attr = 0;

            int tlssize = Marshal.SizeOf(typeof(SecurityApi.SecBuffer));

            int fResult = 0;

            IntPtr ptrPackInfo = Marshal.AllocHGlobal(
                3 * Marshal.SizeOf(typeof(SecurityApi.AuthIdentity)));

            Exception ep = null;

            IntPtr ptrIncoming = IntPtr.Zero;
            IntPtr sInbuffers = IntPtr.Zero;
            IntPtr ptrSecBufferDescIn = IntPtr.Zero;
            IntPtr sOutbuffers = IntPtr.Zero;
            IntPtr ptrOutgoing = IntPtr.Zero;

            ContextAttributes = SecurityApi.IscReqSequenceDetect | SecurityApi.IscReqReplayDetect | SecurityApi.IscReqConfidentiality | SecurityApi.IscReqExtendedError | SecurityApi.IscReqAllocateMemory | SecurityApi.IscReqStream;

            try
            {
                int received = 0;
                // Starting as continue-needed with nothing received makes the first pass read the
                // server's first handshake bytes.
                fResult = (int)SecurityApi.SecIContinueNeeded;

                // receive context
                while (fResult == (int)SecurityApi.SecIContinueNeeded ||
                    (fResult == (int)SecurityApi.SecEIncompleteMessage || fResult == (int)SecurityApi.SecIIncompleteCredentials))
                {
                    // read something into the incoming buffer
                    if (received == 0 || fResult == (int)SecurityApi.SecEIncompleteMessage)
                    {
                        // New bytes are appended after those still pending, so an incomplete
                        // message grows until it can be processed.
                        int recvcount = _RecvBuffer(byIncoming, received, iBufSize - received);
                        received += recvcount;
                    }

                    if (ptrIncoming != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(ptrIncoming);
                        ptrIncoming = IntPtr.Zero;
                    }

                    // The native input is rebuilt on each pass from the pending bytes.
                    ptrIncoming = Marshal.AllocHGlobal(received);
                    Marshal.Copy(byIncoming, 0, ptrIncoming, received);

                    SecurityApi.SecBuffer SecBufferIn = new SecurityApi.SecBuffer();
                    SecBufferIn.BufferType = SecurityApi.SecbufferToken;
                    SecBufferIn.BufferData = ptrIncoming;
                    SecBufferIn.BufferLength = (uint)received;

                    if (sInbuffers != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(sInbuffers);
                        sInbuffers = IntPtr.Zero;
                    }

                    sInbuffers = Marshal.AllocHGlobal(2 * tlssize);
                    Marshal.StructureToPtr(SecBufferIn, sInbuffers, bInitContext);

                    SecBufferIn = new SecurityApi.SecBuffer();
                    SecBufferIn.BufferType = SecurityApi.SecbufferEmpty;
                    SecBufferIn.BufferData = IntPtr.Zero;
                    SecBufferIn.BufferLength = 0;
                    Marshal.StructureToPtr(SecBufferIn, PtrMoveTo(sInbuffers, tlssize), bInitContext);

                    SecurityApi.SecBufferDescriptor SecBufferDescIn = new SecurityApi.SecBufferDescriptor();
                    SecBufferDescIn.BufferCount = 2;
                    SecBufferDescIn.Buffers = sInbuffers;
                    SecBufferDescIn.Version = SecurityApi.SecbufferVersion;

                    if (ptrSecBufferDescIn != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(ptrSecBufferDescIn);
                        ptrSecBufferDescIn = IntPtr.Zero;
                    }

                    ptrSecBufferDescIn = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBufferDescriptor)));
                    Marshal.StructureToPtr(SecBufferDescIn, ptrSecBufferDescIn, bInitContext);

                    SecurityApi.SecBufferDescriptor SecBufferDescOut = new SecurityApi.SecBufferDescriptor();
                    SecurityApi.SecBuffer SecBufferOut = new SecurityApi.SecBuffer();
                    SecBufferOut.BufferLength = 0;
                    SecBufferOut.BufferData = IntPtr.Zero;
                    SecBufferOut.BufferType = SecurityApi.SecbufferToken;

                    if (ptrOutgoing != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(ptrOutgoing);
                        ptrOutgoing = IntPtr.Zero;
                    }

                    ptrOutgoing = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBuffer)));
                    Marshal.StructureToPtr(SecBufferOut, ptrOutgoing, bInitContext);

                    SecBufferDescOut.BufferCount = 1;
                    SecBufferDescOut.Version = SecurityApi.SecbufferVersion;
                    SecBufferDescOut.Buffers = ptrOutgoing;

                    if (sOutbuffers != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(sOutbuffers);
                        sOutbuffers = IntPtr.Zero;
                    }

                    sOutbuffers = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecBufferDescriptor)));
                    Marshal.StructureToPtr(SecBufferDescOut, sOutbuffers, bInitContext);

                    IntPtr pContext = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecurityApi.SecHandle)));
                    Marshal.StructureToPtr(m_hContext, pContext, bInitContext);

                    SecurityApi.SecHandle newContext = new SecurityApi.SecHandle();
                    fResult = SecurityApi.InitializeSecurityContextW(ref m_hCred, pContext, IntPtr.Zero, ContextAttributes,
                                                                  0, SecurityApi.SecurityNativeDrep, ptrSecBufferDescIn, 0, ref newContext,
                                                                  sOutbuffers, ref attr, ptrPackInfo);

                    m_hContext = (SecurityApi.SecHandle)Marshal.PtrToStructure(pContext, typeof(SecurityApi.SecHandle));
                    Marshal.FreeHGlobal(pContext);

                    // A token is sent on success, on continue, and on an error when the
                    // extended-error flag came back, since a token may be produced in that case
                    // too.
                    if (fResult == (int)SecurityApi.NoError ||
                        fResult == (int)SecurityApi.SecIContinueNeeded ||
                        fResult < 0 && (attr & SecurityApi.IscReqExtendedError) > 0)
                    {
                        SecBufferDescOut = (SecurityApi.SecBufferDescriptor)Marshal.PtrToStructure(sOutbuffers, typeof(SecurityApi.SecBufferDescriptor));
                        SecBufferOut = (SecurityApi.SecBuffer)Marshal.PtrToStructure(SecBufferDescOut.Buffers, typeof(SecurityApi.SecBuffer));

                        // we have some data to send right now.
                        if (SecBufferOut.BufferLength > 0 && SecBufferOut.BufferData != IntPtr.Zero)
                        {
                            byte[] response = new byte[SecBufferOut.BufferLength];
                            Marshal.Copy(SecBufferOut.BufferData, response, 0, (int)SecBufferOut.BufferLength);
                            SecurityApi.FreeContextBuffer(SecBufferOut.BufferData);
                            SendRaw(response, false);
                        }
                    }

                    // An incomplete message skips the checks below and loops back to read more.
                    if (fResult != (int)SecurityApi.SecEIncompleteMessage)
                    {
                        if (fResult == (int)SecurityApi.NoError)
                        {
                            m_bHaveContext = true;

                            SecBufferDescIn = (SecurityApi.SecBufferDescriptor)Marshal.PtrToStructure(ptrSecBufferDescIn, typeof(SecurityApi.SecBufferDescriptor));
                            sInbuffers = SecBufferDescIn.Buffers;
                            SecBufferIn = (SecurityApi.SecBuffer)Marshal.PtrToStructure(PtrMoveTo(sInbuffers, tlssize), typeof(SecurityApi.SecBuffer));

                            // On success the second input buffer reports, as an extra buffer, how
                            // many trailing bytes were not part of the handshake; they are the
                            // last BufferLength bytes received, e.g. 500 bytes received with 37
                            // extra puts bytes 463 to 499 in m_byExtra.
                            if (SecBufferIn.BufferType == SecurityApi.SecbufferExtra && SecBufferIn.BufferLength > 0)
                            {
                                m_byExtra = new byte[SecBufferIn.BufferLength];
                                System.Buffer.BlockCopy(byIncoming, (int)(received - SecBufferIn.BufferLength), m_byExtra, 0, (int)SecBufferIn.BufferLength);
                                break;
                            }

                            m_byExtra = new byte[0];
                            break; // finished process
                        }

                        if (fResult < 0)
                        {
                            throw new Win32Exception(fResult); // error 
                        }

                        // Incomplete credentials are treated as continue, so the next pass calls
                        // again with the same pending bytes without reading.
                        if (fResult == (int)SecurityApi.SecIIncompleteCredentials) // continue 
                        {
                            fResult = (int)SecurityApi.SecIContinueNeeded;
                        }
                        else // continue 
                        {
                            SecBufferDescIn = (SecurityApi.SecBufferDescriptor)Marshal.PtrToStructure(ptrSecBufferDescIn, typeof(SecurityApi.SecBufferDescriptor));
                            sInbuffers = SecBufferDescIn.Buffers;
                            SecBufferIn = (SecurityApi.SecBuffer)Marshal.PtrToStructure(PtrMoveTo(sInbuffers, tlssize), typeof(SecurityApi.SecBuffer));

                            // Unused trailing bytes move to the start of the buffer and become the
                            // whole pending input, so the next pass processes them without
                            // reading; with none left, received is 0 and the next pass reads.
                            if (SecBufferIn.BufferType == SecurityApi.SecbufferExtra && SecBufferIn.BufferLength > 0)
                            {
                                m_byExtra = new byte[SecBufferIn.BufferLength];
                                System.Buffer.BlockCopy(byIncoming, (int)(received - SecBufferIn.BufferLength), m_byExtra, 0, (int)SecBufferIn.BufferLength);

                                received = (int)SecBufferIn.BufferLength;
                                System.Buffer.BlockCopy(m_byExtra, 0, byIncoming, 0, received);
                                // the remaining data is kept at the start of the incoming buffer
                                m_byExtra = new byte[0];
                            }
                            else
                            {
                                received = 0;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ept)
            {

                ep = ept;
            }

            if (ptrIncoming != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrIncoming);
                ptrIncoming = IntPtr.Zero;
            }

            if (sInbuffers != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(sInbuffers);
                sInbuffers = IntPtr.Zero;
            }

            if (ptrSecBufferDescIn != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrSecBufferDescIn);
                ptrSecBufferDescIn = IntPtr.Zero;
            }

            if (sOutbuffers != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(sOutbuffers);
                sOutbuffers = IntPtr.Zero;
            }

            if (ptrOutgoing != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrOutgoing);
                ptrOutgoing = IntPtr.Zero;
            }

            if (ptrPackInfo != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrPackInfo);
                ptrPackInfo = IntPtr.Zero;
            }

            if (ep != null)
            {
                throw ep;
            }
        }

        /// <summary>
        /// Waits until the socket is readable, then does one Receive of up to size bytes at offset
        /// and returns how many arrived, which may be fewer than size. While waiting it raises
        /// OnIdle every 5 ms, which may cancel, and throws a SocketException once more than Timeout
        /// whole seconds have passed since the call began. A zero-byte read after the socket showed
        /// readable is raised as a SocketException.
        /// </summary>
        private int _RecvBuffer(byte[] byBuffer, int offset, int size)
        {
            DateTime start = System.DateTime.Now;
            int iRecvBytes = 0;

            do
            {
                DateTime timeout = System.DateTime.Now;
                long span = (timeout.Ticks - start.Ticks) / 10000000;
                if (span > m_iTimeOut)
                {
                    throw new System.Net.Sockets.SocketException(10060); //timeouted 
                }

                bool bPoll = m_socket.Poll(0, System.Net.Sockets.SelectMode.SelectRead);

                if (!bPoll)
                {
                    if (OnIdle != null)
                    {
                        bool bCancel = false;
                        OnIdle(this, ref bCancel);
                        if (bCancel == true)
                        {
                            throw new SmtpTerminatedException();
                        }
                    }

                    System.Threading.Thread.Sleep(5);
                    continue;
                }
                else
                {
                    break;
                }
            } while (true);

            //get data
            iRecvBytes = m_socket.Receive(byBuffer, offset, size, System.Net.Sockets.SocketFlags.None);
            if (iRecvBytes == 0)
            {
                throw new System.Net.Sockets.SocketException(10064);
            }
            else if (iRecvBytes < 0)
            {
                throw new System.Net.Sockets.SocketException(10060);
            }

            return iRecvBytes;
        }

        /// <summary>
        /// Receive the response with a specified terminator.
        /// </summary>
        /// <param name="terminator">The specified terminator.</param>
        /// <returns>Response answer.</returns>
        public string ReceiveUtill(string terminator)
        {
            // Collects received pieces until one ends with terminator and returns them joined;
            // only the latest piece is tested. Each piece comes from RecvByte, already decrypted
            // when securing and already logged.
            StringBuilder builder = new StringBuilder("");
            string response;

            do
            {
                byte[] buff = RecvByte();
                response = Encoding.ASCII.GetString(buff, 0, buff.Length);

                builder.Append(response);

                if (response.Length < terminator.Length)
                {
                    continue;
                }

                string subStr = response.Substring(response.Length - terminator.Length);
                if (string.Compare(subStr, terminator) == 0)
                {
                    break;
                }
            } while (true);

            return builder.ToString();
        }

        /// <summary>
        /// Read the response from the server. This function does not return until the respons is complete.
        /// </summary>
        /// <param name="responseCode">SMTP response code received.</param>
        /// <param name="responseText">SMTP response text received.</param>
        private void ReceiveResponse(ref string responseCode, ref string responseText)
        {
            // Reads lines until the last line of an SMTP reply arrives and returns its code and
            // the full text. A code followed by a dash marks a continuation line; the first line
            // whose first dash or space is a space ends the reply and gives the code before it,
            // e.g. 250-first then 250 second gives code 250 and both lines as text. A line with
            // neither dash nor space ends the reply too, as the code if it is three characters
            // long and as 500 otherwise, so the code is never empty on return and callers may test
            // its first character.
            string response = "";
            responseCode = "";
            responseText = "";

            do
            {
                // The whole reply so far is split again after each new piece, so a reply spread
                // over several reads is judged as one text.
                response += ReceiveUtill("\n");
                string[] lines = response.Split("\n".ToCharArray());
                foreach (string sls in lines)
                {
                    string line = sls.Trim("\r\n".ToCharArray());
                    if (line.Length == 0)
                    {
                        continue;
                    }

                    int pos = line.IndexOfAny("- ".ToCharArray());
                    if (pos == -1)
                    {
                        // a last line may be the reply code alone (RFC 5321)
                        responseCode = line.Length == 3 ? line : "500";
                        responseText = response;
                        return;
                    }
                    else
                    {
                        if (line[pos] == ' ')
                        {
                            responseCode = line.Substring(0, pos);
                            if (responseCode.Length == 0)
                            {
                                responseCode = "500";
                            }
                            responseText = response;

                            return;
                        }
                    }
                }

            } while (true);
        }

        /// <summary>
        /// Send the specified string to the server.
        /// </summary>
        /// <param name="data">data should be sent.</param>
        public void Send(string data)
        {
            // Text is encoded as ASCII, so characters outside it arrive as question marks;
            // Send(byte[]) passes bytes unchanged.
            byte[] bufData = System.Text.Encoding.ASCII.GetBytes(data);
            Send(bufData);
        }

        /// <summary>
        /// Send the specified bytes array to the server.
        /// </summary>
        /// <param name="data">data should be sent.</param>
        public void Send(byte[] data)
        {
            Send_(data);
        }

        private void Send_(byte[] data)
        {
            // Plain sends are logged in SendRaw; secure sends go through SSLEncrypt, which logs
            // the plaintext before encrypting.
            if (!m_bIsSecuring)
            {
                SendRaw(data, true);
            }
            else
            {
                SSLEncrypt(data);
            }
        }

        /// <summary>
        /// Writes bytes to the socket in pieces of at most BUFFER_LEN, moving on by what each
        /// Socket.Send reports. With log true each piece is logged when it is not body data and
        /// passed to OnSendCommand, and body pieces count toward OnSendingDataStream; with log
        /// false, as for proxy packets, handshake tokens and ciphertext, pieces are not logged or
        /// shown, and during a body OnIdle is raised instead when a progress handler is attached.
        /// Every eleventh piece also raises OnIdle, and any of these handlers can cancel with
        /// SmtpTerminatedException.
        /// </summary>
        private void SendRaw(byte[] data, bool log)
        {
            int iSendLen = 0;
            int iDataLen = data.Length;

            int Datalen = BUFFER_LEN;
            int cbData = 0;

            int count = 0;

            while (iDataLen > 0)
            {
                if (iDataLen > Datalen)
                {
                    cbData = Datalen;
                }
                else
                {
                    cbData = iDataLen;
                }

                // core client response 
                if (m_bIsSendingDataStream == false)
                {
                    if (log)
                    {
                        string str = System.Text.Encoding.Default.GetString(data, iSendLen, cbData);
                        m_smtpConversation.Append(str);
                        WriteLog(str);
                    }

                }

                if (OnSendCommand != null)
                {
                    if (log)
                    {
                        byte[] temp = new byte[cbData];
                        System.Buffer.BlockCopy(data, iSendLen, temp, 0, cbData);

                        bool cancel = false;
                        OnSendCommand(this, temp, m_bIsSendingDataStream, ref cancel);
                        if (cancel == true)
                        {
                            throw new SmtpTerminatedException();
                        }
                    }
                }

                //send data
                int iRet = 0;
                iRet = m_socket.Send(data, iSendLen, cbData, System.Net.Sockets.SocketFlags.None);

                if (OnSendingDataStream != null && log != false && m_bIsSendingDataStream)
                {
                    m_iDataSent += iRet;
                    bool cancel = false;
                    OnSendingDataStream(this, m_iDataSent, m_iTotalSize, ref cancel);
                    if (cancel == true)
                    {
                        throw new SmtpTerminatedException();
                    }
                }
                else if (OnSendingDataStream != null &&
                    m_bIsSendingDataStream &&
                    !log &&
                    OnIdle != null)
                {
                    bool cancel = false;
                    OnIdle(this, ref cancel);
                    if (cancel == true)
                    {
                        throw new SmtpTerminatedException();
                    }
                }

                count++;

                // E.g. a 100000-byte body goes out as 13 pieces of up to 8191 bytes, and OnIdle
                // fires after the eleventh.
                if (count > 10)
                {
                    if (OnIdle != null)
                    {
                        bool cancel = false;
                        OnIdle(this, ref cancel);
                        if (cancel == true)
                        {
                            throw new SmtpTerminatedException();
                        }
                    }

                    count = 0;
                }
                // Socket.Send may accept fewer bytes than offered; the loop sends the rest from
                // the new offset.
                iSendLen += iRet;
                iDataLen -= iRet;
            }
        }

        /// <summary>
        /// Returns the next chunk of received data: one plain read, or when securing, the data
        /// decrypted from the held bytes. Leftover bytes in m_byExtra are used first, without
        /// waiting on the socket. While decryption reports an incomplete record, more bytes are
        /// read after those held and decryption is retried on the whole. The chunk is logged and
        /// passed to OnReceiveResponse, which can cancel.
        /// </summary>
        private byte[] RecvByte()
        {
            int Datalen = 131072;
            byte[] byBuffer = new byte[Datalen + 1];

            int iReceivedDataLen = 0; // The length of data we receive
            int iRecvLen = 0; //total receive data
            byte[] byResult = new byte[0];

            bool noRecv = true;

            // m_byExtra stores the remaining data of the SSL packet
            if (m_bIsSecuring && m_byExtra.Length > 0)
            {
                // Leftovers are moved into the buffer and cleared, and noRecv false makes the
                // first pass decrypt them before any read; SSLProcessRecv may refill m_byExtra
                // with bytes of the record after.
                iReceivedDataLen = m_byExtra.Length;
                iRecvLen = m_byExtra.Length;
                System.Buffer.BlockCopy(m_byExtra, 0, byBuffer, 0, iRecvLen);
                m_byExtra = new byte[0];
                noRecv = false;
            }


            //Receive
            do
            {
                iReceivedDataLen = 0; //receive once from server
                if (noRecv)
                {
                    iReceivedDataLen = _RecvBuffer(byBuffer, iRecvLen, Datalen - iRecvLen);
                    iRecvLen += iReceivedDataLen;
                }
                else
                {
                    noRecv = true;
                }

                if (m_bIsSecuring)
                {
                    byResult = SSLProcessRecv(byBuffer, iRecvLen);
                }
                else
                {
                    // In plain mode iRecvLen starts at 0 and one read ends the loop, so the bytes
                    // of this read start at offset 0.
                    byResult = new byte[iReceivedDataLen];
                    System.Buffer.BlockCopy(byBuffer, 0, byResult, 0, iReceivedDataLen);
                }

                // An empty result means the record is not complete yet, so the loop reads more
                // bytes onto those held.
                if (byResult.Length <= 0)
                {
                    continue;
                }

                {
                    string str = System.Text.Encoding.Default.GetString(byResult, 0, byResult.Length);
                    m_smtpConversation.Append(str);
                    WriteLog(str);
                }

                if (OnReceiveResponse != null)
                {
                    bool cancel = false;
                    OnReceiveResponse(this, byResult, ref cancel);
                    if (cancel == true)
                    {
                        throw new SmtpTerminatedException();
                    }
                }

                break;
            } while (true);

            return byResult;
        }

        /// <summary>
        /// Close SMTP client connection 
        /// </summary>
        public void Close()
        {
            // Releases the secure context, then the credential handle, turns encryption off, and
            // shuts down and closes the socket, leaving m_socket null so a later Connect starts
            // clean. Flags and the null check guard each release, so Close can run any number of
            // times; exceptions are swallowed and no QUIT is sent.
            try
            {
                if (m_bHaveContext)
                {
                    SecurityApi.DeleteSecurityContext(ref m_hContext);
                    m_hContext.LowerHandle = IntPtr.Zero;
                    m_hContext.UpperHandle = IntPtr.Zero;
                    m_bHaveContext = false;
                }

                if (m_bHaveCredHandle)
                {
                    SecurityApi.FreeCredentialsHandle(ref m_hCred);
                    m_hCred.LowerHandle = IntPtr.Zero;
                    m_hCred.UpperHandle = IntPtr.Zero;
                    m_bHaveCredHandle = false;
                }

                m_bIsSecuring = false;

                if (m_socket != null)
                {
                    m_socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    m_socket.Close();
                    m_socket = null;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Shutdown the current session.
        /// </summary>
        public void Shutdown()
        {
            // Stops both directions of the socket without closing it or freeing security handles,
            // so a worker reading from it fails instead of waiting; EndSendMail and
            // EndTestRecipients use it on an unfinished job.
            try
            {
                if (m_socket != null)
                {
                    m_socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Begin testing recipients asynchronously.
        /// </summary>
        public SmtpClientAsyncResult BeginTestRecipients(
            SmtpServer server,
            SmtpMail mail,
            AsyncCallback callback,
            object state)
        {
            // Starts a recipient test on a background thread: the job gets null mail data, as
            // TestRecipients uses, and this client's log file, event handlers,
            // RcptToErrorContinue, timeout, tag, DNS server and bind endpoint are copied to the
            // client in ar.m_smtp. Handlers therefore run on that thread, and as a background
            // thread it does not keep the process alive.
            SmtpClientAsyncResult ar = new SmtpClientAsyncResult(
                null,
                mail.From,
                mail.Recipients,
                server,
                callback,
                state);

            ar.m_smtp.LogFileName = LogFileName;
            ar.m_smtp.OnAuthorized = OnAuthorized;
            ar.m_smtp.OnConnected = OnConnected;
            ar.m_smtp.OnIdle = OnIdle;
            ar.m_smtp.OnQuit = OnQuit;
            ar.m_smtp.OnRcptToError = OnRcptToError;
            ar.m_smtp.OnReceiveResponse = OnReceiveResponse;
            ar.m_smtp.OnSecuring = OnSecuring;
            ar.m_smtp.OnSendCommand = OnSendCommand;
            ar.m_smtp.OnSendingDataStream = OnSendingDataStream;
            ar.m_smtp.RcptToErrorContinue = RcptToErrorContinue;
            ar.m_smtp.Timeout = Timeout;
            ar.m_smtp.Tag = Tag;
            ar.m_smtp.DnsServerIP = DnsServerIP;
            ar.m_smtp.BindEndPoint = BindEndPoint;


            Thread thread = new Thread(new ThreadStart(ar.ThreadProc));
            thread.IsBackground = true;
            thread.Start();

            return ar;
        }

        /// <summary>
        /// Being sending raw mail data asynchronously.
        /// </summary>
        public SmtpClientAsyncResult BeginSendRawMail(
            SmtpServer server,
            byte[] mail,
            MailAddress from,
            AddressCollection recipients,
            AsyncCallback callback,
            object state)
        {
            // Same setup as BeginTestRecipients, but with raw mail bytes and an explicit sender
            // and recipient list.
            SmtpClientAsyncResult ar = new SmtpClientAsyncResult(
                mail,
                from,
                recipients,
                server,
                callback,
                state);

            ar.m_smtp.LogFileName = LogFileName;
            ar.m_smtp.OnAuthorized = OnAuthorized;
            ar.m_smtp.OnConnected = OnConnected;
            ar.m_smtp.OnIdle = OnIdle;
            ar.m_smtp.OnQuit = OnQuit;
            ar.m_smtp.OnRcptToError = OnRcptToError;
            ar.m_smtp.OnReceiveResponse = OnReceiveResponse;
            ar.m_smtp.OnSecuring = OnSecuring;
            ar.m_smtp.OnSendCommand = OnSendCommand;
            ar.m_smtp.OnSendingDataStream = OnSendingDataStream;
            ar.m_smtp.RcptToErrorContinue = RcptToErrorContinue;
            ar.m_smtp.Timeout = Timeout;
            ar.m_smtp.Tag = Tag;
            ar.m_smtp.DnsServerIP = DnsServerIP;
            ar.m_smtp.BindEndPoint = BindEndPoint;

            Thread thread = new Thread(new ThreadStart(ar.ThreadProc));
            thread.IsBackground = true;
            thread.Start();

            return ar;
        }

        /// <summary>
        /// Being sending mail asynchronously.
        /// </summary>
        public SmtpClientAsyncResult BeginSendMail(
            SmtpServer server,
            SmtpMail mail,
            AsyncCallback callback,
            object state)
        {
            // mail.EncodedContent is read here, on the calling thread, and only the bytes, From
            // and Recipients go to the job.
            SmtpClientAsyncResult ar = new SmtpClientAsyncResult(
               mail.EncodedContent,
               mail.From,
               mail.Recipients,
               server,
               callback,
               state);

            ar.m_smtp.LogFileName = LogFileName;
            ar.m_smtp.OnAuthorized = OnAuthorized;
            ar.m_smtp.OnConnected = OnConnected;
            ar.m_smtp.OnIdle = OnIdle;
            ar.m_smtp.OnQuit = OnQuit;
            ar.m_smtp.OnRcptToError = OnRcptToError;
            ar.m_smtp.OnReceiveResponse = OnReceiveResponse;
            ar.m_smtp.OnSecuring = OnSecuring;
            ar.m_smtp.OnSendCommand = OnSendCommand;
            ar.m_smtp.OnSendingDataStream = OnSendingDataStream;
            ar.m_smtp.RcptToErrorContinue = RcptToErrorContinue;
            ar.m_smtp.Timeout = Timeout;
            ar.m_smtp.Tag = Tag;
            ar.m_smtp.DnsServerIP = DnsServerIP;
            ar.m_smtp.BindEndPoint = BindEndPoint;

            Thread thread = new Thread(new ThreadStart(ar.ThreadProc));
            thread.IsBackground = true;
            thread.Start();

            return ar;
        }

        /// <summary>
        /// Finish sending mail asynchronously.
        /// </summary>
        public void EndSendMail(SmtpClientAsyncResult ar)
        {
            // Does not wait: calling before the job completes shuts down the job's socket and
            // throws InvalidOperationException, so the caller must wait on the async result first.
            // After completion, an error stored by the job is rethrown here.
            if (!ar.IsCompleted)
            {
                ar.m_smtp.Shutdown();
                throw new InvalidOperationException();
            }

            if (ar.m_error != null)
            {
                throw ar.m_error;
            }
        }

        /// <summary>
        /// Finish testing recipients asynchronously.
        /// </summary>
        public void EndTestRecipients(SmtpClientAsyncResult ar)
        {
            // Same completion rule as EndSendMail, for a recipient test.
            if (!ar.IsCompleted)
            {
                ar.m_smtp.Shutdown();
                throw new InvalidOperationException();
            }

            if (ar.m_error != null)
            {
                throw ar.m_error;
            }
        }

        /// <summary>
        /// Authorized event handler definition
        /// </summary>
        public delegate void OnAuthorizedEventHandler(object sender, ref bool cancel);

        /// <summary>
        /// Connected event handler definition
        /// </summary>
        public delegate void OnConnectedEventHandler(object sender, ref bool cancel);

        /// <summary>
        /// Send mail event handler definition
        /// </summary>
        public delegate void OnSendCommandEventHandler(object sender, byte[] data, bool dataStream, ref bool cancel);

        /// <summary>
        /// Receive response event handler definition
        /// </summary>
        public delegate void OnReceiveResponseEventHandler(object sender, byte[] data, ref bool cancel);

        /// <summary>
        /// Idle event handler definition
        /// </summary>
        public delegate void OnIdleEventHandler(object sender, ref bool cancel);

        /// <summary>
        /// Sending data stream event handler definition
        /// </summary>
        public delegate void OnSendingDataStreamEventHandler(object sender, int sent, int total, ref bool cancel);

        /// <summary>
        /// Securing event handler definition
        /// </summary>
        public delegate void OnSecuringEventHandler(object sender, ref bool cancel);

        /// <summary>
        /// Quit event handler definition
        /// </summary>
        public delegate void OnQuitEventHandler(object sender, ref bool cancel);

        /// <summary>
        /// RcptToError event handler definition
        /// </summary>
        public delegate void OnRcptToErrorEventHandler(object sender, string error, string rcpt, ref bool sendnext, ref bool cancel);

        /// <summary>
        /// The OnBatchSendMail event handler definition
        /// </summary>
        public delegate void OnBatchSendMailEventHandler(object sender, SmtpServer server, SmtpMail mail, Exception ep, ref bool cancel);
        #endregion
    }
}
