/*
 * Looks up the mail exchangers for a domain or email address with the Windows DnsQuery API and
 * returns them as SmtpServer objects sorted by MX preference, lowest first. Both QueryServers
 * overloads follow the same path. Each takes the part after the last '@' and queries MX records,
 * one against a given IPv4 DNS server and the other through the system's servers. It walks the
 * returned record chain with the 32- or 64-bit layout, frees the chain and bubble-sorts the
 * result. When the domain has no MX records, the domain itself becomes the only server once it is
 * shown to resolve.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Net;

namespace EASendMail
{
	//this class is used to find all SMTP servers(include Exchange Server) for specified domain by querying DNS
	public class DnsQueryEx
	{
		#region Dns query structs and enums

		//DnsQuery result when the domain has no record of the requested type
		private const int DNS_INFO_NO_RECORDS = 9501;

		/// <summary>
		/// Just enough of a DNS record header, laid out for 64-bit pointers, to reach the next
		/// record and read the type before a full layout is chosen.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct DnsRecordHeader64
		{
			[FieldOffset(0)]
			public IntPtr Next;
			[FieldOffset(8)]
			public IntPtr Data;
			[FieldOffset(16)]
			public short Type;
		}

		[StructLayout(LayoutKind.Explicit)]
		private struct DnsRecordHeader32
		{
			[FieldOffset(0)]
			public IntPtr Next;
			[FieldOffset(4)]
			public IntPtr NameOwner;
			[FieldOffset(8)]
			public short Type;
		}

		/// <summary>
		/// Full MX record for 64-bit: the exchange name pointer sits at 32 and the preference at
		/// 40, past two 8-byte pointers and 16 bytes of fixed fields; several fields share offsets
		/// as overlapping views of the data area.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct MxRecord64
		{
			[FieldOffset(0)]
			public IntPtr Owner;
			[FieldOffset(8)]
			public IntPtr OwnerName;
			[FieldOffset(16)]
			public short Type;
			[FieldOffset(18)]
			public short Class;
			[FieldOffset(20)]
			public uint Ttl;
			[FieldOffset(24)]
			public uint DataLength;
			[FieldOffset(28)]
			public uint Flags;
			[FieldOffset(32)]
			public uint Reserved;
			[FieldOffset(32)]
			public IntPtr Data;
			[FieldOffset(32)]
			public uint DataValue;
			[FieldOffset(36)]
			public IntPtr DataPadding;
			[FieldOffset(32)]
			public IntPtr NameExchange;
			[FieldOffset(40)]
			public short Preference;
			[FieldOffset(42)]
			public short Pad;
			[FieldOffset(32)]
			public IntPtr ExtraData;
			[FieldOffset(40)]
			public short ExtraOne;
			[FieldOffset(42)]
			public short ExtraTwo;
			[FieldOffset(44)]
			public short ExtraThree;
			[FieldOffset(46)]
			public short ExtraFour;
		}

		/// <summary>
		/// Same MX record for 32-bit, where 4-byte pointers move the exchange name to 24 and the
		/// preference to 28.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct MxRecord32
		{
			[FieldOffset(0)]
			public IntPtr Next;
			[FieldOffset(4)]
			public IntPtr OwnerName;
			[FieldOffset(8)]
			public short Type;
			[FieldOffset(10)]
			public short Class;
			[FieldOffset(12)]
			public uint Ttl;
			[FieldOffset(16)]
			public uint DataLength;
			[FieldOffset(20)]
			public uint Flags;
			[FieldOffset(24)]
			public uint Reserved;
			[FieldOffset(24)]
			public IntPtr Data;
			[FieldOffset(24)]
			public uint DataValue;
			[FieldOffset(28)]
			public IntPtr DataPadding;
			[FieldOffset(24)]
			public IntPtr NameExchange;
			[FieldOffset(28)]
			public short Preference;
			[FieldOffset(30)]
			public short Pad;
			[FieldOffset(24)]
			public IntPtr ExtraData;
			[FieldOffset(28)]
			public short ExtraOne;
			[FieldOffset(30)]
			public short ExtraTwo;
			[FieldOffset(32)]
			public short ExtraThree;
			[FieldOffset(34)]
			public short ExtraFour;
		}

		private enum DnsStatus
		{
			Success = 0,
			FormatError = 9001,
			ServerFailure = 9002,
			NameError = 9003,
			NotImplemented = 9004,
			Refused = 9005,
			YxDomain = 9006,
			YxRrSet = 9007,
			NxRrSet = 9008,
			NotAuth = 9009,
			NotZone = 9010,
			BadSig = 9016,
			BadKey = 9017,
			BadTime = 9018,
		}

		private enum DnsQueryOptions
		{
			Standard = 1,
			BypassCache = 8,
			TreatAsFqdn = 1048576,
			UseTcpOnly = 64,
			NoHosts = 32,
			NoLocalName = 128,
			NoRecursion = 4,
			AcceptTruncated = 16,
			ReservedHigh = -16777216,
			WireOnly = 512,
			None = 0,
			NoWireQuery = 4096,
			Bypass = 2,
			NoMulticast = 256,
		}

		private enum RecordType
		{
			A = 1,
			Cname = 5,
			Mx = 15,
			Srv = 33,
		}

		#endregion

        #region win32 api
		/// <summary>
		/// Takes the name as a pointer to a wide string; aipServers, when not null, points to an
		/// IPv4 address array naming the servers to ask.
		/// </summary>
		[DllImport("Dnsapi",EntryPoint="DnsQuery_W", CharSet=CharSet.Unicode, SetLastError=true)]
		private static extern int DnsQuery(IntPtr pszName,RecordType wType,DnsQueryOptions options,IntPtr aipServers,ref IntPtr ppQueryResults,IntPtr pReserved);
        [DllImport("Dnsapi", CharSet = CharSet.Auto, SetLastError = true)]
        static extern void DnsRecordListFree(IntPtr DnsSectionRecord, int FreeType);
        #endregion

		public DnsQueryEx()
		{
		}

		//Find all SMTP servers and the preference ordered(decentralized) by value MXPreference
		//more about preference, refer to http://support.microsoft.com/kb/153119/en-us 
		//"If you have multiple mail exchangers with the same preference value, mail is typically delivered to all of them."
		//Remember, the mail delivery is not oredered by appearance order of SMTP servers in MX records,
		//but you can make it in ordered by set MXPreference value manually.
		//The smallest number indicates the first sending order.
		public static SmtpServer[] QueryServers(string domain, string dnsServerIP)
		{
			string querydomain;
			querydomain = domain;
			int pos = domain.LastIndexOf("@");
			if( -1 != pos)
			{
				querydomain = domain.Substring(pos+1);
			}

			querydomain = querydomain.Trim();

			// Parse throws on malformed text; IPv6 addresses yield 16 bytes and are rejected,
			// because the server list handed to DnsQuery holds IPv4 addresses only.
			IPAddress ipDns = IPAddress.Parse(dnsServerIP);
			byte[] ipbytes = ipDns.GetAddressBytes();
			if(ipbytes.Length > 4)
			{
				throw new Exception("Dns server must be IPv4 format!");
			}
			uint tipbytes = 0;
			for(int i=0; i < ipbytes.Length; i++)
			{
				uint byteint = (uint)ipbytes[i];
				byteint <<=  (8*i);
				tipbytes += byteint;
			}

			IntPtr dnsIP = Marshal.AllocHGlobal(128);

			// Builds an IPv4 address array in place: a count of 1 at offset 0 followed by the
			// single address at offset 4.
			Marshal.WriteInt32(dnsIP,0,1);
			Marshal.WriteInt32(dnsIP,4,(int)tipbytes);

			IntPtr ppQueryResults = IntPtr.Zero;
			IntPtr queryResult = IntPtr.Zero;
			IntPtr pbstrName = Marshal.StringToBSTR(querydomain);

			int result = DnsQuery(pbstrName,RecordType.Mx,DnsQueryOptions.None,dnsIP,ref ppQueryResults,IntPtr.Zero);
			// Both unmanaged buffers are needed only during the call, so they are freed before the
			// status is checked and any exception is thrown.
			Marshal.FreeHGlobal(dnsIP);
			Marshal.FreeBSTR(pbstrName);
			if (result != 0)
			{
				if (result == DNS_INFO_NO_RECORDS)
				{
					//fall back to A record
					Dns.Resolve(querydomain);
					SmtpServer[] serversA = new SmtpServer[1];
					serversA[0] = new SmtpServer(querydomain);
					return serversA;
				}
				else
				{
					// Any other nonzero status, such as a name error, surfaces as a Win32Exception
					// carrying the DNS status code.
					throw new System.ComponentModel.Win32Exception(result);
				}				
			}

			queryResult = ppQueryResults;
			
			bool amd64 = false;

			// An 8-byte IntPtr means a 64-bit process, and that decides which struct layouts match
			// the records DnsQuery returned.
			if(IntPtr.Size == Marshal.SizeOf(System.Type.GetType("System.Int64")))
			{
				amd64 = true;
			}
			
			ArrayList mailservers = new ArrayList();
			
			string strMailExchanger;
			//cycles through the first level of records
			while (queryResult != IntPtr.Zero) 
			{
				if(amd64)
				{
					
					// The header is read first to check the type; records other than MX in the
					// chain, such as CNAME entries, are skipped.
					DnsRecordHeader64 dnsRecordA = (DnsRecordHeader64) Marshal.PtrToStructure(queryResult, typeof(DnsRecordHeader64));
					if (dnsRecordA.Type == (short)RecordType.Mx) 
					{
						MxRecord64 dnsMxData = (MxRecord64) Marshal.PtrToStructure(queryResult, typeof(MxRecord64));
						// The exchange name is a pointer into the record list, so the string is
						// copied out here before the list is freed.
						strMailExchanger = Marshal.PtrToStringAuto(dnsMxData.NameExchange);
						SmtpServer server = new SmtpServer(strMailExchanger);
						server.MXPreference = dnsMxData.Preference;
						mailservers.Add(server);			
					}
					queryResult = dnsRecordA.Next;
				
				}
				else
				{
					DnsRecordHeader32 dnsRecord = (DnsRecordHeader32) Marshal.PtrToStructure(queryResult, typeof(DnsRecordHeader32));
					if (dnsRecord.Type == (short)RecordType.Mx) 
					{
						MxRecord32 dnsMxData = (MxRecord32) Marshal.PtrToStructure(queryResult, typeof(MxRecord32));
						strMailExchanger = Marshal.PtrToStringAuto(dnsMxData.NameExchange);
						SmtpServer server = new SmtpServer(strMailExchanger);
						server.MXPreference = dnsMxData.Preference;
						mailservers.Add(server);			
					}
					queryResult = dnsRecord.Next;
				}
			}
			
			// Frees the whole record chain; the SmtpServer objects already hold their own copies
			// of the names.
			DnsRecordListFree(ppQueryResults, 1);
			
			// If the chain held no MX records, the array is empty and the sort loop below never
			// runs.
			SmtpServer[] servers = new SmtpServer[mailservers.Count];
			int nIndex;
			for(nIndex=0; nIndex < mailservers.Count; nIndex++)
			{
				servers[nIndex] = mailservers[nIndex] as SmtpServer;
			}

			mailservers.Clear();

			//sort by MXPreference
			bool bChanged;
			// Bubble sort that repeats passes until one makes no swap; equal preferences never
			// swap, so ties keep the order DNS returned. For 20, 10, 10 the first pass gives 10,
			// 10, 20, and the second pass ends the loop.
			do{
				bChanged = false;
				for(int ss=0; ss < servers.Length-1; ss++)
				{
					SmtpServer ss1 = servers[ss];
					SmtpServer ss2 = servers[ss+1];
					if(ss1.MXPreference > ss2.MXPreference)
					{
						servers[ss] = ss2;
						servers[ss+1] = ss1;
						bChanged = true;
					}
				}
			}while(bChanged);

			return servers;
		}

		//Find all SMTP servers, include Exchange Serer for specified recipent's email address.
		//The list is sorted by MXPreference.
		public static SmtpServer[] QueryServers(string domain)
		{
			string querydomain;
			querydomain = domain;
			int pos = domain.LastIndexOf("@");
			if( -1 != pos)
			{
				querydomain = domain.Substring(pos+1);
			}	

			querydomain = querydomain.Trim();
			IntPtr ppQueryResults = IntPtr.Zero;
			IntPtr queryResult = IntPtr.Zero;

			IntPtr pbstrName = Marshal.StringToBSTR(querydomain);

			// Same flow as the overload above, but a null server list makes DnsQuery use the
			// system's configured DNS servers.
			int result = DnsQuery(pbstrName,RecordType.Mx,DnsQueryOptions.None,IntPtr.Zero,ref ppQueryResults,IntPtr.Zero);
			
			Marshal.FreeBSTR(pbstrName);

			if (result != 0)
			{
				if (result == DNS_INFO_NO_RECORDS)
				{
					//fall back to A record
					Dns.Resolve(querydomain);
					SmtpServer[] serversA = new SmtpServer[1];
					serversA[0] = new SmtpServer(querydomain);
					return serversA;
				}
				else
				{
					throw new System.ComponentModel.Win32Exception(result);
				}				
			}

			queryResult = ppQueryResults;
			
			bool amd64 = false;

			if(IntPtr.Size == Marshal.SizeOf(System.Type.GetType("System.Int64")))
			{
				amd64 = true;
			}
			
			ArrayList mailservers = new ArrayList();
			
			string strMailExchanger;
			//cycles through the first level of records
			while (queryResult != IntPtr.Zero) 
			{
				if(amd64)
				{
					
					DnsRecordHeader64 dnsRecordA = (DnsRecordHeader64) Marshal.PtrToStructure(queryResult, typeof(DnsRecordHeader64));
					if (dnsRecordA.Type == (short)RecordType.Mx) 
					{
						MxRecord64 dnsMxData = (MxRecord64) Marshal.PtrToStructure(queryResult, typeof(MxRecord64));
						strMailExchanger = Marshal.PtrToStringAuto(dnsMxData.NameExchange);
						SmtpServer server = new SmtpServer(strMailExchanger);
						server.MXPreference = dnsMxData.Preference;
						mailservers.Add(server);			
					}
					queryResult = dnsRecordA.Next;
				
				}
				else
				{
					DnsRecordHeader32 dnsRecord = (DnsRecordHeader32) Marshal.PtrToStructure(queryResult, typeof(DnsRecordHeader32));
					if (dnsRecord.Type == (short)RecordType.Mx) 
					{
						MxRecord32 dnsMxData = (MxRecord32) Marshal.PtrToStructure(queryResult, typeof(MxRecord32));
						strMailExchanger = Marshal.PtrToStringAuto(dnsMxData.NameExchange);
						SmtpServer server = new SmtpServer(strMailExchanger);
						server.MXPreference = dnsMxData.Preference;
						mailservers.Add(server);			
					}
					queryResult = dnsRecord.Next;
				}
			}
			
			DnsRecordListFree(ppQueryResults, 1);
			
			SmtpServer[] servers = new SmtpServer[mailservers.Count];
			int nIndex;
			for(nIndex=0; nIndex < mailservers.Count; nIndex++)
			{
				servers[nIndex] = mailservers[nIndex] as SmtpServer;
			}

			mailservers.Clear();

			//sort by MXPreference
			bool bChanged;
			do{
				bChanged = false;
				for(int ss=0; ss < servers.Length-1; ss++)
				{
					SmtpServer ss1 = servers[ss];
					SmtpServer ss2 = servers[ss+1];
					if(ss1.MXPreference > ss2.MXPreference)
					{
						servers[ss] = ss2;
						servers[ss+1] = ss1;
						bChanged = true;
					}
				}
			}while(bChanged);

			return servers;

		}
	}
}
