using System;
using System.Collections;
using System.Text;

namespace EASendMail
{
	/// <summary>
	/// A list of MailAddress, such as To, Cc, Bcc.
	/// </summary>
	public class AddressCollection : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AddressCollection(){}

		/// <summary>
		/// Parses a comma separated list such as 'a@b.com, "Name, Jr." &lt;c@d.com&gt;'.
		/// Commas inside quotes or angle brackets don't split.
		/// </summary>
		/// <param name="addresses">the address list</param>
		/// <param name="ignoreEmpty">skip empty entries (as after a trailing comma) instead of throwing</param>
		public AddressCollection(string addresses, bool ignoreEmpty)
		{
			bool quoted = false, bracket = false;
			int start = 0;
			for (int i = 0; i <= addresses.Length; i++)
			{
				char ch = i < addresses.Length ? addresses[i] : ',';
				if (ch == '"')
					quoted = !quoted;
				else if (ch == '<' || ch == '>')
					bracket = ch == '<';
				else if ((ch == ',' || ch == ';') && !quoted && !bracket)
				{
					string address = addresses.Substring(start, i - start).Trim();
					start = i + 1;
					if (address.Length > 0)
						Add(new MailAddress(address));
					else if (!ignoreEmpty)
						throw new FormatException("Empty address in the list!");
				}
			}
		}

		/// <summary>
		/// Returns a copy with copies of the addresses
		/// </summary>
		public AddressCollection Copy()
		{
			AddressCollection copy = new AddressCollection();
			foreach (MailAddress address in this)
				copy.Add(address.Copy());
			return copy;
		}

		/// <summary>
		/// The header text of the list, names encoded
		/// </summary>
		public string ToEncodedString(HeaderEncodingType encodingType, string charset)
		{
			StringBuilder sb = new StringBuilder();
			foreach (MailAddress address in this)
			{
				if (sb.Length > 0)
					sb.Append(", ");
				sb.Append(address.ToEncodedString(encodingType, charset));
			}
			return sb.ToString();
		}
	}
}
