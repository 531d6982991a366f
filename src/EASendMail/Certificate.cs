using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace EASendMail
{
	/// <summary>
	/// A certificate for S/MIME and DKIM. Context and Handle are its CryptoAPI context
	/// (PCCERT_CONTEXT) as crypt32 takes it; an empty certificate costs nothing to create.
	/// </summary>
	public class Certificate
	{
		/// <summary>
		/// Where the private key of a PFX file is put
		/// </summary>
		public enum CertificateKeyLocation
		{
			CRYPT_MACHINE_KEYSET = 0x20,
			CRYPT_USER_KEYSET = 0x1000
		}

		/// <summary>
		/// System certificate store to search
		/// </summary>
		public enum CertificateStoreLocation
		{
			CERT_SYSTEM_STORE_CURRENT_USER = 0x10000,
			CERT_SYSTEM_STORE_LOCAL_MACHINE = 0x20000
		}

		/// <summary>
		/// Constructor of an empty certificate
		/// </summary>
		public Certificate()
		{
		}

		/// <summary>
		/// Whether a certificate is loaded
		/// </summary>
		public bool HasCertificate
		{
			get
			{
				return m_certificate != null;
			}
		}

		/// <summary>
		/// CryptoAPI certificate context, IntPtr.Zero when empty
		/// </summary>
		public IntPtr Context
		{
			get
			{
				return m_certificate == null ? IntPtr.Zero : m_certificate.Handle;
			}
		}

		/// <summary>
		/// CryptoAPI certificate context, IntPtr.Zero when empty
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				return Context;
			}
		}

		/// <summary>
		/// Certificates of the issuer chain above this certificate
		/// </summary>
		public Certificate[] IssuerCertificates
		{
			get
			{
				if (m_certificate == null)
					return new Certificate[0];
				X509Chain chain = new X509Chain();
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				chain.Build(m_certificate);
				Certificate[] issuers = new Certificate[Math.Max(0, chain.ChainElements.Count - 1)];
				for (int i = 0; i < issuers.Length; i++)
				{
					issuers[i] = new Certificate();
					issuers[i].m_certificate = chain.ChainElements[i + 1].Certificate;
				}
				return issuers;
			}
		}

		/// <summary>
		/// Loads the certificate with its private key from a PFX file
		/// </summary>
		public void Load(string fileName, string password, CertificateKeyLocation keyLocation)
		{
			X509KeyStorageFlags flags = keyLocation == CertificateKeyLocation.CRYPT_MACHINE_KEYSET ? X509KeyStorageFlags.MachineKeySet : X509KeyStorageFlags.UserKeySet;
			m_certificate = new X509Certificate2(File.ReadAllBytes(fileName), password, flags);
		}

		/// <summary>
		/// Finds a certificate by subject in a system store such as "My"
		/// </summary>
		public void FindSubject(string subject, CertificateStoreLocation location, string storeName)
		{
			X509Store store = new X509Store(storeName, location == CertificateStoreLocation.CERT_SYSTEM_STORE_LOCAL_MACHINE ? StoreLocation.LocalMachine : StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadOnly);
			try
			{
				X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindBySubjectName, subject, false);
				if (found.Count == 0)
					throw new Exception(string.Format("No certificate found for subject \"{0}\"!", subject));
				m_certificate = found[0];
			}
			finally
			{
				store.Close();
			}
		}

		/// <summary>
		/// Releases the certificate
		/// </summary>
		public void Clear()
		{
			if (m_certificate != null)
				m_certificate.Reset();
			m_certificate = null;
		}

		private X509Certificate2 m_certificate = null;
	}
}
