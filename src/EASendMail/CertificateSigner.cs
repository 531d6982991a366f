/*
 * Signs data with the private key of an X.509 certificate through the Windows CryptoAPI and
 * returns the signature as Base64. CreateHash must run first: it acquires the certificate's key
 * provider into phProv and creates a hash object in phHash. HashData then feeds bytes into that
 * hash and Sign signs it. The handles stay on the instance between calls, and Clear releases both.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace EASendMail
{
internal sealed class CertificateSigner
{
	//X509 cert context
	IntPtr m_hCertContext=IntPtr.Zero;

	//Crypt Service provider
	IntPtr phProv = IntPtr.Zero;

	//Hash handle
	IntPtr phHash = IntPtr.Zero;

	//Key spec of the private key
	uint dwProviderType = 2; // AT_SIGNATURE

	//Constructor
	internal CertificateSigner(IntPtr certContext)
	{
		//Save X509 certificater context
		m_hCertContext = certContext;
	}

	//Clear kernel objects
	public void Clear()
	{
		if(phHash!=IntPtr.Zero)
		{
			CryptoNative.CryptDestroyHash(phHash);
			phHash = IntPtr.Zero;
		}

		if(phProv!=IntPtr.Zero)
		{
			CryptoNative.CryptReleaseContext(phProv, 0);
			phProv = IntPtr.Zero;
		}
	}

	//Init hash
	public void CreateHash(uint algid)
	{
		// Calling CreateHash again starts a fresh hash, because any earlier provider and hash
		// handle are dropped before new ones are made.
		if(phProv!=IntPtr.Zero)
		{
			CryptoNative.CryptReleaseContext(phProv, 0);
			phProv = IntPtr.Zero;
		}

		//Get private key Cryptographic Service Provider

		if (!CryptoNative.CryptAcquireCertificatePrivateKey(m_hCertContext, 
			6, //See https://msdn.microsoft.com/en-us/library/windows/desktop/aa380257(v=vs.85).aspx 
			//CRYPT_ACQUIRE_COMPARE_KEY_FLAG 0x00000004 | CRYPT_ACQUIRE_USE_PROV_INFO_FLAG 0x00000002
			IntPtr.Zero, ref phProv, ref dwProviderType, IntPtr.Zero) )
		{
			int sysErr = CryptoNative.GetLastErrorCode();
			throw new System.ComponentModel.Win32Exception(sysErr);
		}

		if (phHash != IntPtr.Zero)
		{
			CryptoNative.CryptDestroyHash(phHash);
			phHash = IntPtr.Zero;
		}

		//Create Hash
		if(!CryptoNative.CryptCreateHash(phProv, algid, //See https://msdn.microsoft.com/en-us/library/windows/desktop/aa375549(v=vs.85).aspx
			IntPtr.Zero, 0, ref phHash))
		{
			int sysErr = CryptoNative.GetLastErrorCode();
			throw new System.ComponentModel.Win32Exception(sysErr);
		}
	}

	public void HashData(byte []pbBuffer, int nOffset, int nCount)
	{
		if(nCount==0)
		{
			return;
		}

		// CryptHashData takes a raw pointer, so the slice is copied to unmanaged memory; a zero
		// count returns early without allocating.
		IntPtr hBuffer = Marshal.AllocHGlobal(nCount+1);
		Marshal.Copy(pbBuffer, nOffset, hBuffer, nCount);
		bool bRet = CryptoNative.CryptHashData(phHash, hBuffer, (uint)nCount, 0); 
		
		// The last error is read before FreeHGlobal so that freeing the buffer cannot replace it.
		int sysErr = CryptoNative.GetLastErrorCode();

		Marshal.FreeHGlobal(hBuffer);
		hBuffer = IntPtr.Zero;

		if(!bRet)
		{
			throw new System.ComponentModel.Win32Exception(sysErr);
		}		
	}

	public string Sign()
	{
		uint dwLen = 0;
		// The first call, with a null buffer, only reports the signature size in dwLen; the second
		// call fills a buffer of that size.
		if(!CryptoNative.CryptSignHash(phHash, dwProviderType, 
			IntPtr.Zero, 0,
			IntPtr.Zero, ref dwLen))
		{
			int sysErr = CryptoNative.GetLastErrorCode();
			throw new System.ComponentModel.Win32Exception(sysErr);
		}

		IntPtr pbSig = Marshal.AllocHGlobal((int)dwLen+1);

		bool bRet = CryptoNative.CryptSignHash(phHash, dwProviderType, 
			IntPtr.Zero, 0,
			pbSig, ref dwLen);

		if(!bRet)
		{
			int sysErr = CryptoNative.GetLastErrorCode();

			Marshal.FreeHGlobal(pbSig);
			pbSig = IntPtr.Zero;
			throw new System.ComponentModel.Win32Exception(sysErr);
		}

		byte []pbSigArray = new byte[dwLen];

		Marshal.Copy(pbSig, pbSigArray, 0, (int)dwLen);
		Marshal.FreeHGlobal(pbSig);
		pbSig = IntPtr.Zero;

		// CryptoAPI returns the signature least significant byte first, so it is reversed into
		// big-endian order before encoding; bytes 01 02 03 become 03 02 01.
		byte []pbTrueArray = new byte[dwLen];
		for(int nIndex=0; nIndex < dwLen; nIndex ++)
		{
			pbTrueArray[nIndex] = pbSigArray[dwLen - 1- nIndex];
		}

		return Convert.ToBase64String(pbTrueArray);
	}
}

}
