/*
 * Wraps native Windows certificate and cryptography functions from crypt32.dll and advapi32.dll so
 * that managed code can produce PKCS#7 signed and enveloped messages. The structs mirror native
 * layouts field by field, and SignData and EncryptMessage fill them before passing them by
 * reference. Both methods copy managed bytes into unmanaged heap memory and call the native
 * function once with a null output buffer to learn the result size. They then allocate that size,
 * call again, copy the output into a managed array and free their native buffers. Native failures
 * become Win32Exception with the code read through GetLastErrorCode.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;

namespace EASendMail
{
	/// <summary>
	/// Wrap crypt32.dll and advapi32.dll
	/// </summary>
	internal class CryptoNative
	{
		#region Structure

		/// <summary>
		/// Blob handed by reference to PFXImportCertStore: DataSize is the byte count at
		/// DataPointer. The field order must stay as it is, because the struct is marshalled by its
		/// sequential layout.
		/// </summary>
		public struct PfxBlob
		{ 
			public uint DataSize;

			public System.IntPtr DataPointer;
		}

		public struct CertChainPara
		{
			public System.IntPtr StructSize;
			public System.IntPtr ChainContext;
			public uint Flags;
			public uint Reserved1;
			public uint Reserved2;
			public System.IntPtr ExtraHandle;
			public uint ExtraFlags;
		}

		/// <summary>
		/// Size-and-pointer pair used inside AlgorithmIdentifier and CertificateInfo, and in
		/// SignData to wrap the encoded signing time. A zero DataSize with a null pointer means no
		/// data.
		/// </summary>
		public struct DataBlob
		{
			public int DataSize;

			public System.IntPtr DataPointer;
		}

		public struct SubjectPublicKeyInfo
		{
			public CryptoNative.AlgorithmIdentifier Algorithm;

			public CryptoNative.BitBlob PublicKey;
		}

		public struct CertChainPolicyInfo
		{
			public uint Version;

			public System.IntPtr StoreHandle;

			public uint ElementCount;

			public System.IntPtr ChainHandle;

			public System.IntPtr Reserved;
		}

		/// <summary>
		/// Mirrors the native signing parameters. Adding or reordering fields changes both the
		/// layout the native side reads and the StructSize that SignData computes with
		/// Marshal.SizeOf.
		/// </summary>
		public struct SignMessagePara
		{        
			public uint StructSize;

			public uint Flags;

			public System.IntPtr SignerCertificate;

			public CryptoNative.AlgorithmIdentifier HashAlgorithm;

			public System.IntPtr HashParameters;

			/// <summary>
			/// Number of pointers in CertificateArray; SignData sets it to one for the signer plus
			/// one per extra certificate.
			/// </summary>
			public uint CertificateCount;

			public System.IntPtr CertificateArray;

			public uint CrlCount;

			public System.IntPtr CrlArray;

			/// <summary>
			/// Paired with AuthAttributes, which points to a contiguous array of this many
			/// CryptAttribute values; SignData uses either zero or one.
			/// </summary>
			public uint AuthAttributeCount;

			public System.IntPtr AuthAttributes;

			public uint UnauthAttributeCount;

			public System.IntPtr UnauthAttributes;

			public uint SignerFlags;

			public uint Reserved;

			public CryptoNative.AlgorithmIdentifier SignerAlgorithm;

			public System.IntPtr SignerParameters;
		}

		public struct FileTimeValue
		{
			public uint LowDateTime;

			public uint HighDateTime;
		}

		public struct BitBlob
		{
			public int UnusedBits;

			public System.IntPtr Data;

			public uint DataLength;
		}

		/// <summary>
		/// Native encryption parameters. EncryptMessage fills the provider handle and algorithm,
		/// and leaves RecipientCount and Recipients zero because the recipients go to
		/// CryptEncryptMessage as separate arguments.
		/// </summary>
		public struct EncryptMessagePara
		{        
			public uint StructSize;

			public uint Flags;

			public System.IntPtr CryptProvider;

			public CryptoNative.AlgorithmIdentifier Algorithm;

			public System.IntPtr Recipients;

			public uint RecipientCount;

			public uint Reserved;
		}

		public struct CertificateInfo
		{
			public uint Version;

			public CryptoNative.DataBlob Issuer;

			public CryptoNative.AlgorithmIdentifier SignatureAlgorithm;

			public CryptoNative.DataBlob SerialNumber;

			public CryptoNative.FileTimeValue NotBefore;

			public CryptoNative.FileTimeValue NotAfter;

			public CryptoNative.DataBlob Subject;

			public CryptoNative.SubjectPublicKeyInfo SubjectPublicKey;

			public CryptoNative.BitBlob IssuerUniqueId;

			public CryptoNative.BitBlob SubjectUniqueId;

			public uint ExtensionCount;

			public System.IntPtr Extensions;
		}

		/// <summary>
		/// One attribute: Oid points to an ANSI OID string, and Values points to ValueCount
		/// consecutive DataBlob entries; SignData builds one for the signing time.
		/// </summary>
		public struct CryptAttribute
		{
			public System.IntPtr Oid;

			public uint ValueCount;

			public System.IntPtr Values;
		}

		/// <summary>
		/// Oid is a managed string that the marshaller passes as a pointer to a null-terminated
		/// ANSI string, since the struct sets no CharSet.
		/// </summary>
		public struct AlgorithmIdentifier
		{
			public string Oid;

			public CryptoNative.DataBlob Parameters;
		}

		#endregion

		#region Windows APIs
        
		//Import the function for getting certificates from an outside store
		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern System.IntPtr PFXImportCertStore(ref CryptoNative.PfxBlob p0, System.IntPtr password, uint p2);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CertCloseStore(System.IntPtr p0, uint p1);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern System.IntPtr CertCreateCertificateContext(uint p0, System.IntPtr p1, uint p2);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern System.IntPtr CertFindCertificateInStore(System.IntPtr p0, uint p1, uint p2, uint p3, System.IntPtr p4, System.IntPtr p5);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern System.IntPtr CertFindChainInStore(System.IntPtr p0, uint p1, uint p2, uint p3, System.IntPtr p4, System.IntPtr p5);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CertFreeCertificateContext(System.IntPtr p0);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern System.IntPtr CertDuplicateCertificateContext(System.IntPtr p0);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern System.IntPtr CertOpenStore(System.IntPtr p0, uint p1, System.IntPtr p2, uint p3, System.IntPtr p4);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CertGetCertificateContextProperty(System.IntPtr p0, uint p1, System.IntPtr p2, ref uint p3);

		[DllImport("crypt32.dll", CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern System.IntPtr CertOpenSystemStoreW(System.IntPtr p0, System.IntPtr p1);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern System.IntPtr CertGetIssuerCertificateFromStore(System.IntPtr p0, System.IntPtr p1, System.IntPtr p2, ref uint p3);

		/// <summary>
		/// The two arrays are marshalled as native arrays of chunk pointers and chunk lengths, and
		/// their length must equal the chunk count in the third argument.
		/// </summary>
		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptSignMessage(ref SignMessagePara p0, bool p1, uint p2, System.IntPtr[] p3, uint[] p4, System.IntPtr p5, ref uint p6);
		
		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptEncryptMessage(ref EncryptMessagePara p0, uint p1, System.IntPtr[] p2, System.IntPtr p3, uint p4, System.IntPtr p5, ref uint p6);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptAcquireCertificatePrivateKey(System.IntPtr p0, uint p1, System.IntPtr p2, ref System.IntPtr p3, ref uint p4, System.IntPtr p5);

		[DllImport("crypt32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptEncodeObject(uint p0, System.IntPtr p1, System.IntPtr p2, System.IntPtr p3, ref uint p4);
        
        //Import advapi32.dll functions
		[DllImport("advapi32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
		public static extern bool CryptAcquireContextA(ref System.IntPtr p0, string p1, string p2, uint p3, uint p4);

		[DllImport("advapi32.dll", CharSet=CharSet.Unicode, SetLastError=true)]
		public static extern bool CryptAcquireContextW(ref System.IntPtr p0, System.IntPtr p1, System.IntPtr p2, uint p3, uint p4);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptReleaseContext(System.IntPtr p0, uint p1);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptCreateHash(System.IntPtr p0, uint p1, System.IntPtr p2, uint p3, ref System.IntPtr p4);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptHashData(System.IntPtr p0, System.IntPtr p1, uint p2, uint p3);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptSignHash(System.IntPtr p0, uint p1, System.IntPtr p2, uint p3, System.IntPtr p4, ref uint p5);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern bool CryptDestroyHash(System.IntPtr p0);
		
		#endregion

		#region Windows API Consts

		/// <summary>
		/// Passed as the provider type each time EncryptMessage acquires its context.
		/// </summary>
		public static readonly uint ProviderFlag = 1;
		public static readonly uint ProviderFlagAlt = 2;

		/// <summary>
		/// Added in EncryptMessage's third and fourth acquisition attempts, after both attempts
		/// without it fail.
		/// </summary>
		public static readonly uint CRYPT_MACHINE_KEYSET = 0x00000020;
		public static readonly uint CRYPT_USER_KEYSET = 0x00001000;

		public static readonly uint CertStoreFlag = 1;
		public static readonly uint CertStoreFlagAlt = 2;

        /// <summary>
        /// SignData and EncryptMessage OR this with Pkcs7AsnEncoding, so the native calls accept
        /// both certificate and message encodings.
        /// </summary>
        public static readonly uint X509AsnEncoding = 0x00000001;
		public static readonly uint Pkcs7AsnEncoding = 0x00010000;

		/// <summary>
		/// Hash algorithm OID that SignData always writes into the signing parameters.
		/// </summary>
		public static string Md5AlgorithmOid = "1.2.840.113549.2.5";

		#endregion

		/// <summary>
		/// Signs a message with the designated signer's private key, and returns a pkcs7 message.
		/// </summary>
		/// <param name="certContext">Certificate context of the signer.</param>
		/// <param name="pMessages">Further certificates embedded in the message, such as the CA chain.</param>
		/// <param name="arMsg">A byte array containing the message to be signed.</param>
		/// <param name="digestType">Digest type; the message is always hashed with MD5.</param>
		/// <param name="bSigningTime">Whether a signing time attribute is added.</param>
		/// <returns>A byte array containing the signed message.</returns>
		public static byte[] SignData(System.IntPtr certContext, EASendMail.Certificate[] pMessages,
			byte[] arMsg, string digestType, bool bSigningTime)
		{
			// Rejects a zero context before any native memory is allocated, so nothing needs
			// freeing on this path.
			if( certContext == System.IntPtr.Zero ) 
				throw new System.NullReferenceException("Invalid certificate context!");

			CryptoNative.SignMessagePara msgSignPara = new CryptoNative.SignMessagePara();
			// StructSize tells the native function how large the passed structure is.
			// Marshal.SizeOf gives the unmanaged size, including the inline AlgorithmIdentifier
			// fields.
			msgSignPara.StructSize = (uint)Marshal.SizeOf(typeof(CryptoNative.SignMessagePara));
			msgSignPara.Flags = CryptoNative.Pkcs7AsnEncoding | CryptoNative.X509AsnEncoding;
			msgSignPara.SignerCertificate = certContext;

			// hash algorithm identifier
			msgSignPara.HashAlgorithm.Oid = CryptoNative.Md5AlgorithmOid;
			// An empty parameter blob, a zero size with a null pointer, means no hash algorithm
			// parameters are sent.
			msgSignPara.HashAlgorithm.Parameters.DataSize = 0;
			msgSignPara.HashAlgorithm.Parameters.DataPointer = System.IntPtr.Zero;

			// embed cert and CA
			msgSignPara.CertificateCount = (uint)(1 + pMessages.Length);
			// Builds a native array of certificate context pointers, signer first and then each
			// extra certificate. For two extra certificates in a 64-bit process this is (1 + 2) *
			// 8 = 24 bytes, with the signer at offset 0 and the others at 8 and 16. pMessages must
			// not be null, since its Length is read here and on the line above.
			IntPtr pInputCerts = Marshal.AllocHGlobal((1 + pMessages.Length) * Marshal.SizeOf(typeof(IntPtr)));
			Marshal.WriteIntPtr(pInputCerts, certContext);
			for( int i=0; i<pMessages.Length; i++)
			{
				// write pointer of cert context into input cert
				Marshal.WriteIntPtr(pInputCerts, IntPtr.Size * (1 + i), pMessages[i].Handle);
			}
			// The array stays allocated until both CryptSignMessage calls are done. It is freed on
			// the size-query failure path and after the final call.
			msgSignPara.CertificateArray = pInputCerts;

			// no authenticated attributes unless the signing time is added
			msgSignPara.AuthAttributeCount = 0;
			msgSignPara.AuthAttributes = System.IntPtr.Zero;

			// do not use unauthenticated attributes
			msgSignPara.UnauthAttributeCount = 0;
			msgSignPara.UnauthAttributes = System.IntPtr.Zero;

			//create datetime attribute
			IntPtr valueAttr = IntPtr.Zero;
			IntPtr pAttr = IntPtr.Zero;
			IntPtr pCryptAttr = IntPtr.Zero;
            // Signing-time attribute OID, kept in unmanaged ANSI memory because CryptEncodeObject
            // and CryptAttribute.Oid both take it as a raw pointer. It is allocated even when
            // bSigningTime is false and freed once signing ends.
            string objid = "1.2.840.113549.1.9.5";
            IntPtr pszObjId = Marshal.StringToHGlobalAnsi(objid);
			if( bSigningTime )
			{
                DateTime dt = DateTime.Now;
				// ToFileTime converts the local time to a UTC file time, a count of 100-nanosecond
				// intervals since 1601, which is written as eight bytes for the encoder.
				long lTime = dt.ToFileTime();
				IntPtr pTime = Marshal.AllocHGlobal(8);
				Marshal.WriteInt64(pTime, lTime);

				// The first CryptEncodeObject call passes a null output pointer, so only the
				// needed size is written into cbEncoded.
				uint cbEncoded = 0;
				bool bRet = CryptEncodeObject(CryptoNative.X509AsnEncoding | Pkcs7AsnEncoding, pszObjId, pTime, System.IntPtr.Zero, ref cbEncoded);
				if( !bRet )
				{
					int ret1 = CryptoNative.GetLastErrorCode();
					Marshal.FreeHGlobal(pTime);
					throw new System.ComponentModel.Win32Exception(ret1);
				}
				// The buffer is one byte larger than the reported size; the second call encodes
				// into it and sets cbEncoded to the bytes written.
				pCryptAttr = Marshal.AllocHGlobal((int)cbEncoded + 1);

				bRet = CryptEncodeObject(CryptoNative.X509AsnEncoding | Pkcs7AsnEncoding, pszObjId, pTime, pCryptAttr, ref cbEncoded);

				// The raw time is needed only by the encoder, so it is released as soon as
				// encoding is done.
				Marshal.FreeHGlobal(pTime);

				// add datetime attribute
				msgSignPara.AuthAttributeCount = 1;

				CryptoNative.DataBlob cbData = new CryptoNative.DataBlob();

				// The blob records the encoded length, not the allocated length, so the extra byte
				// is not part of the value.
				cbData.DataSize = (int)cbEncoded;
				cbData.DataPointer = pCryptAttr;

				// The blob is copied into native memory because CryptAttribute.Values must point
				// to an array of blobs, here of length one.
				valueAttr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CryptoNative.DataBlob))); 
				Marshal.StructureToPtr(cbData, valueAttr, true);

				// construct attribute
				CryptoNative.CryptAttribute attr = new CryptoNative.CryptAttribute();
				// The attribute reuses the encoder's OID pointer, so pszObjId must stay allocated
				// until the second CryptSignMessage call has returned.
				attr.Oid = pszObjId;
				attr.ValueCount = 1;//only one datetime
				attr.Values = valueAttr;

				pAttr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CryptoNative.CryptAttribute)));
				Marshal.StructureToPtr(attr, pAttr, true);

				msgSignPara.AuthAttributes = pAttr;

			}

			msgSignPara.Reserved = 0;

			// do not use crl
			msgSignPara.CrlCount = 0;

			// no signer flags and no hash parameters
			msgSignPara.SignerFlags = 0;
			msgSignPara.HashParameters = System.IntPtr.Zero;

			// data can also be passed as multiple cbData chunks as well.
			IntPtr inputMessage;
			// The message is copied to native memory because the signer takes an array of chunk
			// pointers, not a managed array.
			inputMessage = Marshal.AllocHGlobal(arMsg.Length);
			Marshal.Copy(arMsg, 0, inputMessage, arMsg.Length);

			IntPtr[] msgArray = new IntPtr[1] {inputMessage};
			uint[] msgLenArray = new uint[1] {(uint)arMsg.Length};

			//Calculate the size of the expected buffer,
			//then do the real signing.
			uint cbBlob = 0;
			// Passing true asks for a detached signature, so the PKCS#7 output carries the
			// signature and certificates but not the message bytes. With a null output buffer,
			// this call only reports the needed size in cbBlob.
			bool bResult = CryptSignMessage(ref msgSignPara, true, 1, msgArray, msgLenArray, IntPtr.Zero, ref cbBlob);

			if( !bResult )
			{
				// The error code is read before any cleanup, so it still belongs to the failed
				// signing call. Each native buffer allocated so far is then freed before throwing.
				int ret1 = CryptoNative.GetLastErrorCode();
				Marshal.FreeHGlobal(inputMessage);
				Marshal.FreeHGlobal(pInputCerts);
				Marshal.FreeHGlobal(pszObjId);
                if( pCryptAttr != IntPtr.Zero )
				{
					Marshal.FreeHGlobal(pCryptAttr);
					pCryptAttr = IntPtr.Zero;
				}
				if( valueAttr != IntPtr.Zero )
				{
					Marshal.FreeHGlobal(valueAttr);
					valueAttr = IntPtr.Zero;
				}
				if( pAttr != IntPtr.Zero )
				{
					Marshal.FreeHGlobal(pAttr);
					pAttr = IntPtr.Zero;
				}
				throw new System.ComponentModel.Win32Exception(ret1);
			}

			// Allocated from the size reported by the first call; the second call sets cbBlob to
			// the length actually written.
			IntPtr signedBlob = Marshal.AllocHGlobal((int)cbBlob);

			//Finally do the real signing
			bResult = CryptSignMessage(ref msgSignPara, true, 1, msgArray, msgLenArray, signedBlob, ref cbBlob);
			// Inputs and attribute buffers are freed before the result is checked because neither
			// outcome needs them, which leaves only signedBlob to free on failure.
			Marshal.FreeHGlobal(inputMessage);
			Marshal.FreeHGlobal(pInputCerts);
			Marshal.FreeHGlobal(pszObjId);
			
			if( pCryptAttr != IntPtr.Zero )
			{
				Marshal.FreeHGlobal(pCryptAttr);
				pCryptAttr = IntPtr.Zero;
			}
			if( valueAttr != IntPtr.Zero )
			{
				Marshal.FreeHGlobal(valueAttr);
				valueAttr = IntPtr.Zero;
			}
			if( pAttr != IntPtr.Zero )
			{
				Marshal.FreeHGlobal(pAttr);
				pAttr = IntPtr.Zero;
			}

			if( !bResult )
			{
				int ret1 = CryptoNative.GetLastErrorCode();
				Marshal.FreeHGlobal(signedBlob);
				throw new System.ComponentModel.Win32Exception(ret1);
			}

			//Put the data returned into a managed array
			byte[] toReturn = new byte[cbBlob];
			// Copies exactly cbBlob bytes, the length from the final call rather than the
			// allocated size, then frees the native output.
			Marshal.Copy(signedBlob, toReturn, 0, (int)cbBlob);
			Marshal.FreeHGlobal(signedBlob);
			return toReturn;
		}

		/// <summary>
		/// Encrypts a message for the designated recipients.
		/// </summary>
		/// <param name="recipients">Certificate contexts of the recipients.</param>
		/// <param name="message">A byte array containing the message to be encrypted.</param>
		/// <param name="algorithm">Content encryption algorithm</param>
		/// <returns>A byte array containing the encrypted message.</returns>
		protected internal static byte[] EncryptMessage(System.IntPtr[] recipients, byte[] message, EncryptionAlgorithmType algorithm)
		{
			// The provider type and key-set flags passed below decide which key container
			// CryptAcquireContextA opens.
			uint providerType = CryptoNative.ProviderFlag;
			uint newKeySetFlag = 0x00000008;
			
			// Step 0: acquire crypt context
			System.IntPtr hUserProv = new System.IntPtr(0);

			// Acquisition uses null container and provider names and is tried up to four times:
			// plain, with newKeySetFlag, with CRYPT_MACHINE_KEYSET, then with both. The first
			// success is kept.
			bool acquired = CryptoNative.CryptAcquireContextA(ref hUserProv, null, null, providerType, 0);
			if( acquired == false )
			{
				acquired = CryptoNative.CryptAcquireContextA(ref hUserProv, null, null, providerType, newKeySetFlag);
				if( acquired == false )
				{
					acquired = CryptoNative.CryptAcquireContextA(ref hUserProv, null, null, providerType, CryptoNative.CRYPT_MACHINE_KEYSET);
					if( acquired == false )
					{
						acquired = CryptoNative.CryptAcquireContextA(ref hUserProv, null, null, providerType, CryptoNative.CRYPT_MACHINE_KEYSET | newKeySetFlag);
						if( acquired == false )
						{
							// The parameterless Win32Exception takes its code from the last Win32
							// error, here the one left by the fourth failed acquisition.
							throw new System.ComponentModel.Win32Exception();
						}	
					}
				}	
			}
			
			//EncryptMessagePara Structure
            CryptoNative.EncryptMessagePara msgPara = new CryptoNative.EncryptMessagePara();
            msgPara.StructSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(CryptoNative.EncryptMessagePara));
            msgPara.Flags = CryptoNative.Pkcs7AsnEncoding|CryptoNative.X509AsnEncoding;
            msgPara.CryptProvider = hUserProv;
   
            string algorithmOid;
            // Maps the enum to a content encryption OID. Any value not listed falls back to the
            // same OID as the RC2 case.
            switch(algorithm)
            {
                case EncryptionAlgorithmType.ENCRYPTION_ALGORITHM_RC2:
                    algorithmOid = "1.2.840.113549.3.2";
                    break;
                case EncryptionAlgorithmType.ENCRYPTION_ALGORITHM_RC4:
                    algorithmOid = "1.2.840.113549.3.4";
                    break;
                case EncryptionAlgorithmType.ENCRYPTION_ALGORITHM_DES:
                    algorithmOid = "1.3.14.3.2.7";
                    break;
                case EncryptionAlgorithmType.ENCRYPTION_ALGORITHM_3DES:
                    algorithmOid = "1.2.840.113549.3.7";
                    break;
                default:
                     algorithmOid = "1.2.840.113549.3.2";
                     break;
            }
            msgPara.Algorithm.Oid = algorithmOid;
            msgPara.Algorithm.Parameters.DataSize = 0;
            msgPara.Algorithm.Parameters.DataPointer = System.IntPtr.Zero;
            // These stay zero because CryptEncryptMessage receives the recipient count and the
            // array of certificate context pointers as its own arguments.
            msgPara.RecipientCount = 0;
            msgPara.Reserved = 0;
            msgPara.Recipients = System.IntPtr.Zero;
                       
            // data can also be passed as mulitple cbData chunks as well.
            IntPtr inputMessageAlloc;
            inputMessageAlloc = Marshal.AllocHGlobal(message.Length);
            Marshal.Copy(message, 0, inputMessageAlloc, message.Length);
                    
            uint messageLength = (uint)message.Length;
          
            //Calculate the size of the expected buffer, then do the encryption.
            uint encryptedLength = 0;
            // Size query: with a null output pointer, only encryptedLength is filled, with the
            // buffer size the enveloped message needs.
            bool encrypted = CryptoNative.CryptEncryptMessage(ref msgPara, (uint)recipients.Length, recipients, 
                                            inputMessageAlloc, messageLength, System.IntPtr.Zero, ref encryptedLength);
			
			//if failure
            if( encrypted == false )
            {
				// The code is captured before the buffer is freed and the context released, so the
				// exception reports the failed encryption call.
				int errorCode = CryptoNative.GetLastErrorCode();
				Marshal.FreeHGlobal(inputMessageAlloc);
				CryptoNative.CryptReleaseContext(hUserProv, 0);
				throw new System.ComponentModel.Win32Exception(errorCode);

            }            
            // Sized from the query. The second call writes the enveloped data and sets
            // encryptedLength to the bytes produced.
            System.IntPtr encryptedBlob = Marshal.AllocHGlobal((int)encryptedLength);
            
            //Do the real encryption
            encrypted = CryptoNative.CryptEncryptMessage(ref msgPara, (uint)recipients.Length, recipients, 
                                           inputMessageAlloc, messageLength, encryptedBlob, ref encryptedLength);            
            // The input buffer and provider context are released right after the second call,
            // before its result is checked, so only encryptedBlob is left to free on failure.
            Marshal.FreeHGlobal(inputMessageAlloc);
            CryptoNative.CryptReleaseContext(hUserProv, 0);
            
			if( encrypted == false )
			{
				int ret1 = CryptoNative.GetLastErrorCode();
				Marshal.FreeHGlobal(encryptedBlob);
				throw new System.ComponentModel.Win32Exception(ret1);
			}
            //Put the data returned into a managed array
			byte[] toReturn = new byte[encryptedLength];
			// Copies exactly encryptedLength bytes into the returned array, then frees the native
			// output.
			Marshal.Copy(encryptedBlob, toReturn, 0, (int)encryptedLength);
			Marshal.FreeHGlobal(encryptedBlob);
			return toReturn;
		}

		/// <summary>
		/// Returns the last error
		/// </summary>
		/// <returns>The last Win32 error code set by a platform call.</returns>
		public static int GetLastErrorCode()
		{
			// Returns the error the runtime saved after the most recent platform call declared
			// with SetLastError=true, as every import in this class is. It must be read before
			// another such call replaces it.
			return Marshal.GetLastWin32Error();
		}
	}
}
