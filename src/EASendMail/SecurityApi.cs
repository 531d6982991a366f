/*
 * Holds the constants, native struct layouts and Secur32.dll imports for SSPI, and does no work of
 * its own. Under the API's usual order, a caller gets credentials with AcquireCredentialsHandleW
 * and runs the handshake with repeated InitializeSecurityContextW calls. It then asks
 * QueryContextAttributes for stream sizes, moves data through EncryptMessage and DecryptMessage
 * using SecBufferDescriptor blocks, and releases the context and then the credentials.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace EASendMail
{
	/// <summary>
	/// SspiLibrary provides an easy way to use Security Support Provider
	/// Interface (SSPI)
	/// </summary>
#pragma warning disable SYSLIB1054
	internal class SecurityApi
	{
		/// <summary>
		/// The imports take names as IntPtr, so this string must be marshalled to unmanaged UTF-16
		/// memory before it is passed as the package, and that memory freed afterwards.
		/// </summary>
		public static readonly string ProviderName = "Microsoft Unified Security Protocol Provider";

		public static readonly uint CalgRsaKeyx = 0x0000A400;

		public static readonly uint SecBufferTokenType = 0x00000001;
		public static readonly uint SecpkgCredOutbound = 0x00000002;
		public static readonly uint SecBufferPadding = 0x00000003;
		public static readonly uint SecBufferStreamType = 0x00000004;

		//context flags
		public static readonly uint ErrorSeverityMask = 0xf0000000;
		/// <summary>
		/// These flags are combined with OR. 484, 486 and 518 all share the value 0x10, so their
		/// meaning depends on the field or argument that receives them.
		/// </summary>
		public static readonly uint SchCredNoDefaultCreds = 0x00000010;
		public static readonly uint SchCredManualCredValidation = 0x00000008;
		public static readonly uint ContextFlagConfidentiality = 0x00000010;//ISC_REQ_CONFIDENTIALITY
		/// <summary>
		/// Protocol bits OR together. For example, SSL3 plus TLS1 gives 0x20 | 0x80 = 0xA0.
		/// </summary>
		public static readonly uint SpProtSsl3Client = 0x00000020;

		public static readonly uint SchannelCredVersion = 0x00000004;
		public static readonly uint CredUseOutbound = 0x00000040;
		public static readonly uint SpProtTls1Client = 0x00000080;

		public static readonly uint LogonFlagsA = 0x00000004;
		public static readonly uint SpProtSsl2Client = 0x00000008;

		/// <summary>
		/// The imports return int, so comparing against these uint codes needs an unchecked cast;
		/// 0x80090318 as int is negative. ErrorSeverityMask splits errors from informational codes:
		/// 0x80090318 &amp; 0xf0000000 = 0x80000000, while 0x00090312 &amp; 0xf0000000 = 0.
		/// </summary>
		public static readonly uint NoError = 0x00000000;

		//SEC_I_CONTINUE_NEEDED
		public static readonly uint SecIContinueNeeded = 0x00090312;

		//SEC_I_COMPLETE_AND_CONTINUE
		public static readonly uint SecICompleteAndContinue = 0x00090314;

		//SEC_I_COMPLETE_NEEDED
		public static readonly uint SecICompleteNeeded = 0x00090313;

		//SEC_E_INCOMPLETE_MESSAGE
		public static readonly uint SecEIncompleteMessage = 0x80090318;

		//SEC_I_INCOMPLETE_CREDENTIALS
		public static readonly uint SecIIncompleteCredentials = 0x00090320;

		/// <summary>
		/// The attribute id for QueryContextAttributes. Its buffer argument is a caller-allocated
		/// IntPtr, from which the header, trailer and maximum message sizes are read back.
		/// </summary>
		public static readonly uint SecpkgAttrStreamSizes = 4;
		public static readonly uint SecPkgCredInbound = 2;

		/// <summary>
		/// These ISC_REQ flags are ORed into contextRequest. All six together give
		/// 8|4|16|0x100|0x4000|0x8000 = 0xC11C.
		/// </summary>
		public static readonly uint IscReqSequenceDetect = 8;
		public static readonly uint IscReqReplayDetect = 4;
		public static readonly uint IscReqConfidentiality = 16;

		/// <summary>
		/// With this flag the package allocates the output token buffers, and each must later be
		/// released with FreeContextBuffer.
		/// </summary>
		public static readonly uint IscReqAllocateMemory = 0x00000100;
		public static readonly uint IscReqExtendedError = 0x00004000;
		public static readonly uint IscReqStream = 0x00008000;

		public static readonly uint SecurityNativeDrep = 16;

		public static readonly uint SecbufferVersion = 0;

		/// <summary>
		/// These are values for SecBuffer.BufferType. After DecryptMessage, a buffer marked
		/// SecbufferExtra holds bytes already received that belong to the next record.
		/// </summary>
		public static readonly uint SecbufferEmpty = 0;
		public static readonly uint SecbufferData = 1;
		public static readonly uint SecbufferToken = 2;
		public static readonly uint SecbufferExtra = 5;

		/// <summary>
		/// A stream message for EncryptMessage is laid out as header, data, trailer, each sized
		/// from the stream sizes query.
		/// </summary>
		public static readonly uint SecbufferStreamTrailer = 6;
		public static readonly uint SecbufferStreamHeader = 7;
		public static readonly uint SecPkgSizeBlock = 89;

		/// <summary>
		/// Set in AuthIdentity.Flags to mark the user, domain and password pointers as UTF-16, with
		/// lengths counted in characters.
		/// </summary>
		public static readonly int SecWinntAuthIdentityUnicode = 2;

		public struct SecBufferHandle
		{
			public uint BufferSize;
			public IntPtr BufferPointer;
		}

		//SecBufferDesc
		public struct SecBufferDescriptor
		{
			/// <summary>
			/// Buffers points to BufferCount SecBuffer entries laid out back to back in unmanaged
			/// memory; Version takes SecbufferVersion.
			/// </summary>
			public uint Version;
			public uint BufferCount;
			public IntPtr Buffers;
		}

		public struct AuthIdentity //SEC_WINNT_AUTH_IDENTITY
		{
			public IntPtr User;
			public uint UserLength;
			public IntPtr Domain;
			public uint DomainLength;
			public IntPtr Password;
			public uint PasswordLength;
			public uint Flags;
		}

		public struct SecPkgInfoEx
		{
			public uint Capabilities;
			public uint Version;
			public IntPtr RpcId;
			public IntPtr MaxToken;
			public uint Reserved1;
			public IntPtr Name2;
			public uint Reserved2;
			public IntPtr Comment;
			public uint Reserved3;
			public uint Reserved4;
			public uint Reserved5;
			public uint Reserved6;
			public uint Reserved7;
			public uint Reserved8;
		}

		public struct SecPkgCapabilities
		{
			public uint CapabilityFlags;
			public uint CapabilityLow;
			public uint CapabilityHigh;
			public uint CapabilityExtra;
			public uint CapabilityLast;
		}

		//indicate complete status and how to send back to server
		public struct SecHandlePair
		{
			public bool IsValid;
			public bool IsComplete;
			public bool IsAuthenticated;
			public SecurityApi.SecHandle FirstHandle;
			public SecurityApi.SecHandle SecondHandle;
		}

		/// <summary>
		/// With default sequential layout this struct is 12 bytes in a 32-bit process (4+4+4) and
		/// 16 in a 64-bit one (4+4+8), so arrays of it must be sized with Marshal.SizeOf, not a
		/// fixed number.
		/// </summary>
		public struct SecBuffer
		{
			public uint BufferLength;
			public uint BufferType;
			public IntPtr BufferData;
		}

		public struct SecSecretBlock
		{
			uint m_flags;
			Int32 m_size;
			IntPtr m_data;
		}

		//refer to SecHandle			
		public struct SecHandle
		{
			public IntPtr LowerHandle;
			public IntPtr UpperHandle;
		}

		public struct ContextHandleInfo
		{
			public IntPtr ContextHandle;
			public uint ContextFlags;
		}

		public struct SecPkgStreamSizes
		{
			public uint HeaderSize;
			public uint TrailerSize;
			public uint MaxMessageSize;
			public IntPtr BufferCount;
			public uint BlockSize;
			public IntPtr Buffer1;
			public IntPtr Buffer2;
			public IntPtr Buffer3;
			public IntPtr Buffer4;
			public IntPtr Buffer5;
		}

		//SecPkgInfo
		public struct SecPkgInfo
		{
			public uint Capabilities;
			public ushort Version;
			public ushort RpcId;
			public uint MaxToken;
			public IntPtr Name;
			public IntPtr Comment;
		}
		
		/// <summary>
		/// packageInfo receives a package-allocated SecPkgInfo, which must be freed with
		/// FreeContextBuffer.
		/// </summary>
		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int QuerySecurityPackageInfoW(IntPtr packageName, 
			ref IntPtr packageInfo);

		[DllImport("Secur32.dll",
			 CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int QuerySecurityPackageInfoA(IntPtr packageName, 
			ref IntPtr packageInfo);

		//api to free rquestor buffer,for example SecBufferDesc
		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Auto, SetLastError=true)]
		public static extern int FreeContextBuffer(IntPtr buffer);

		//SECPKG_CRED_OUTBOUND by Client
		//SECPKG_CRED_INBOUND server
		//SECPKG_CRED_BOTH all inbound and outbound
		//return CredHandle
		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int AcquireCredentialsHandleW(IntPtr principal, 
			IntPtr package, 
			uint credentialUse, 
			IntPtr logonId, 
            IntPtr authData, IntPtr getKeyFunction,IntPtr getKeyArgument,
			ref SecurityApi.SecHandle credential, 
			IntPtr expiry);


		/// <summary>
		/// context is IntPtr.Zero on the first call and points to the SecHandle from the previous
		/// call afterwards. SecIContinueNeeded means the output token must go to the server and the
		/// server's reply be fed back in. SecICompleteNeeded or SecICompleteAndContinue means
		/// CompleteAuthToken must run first.
		/// </summary>
		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int InitializeSecurityContextW(
			ref SecurityApi.SecHandle credential, 
			IntPtr context, IntPtr targetName, 
			uint contextRequest, uint reserved1, uint targetDataRep, IntPtr input, uint reserved2, 
			ref SecurityApi.SecHandle newContext, IntPtr output, ref uint contextAttributes, 
			IntPtr expiry);

		//use after InitializeSecurityContext to complete the token
		[DllImport("Secur32.dll",
			 CharSet=CharSet.Unicode, 
			 SetLastError=true)]
		public static extern int CompleteAuthToken(
			ref SecurityApi.SecHandle context, 
			IntPtr token);


		//Encrypts a message 
		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Unicode, 
			 SetLastError=true)]
		public static extern int EncryptMessage(ref SecurityApi.SecHandle context, 
			uint qop, ref SecurityApi.SecBufferDescriptor message, 
			uint sequenceNumber);

		/// <summary>
		/// Delete the context before freeing the credentials it was built from with
		/// FreeCredentialsHandle.
		/// </summary>
		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Unicode, 
			 SetLastError=true)]
		public static extern int DeleteSecurityContext(ref SecurityApi.SecHandle context);

		[DllImport("Secur32.dll",
			 CharSet=CharSet.Unicode, 
			 SetLastError=true)]
		public static extern int FreeCredentialsHandle(ref SecurityApi.SecHandle credential);

		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int QueryContextAttributes(ref SecurityApi.SecHandle context, uint attribute, IntPtr buffer);

		//Decrypts a message 
		[DllImport("Secur32.dll", 
			 CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern int DecryptMessage(ref SecurityApi.SecHandle context, 
							ref SecurityApi.SecBufferDescriptor message, uint sequenceNumber, ref uint qop);
	}
#pragma warning restore SYSLIB1054
}
