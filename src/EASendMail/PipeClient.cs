using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace EASendMail
{
	/// <summary>
	/// Named Pipe Client provides to communicate with named pipe
	/// server.
	/// </summary>
	internal class PipeClient
	{
		/// <summary>
		/// static variable to contact named pipe name
		/// </summary>
		protected static string PipeName;
		//handle to named pipe
		protected IntPtr PipeHandle;

		//Invalid handle value 
		protected static IntPtr InvalidHandle;

		// File Creation 
		protected static uint OpenDisposition;

		protected static uint ReadAccess;
		protected static uint WriteAccess;
		protected static uint BusyError;

		// Pipe read-write and wait mode
		protected static uint PipeModeFlagsA;
		protected static uint PipeModeFlagsB;

		protected static int HeaderSize;
		public static int ClientAddress;

		[DllImport("Kernel32.dll", 
                    CharSet=CharSet.Ansi, SetLastError=true)]
		protected static extern IntPtr CreateFileA(string fileName, 
			uint desiredAcces, 
			uint shareMode, 
			IntPtr security, 
			uint creationDisposition, 
			uint flags, 
			IntPtr templateFile);

		[DllImport("Kernel32.dll", 
             CharSet=CharSet.Ansi, SetLastError=true)]
		protected static extern bool ReadFile(IntPtr handle, 
			IntPtr buffer, uint bufferLength, ref uint read, IntPtr overlapped);

		[DllImport("Kernel32.dll", 
               CharSet=CharSet.Ansi, SetLastError=true)]
		protected static extern bool WriteFile(IntPtr handle, 
			IntPtr buffer, uint bufferLen, ref uint written, IntPtr overlapped);

		[DllImport("Kernel32.dll",
                  CharSet=CharSet.Ansi, SetLastError=true)]
		protected static extern bool CloseHandle(IntPtr handle);
		
		[DllImport("Kernel32.dll", 
                  CharSet=CharSet.Ansi, SetLastError=true)]
		protected static extern bool WaitNamedPipeA(string namedPipeName, uint timeout);

		[DllImport("Kernel32.dll", 
                  CharSet=CharSet.Ansi, SetLastError=true)]
		protected static extern bool SetNamedPipeHandleState(IntPtr handle, ref uint mode, 
			IntPtr a, IntPtr b);

		/// <summary>
		/// Connect named pipe
		/// </summary>
		public void Connect()
		{
			uint tMode;
			int nErrCode;
			do
			{
				PipeHandle = CreateFileA(PipeName, ReadAccess | WriteAccess,
					0, System.IntPtr.Zero,
					OpenDisposition, 0, System.IntPtr.Zero);

				//handle is valid
				if ( PipeHandle != InvalidHandle )
				{
					//MessageMode Set PIPE_READMODE_MESSAGE  
					// and PIPE_WAIT in dwMode 
					tMode = PipeModeFlagsA | PipeModeFlagsB;
					SetNamedPipeHandleState(PipeHandle, ref tMode, System.IntPtr.Zero, System.IntPtr.Zero);
					return;
				}

				// Throw if an error other than ERROR_PIPE_BUSY occurs. 
				nErrCode = CryptoNative.GetLastErrorCode();
				if( nErrCode != BusyError )
				{
					throw new Win32Exception(nErrCode);
				}
			} while( WaitNamedPipeA(PipeName, 10000) );
			// All pipe instances stayed busy for 10 seconds.
			nErrCode = CryptoNative.GetLastErrorCode();
			throw new Win32Exception(nErrCode);
		}

		/// <summary>
		/// receive response data from named pipe server
		/// </summary>
		/// <returns>response header and data</returns>
		public PipeResponse ReceiveResponse()
		{
			PipeResponse info = new PipeResponse();
			
			byte[] bHeader = new byte[HeaderSize];
			ReadBytes(bHeader, 0, HeaderSize);//read header

			IntPtr pHeader = System.Runtime.InteropServices.Marshal.AllocHGlobal(HeaderSize);
			System.Runtime.InteropServices.Marshal.Copy(bHeader, 0, pHeader, HeaderSize);
			int request = System.Runtime.InteropServices.Marshal.ReadInt32(pHeader);
			int status = System.Runtime.InteropServices.Marshal.ReadInt32(Increase(pHeader, 4));
			int length = System.Runtime.InteropServices.Marshal.ReadInt32(Increase(pHeader,8));

			info.Header.Version = System.Net.IPAddress.NetworkToHostOrder(request);
			info.Header.Status = (PipeStatus)System.Net.IPAddress.NetworkToHostOrder(status); 
			info.Header.Length = System.Net.IPAddress.NetworkToHostOrder(length);
			
			System.Runtime.InteropServices.Marshal.FreeHGlobal(pHeader);
			bHeader = new byte[info.Header.Length];
			ReadBytes(bHeader, 0, info.Header.Length);

			info.DataLength = info.Header.Length - 4;
			info.data = System.Text.Encoding.Default.GetString(bHeader, 4, info.DataLength);

			return info;
		}

		/// <summary>
		/// convert SmtpServer object to delivery header data
		/// for client side.
		/// </summary>
		protected static byte[] BuildDeliveryHeader(SmtpServer oServer)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("X-Delivery-Server:;");
			if( oServer.Server.Trim().Length > 0 )
			{
				builder.Append(String.Format("host=\"{0}\";\r\n\t", oServer.Server));
			}
			
			builder.Append(String.Format("port=\"{0}\";\r\n\t", oServer.Port));
			builder.Append(String.Format("user=\"{0}\";\r\n\t", oServer.User)); 
			builder.Append(String.Format("password=\"{0}\";\r\n\t", oServer.Password));
			builder.Append(String.Format("mailfrom=\"{0}\";\r\n\t", oServer.MailFrom));
			builder.Append(String.Format("helodomain=\"{0}\";\r\n\t", oServer.HeloDomain)); 

			builder.Append(String.Format("ehlo=\"{0}\";\r\n\t", (oServer.EHLO)?1:0));
			builder.Append(String.Format("connectType=\"{0}\";\r\n\t", (int)oServer.ConnectType));
			builder.Append(String.Format("authType=\"{0}\";\r\n\t", (int)oServer.AuthType));
			
			builder.Append(String.Format("socksProxyServer=\"{0}\";\r\n\t", oServer.SocksProxyServer)); 
			builder.Append(String.Format("socksProxyPort=\"{0}\";\r\n\t", oServer.SocksProxyPort)); 
			builder.Append(String.Format("socksProxyUser=\"{0}\";\r\n\t", oServer.SocksProxyUser)); 
			builder.Append(String.Format("socksProxyPassword=\"{0}\";\r\n\t", oServer.SocksProxyPassword)); 
			builder.Append(String.Format("proxyProtocol=\"{0}\";\r\n", (int)oServer.ProxyProtocol)); 

			byte[] data = System.Text.Encoding.Default.GetBytes(builder.ToString());
            return data;
		}

		//move pointer from st to st+s	
		private static IntPtr Increase(System.IntPtr pt, int s)
		{	
			int nPtrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr));
			int nIntSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(int));
			if( nPtrSize == nIntSize )
			{
				int nAddr= pt.ToInt32() + s;
				return new System.IntPtr(nAddr);
			}
			else
			{
				long nAddr= pt.ToInt64() + s;	
				return new System.IntPtr(nAddr);
			}
        }

		/// <summary>
		/// Send email with custom smtp server in the SmtpMail object
		/// </summary>
		/// <param name="oServer">custom smtp server</param>
		/// <param name="oMessage">mail message</param>
		public void WriteEnvelopeHeaders(SmtpServer oServer, SmtpMail oMessage)
		{			
			//remove X-DK-File header from header
			//and save for AddHeader below	
			string strFile = oMessage.Headers.GetValueOfKey("X-DK-File");
			if( strFile.Length > 0)
			{
				oMessage.Headers.ReplaceHeader("X-DK-File", "");
			}

			byte[] data = oMessage.EncodedContent;

			//restore X-DK-File header
			if( strFile.Length > 0)
			{
				oMessage.Headers.ReplaceHeader("X-DK-File", strFile);
			}

			//both are 32 bit, stored in network byte order
			int request = System.Net.IPAddress.HostToNetworkOrder(ClientAddress);
			int formatter = System.Net.IPAddress.HostToNetworkOrder(1);
			int length = data.Length;

			byte[] newData = null;
			if( strFile.Length > 0 )
			{
				//convert string to byte array with the proper charset
				System.Text.Encoding ec = System.Text.Encoding.GetEncoding(oMessage.Charset);
				newData = ec.GetBytes(String.Format("X-DK-File: {0}\r\n", strFile));
			}

			if( newData != null )
				length += newData.Length;
			
			//add x-Delivery header here
			byte[] headerData = null;
			if( oServer != null )
			{		
				headerData = BuildDeliveryHeader(oServer);
			}

			if( headerData != null )
				length += headerData.Length;

			//append x-sender from the sender address
			string header = "";
			byte[] newData2 = null;
			if( oMessage.Headers.GetValueOfKey("X-Sender").Trim().Length == 0 )
			{
				//don't use From if x-header provides sender
				header = "X-Sender:";
				header += oMessage.From.ToEncodedString(oMessage.HeaderEncoding, oMessage.Charset);
				header += "\r\n";
                
				System.Text.Encoding ec = System.Text.Encoding.GetEncoding(oMessage.Charset);
				newData2 = ec.GetBytes(header);
			}

			string header3 = String.Format("X-Charset:{0}\r\n", oMessage.Charset);
			byte [] newData3 = System.Text.Encoding.Default.GetBytes(header3);

			length += newData3.Length;

			if( newData2 != null )
				length += newData2.Length;

			//don't use X-Rcpt-To if header exists
			string header4 = "";
			byte[] newData4 = null;
			if( oMessage.Headers.GetValueOfKey("X-Rcpt-To").Trim().Length == 0)
			{
				header4="X-Rcpt-To:";
				header4 += oMessage.Recipients.ToEncodedString(oMessage.HeaderEncoding, oMessage.Charset);
				header4 += "\r\n";

				System.Text.Encoding ec = System.Text.Encoding.GetEncoding(oMessage.Charset);
				newData4 = ec.GetBytes(header4);  
			}

			if( newData4 != null )
				length += newData4.Length;

			int header2Length = System.Net.IPAddress.HostToNetworkOrder(4 /* header length*/ + length/* body length*/);
			int byteSize = System.Net.IPAddress.HostToNetworkOrder(length);

			int headerSize = 16; //four 32 bit integers
			IntPtr pHeader = System.Runtime.InteropServices.Marshal.AllocHGlobal(headerSize);
			System.Runtime.InteropServices.Marshal.WriteInt32(pHeader, request);

			System.Runtime.InteropServices.Marshal.WriteInt32(Increase(pHeader,4), formatter);
			System.Runtime.InteropServices.Marshal.WriteInt32(Increase(pHeader,8), header2Length);
			System.Runtime.InteropServices.Marshal.WriteInt32(Increase(pHeader,12), byteSize);
            
			byte[] newData5 = new byte[headerSize];
			System.Runtime.InteropServices.Marshal.Copy(pHeader, newData5, 0, headerSize);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(pHeader);

			WriteBytes(newData5, 0, newData5.Length);
			
			if( newData != null )
				WriteBytes(newData, 0, newData.Length);

			if( headerData != null )
				WriteBytes(headerData, 0, headerData.Length);

			WriteBytes(newData3, 0, newData3.Length);

			if( newData2 != null )
				WriteBytes(newData2, 0, newData2.Length);

			if( newData4 != null )
				WriteBytes(newData4, 0, newData4.Length);
			
			WriteBytes(data, 0, data.Length);
		}

		/// <summary>
		/// send a response with its header to the named pipe
		/// </summary>
		public void SendResponse(PipeResponse info)
		{	
			info.Header.Version = ClientAddress;
			int request = System.Net.IPAddress.HostToNetworkOrder(info.Header.Version);
			int format = System.Net.IPAddress.HostToNetworkOrder((int)info.Header.Status);
			int length = System.Net.IPAddress.HostToNetworkOrder(info.Header.Length);
			int datalength = System.Net.IPAddress.HostToNetworkOrder(info.DataLength);

			IntPtr pHeader = System.Runtime.InteropServices.Marshal.AllocHGlobal(16);
			System.Runtime.InteropServices.Marshal.WriteInt32(pHeader, request );
			System.Runtime.InteropServices.Marshal.WriteInt32(Increase(pHeader, 4), format);
			System.Runtime.InteropServices.Marshal.WriteInt32(Increase(pHeader, 8), length);
			System.Runtime.InteropServices.Marshal.WriteInt32(Increase(pHeader, 12), datalength); 
            
			byte[] newData = new byte[16];
			System.Runtime.InteropServices.Marshal.Copy(pHeader, newData, 0, 16);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(pHeader);

			byte[] responseData = System.Text.Encoding.Default.GetBytes(info.data);
			WriteBytes(newData, 0, newData.Length);
			WriteBytes(responseData, 0, responseData.Length);
		}
	   
		/// <summary>
		/// Write operation to named pipe
		/// </summary>
		/// <param name="data">byte array to write</param>
		/// <param name="off">offset of the array</param>
		/// <param name="cb">the data size to write</param>
		public void WriteBytes(byte[] data, int off, int cb)
		{
			int nCount = cb;
			int wSize = nCount;
			uint numWritten = 0;

			// Send the pipe the message.			
			int MAXSIZE = 8194;// = 8k + 2
			int nSendSize = 0;
			while( wSize > 0 )
			{
				if( wSize > MAXSIZE )
				{
					nSendSize = MAXSIZE;
				}
				else
				{
					nSendSize = wSize;
				}

				IntPtr pdes = System.Runtime.InteropServices.Marshal.AllocHGlobal(nSendSize);
				 
				System.Runtime.InteropServices.Marshal.Copy(data, off + (nCount-wSize), pdes, nSendSize);

				numWritten = 0; 
				WriteFile(PipeHandle,	
					pdes,
					(uint)nSendSize,
					ref numWritten,
					System.IntPtr.Zero);
			 
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pdes);
				
				// Check result
				if( numWritten == 0 ) 
					throw new Win32Exception(CryptoNative.GetLastErrorCode());

				wSize -= (int)numWritten;
			}
		}

		/// <summary>
		/// Read operation to named pipe
		/// </summary>
		/// <param name="buffer">byte array to store new data being read</param>
		/// <param name="offset">offset of the array</param>
		/// <param name="count">the data size to read  </param>
		public void ReadBytes(byte[] buffer, int offset, int count)
		{
			int nRetSize = 0;
			do
			{
				uint nRead = 0;
				uint dSize = (uint)(count-nRetSize);
				IntPtr pBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)dSize);
				ReadFile(PipeHandle, pBuf, dSize, ref nRead, System.IntPtr.Zero);

				if( nRead == 0 )
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuf);
					throw new Win32Exception(CryptoNative.GetLastErrorCode());
				}

				System.Runtime.InteropServices.Marshal.Copy(pBuf, buffer, offset + nRetSize, (int)nRead);		
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuf);
				
				nRetSize += (int)nRead;
			} while ( nRetSize < count );
		}

		/// <summary>
		/// Close the named pipe
		/// </summary>
		public void Close()
		{
			if( PipeHandle != IntPtr.Zero && PipeHandle != InvalidHandle )
			{
				CloseHandle(PipeHandle);
				PipeHandle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// status carried in the pipe header
		/// </summary>
		public enum PipeStatus : int
		{
			Ok = 0,
			Failed = 1,
			Pending = 2,
			Timeout = 3,
			Cancelled = 4,
			Denied = 5,
			Unknown = 6,
			Commit = 7
		}

		/// <summary>
		/// response read from or sent to the named pipe
		/// </summary>
		public struct PipeResponse
		{
			public PipeHeader Header;
			public int DataLength;
			public string data;
		}

		/// <summary>
		/// header preceding the pipe data
		/// </summary>
		public struct PipeHeader
		{
			public int Version;
			public PipeStatus Status;
			public int Length;
		}
	}
}
