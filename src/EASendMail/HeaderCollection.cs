using System;
using System.Collections;
using System.Text;

namespace EASendMail
{
	/// <summary>
	/// Header collection of the mail.
	/// </summary>
	public class HeaderCollection : System.Collections.ArrayList
	{
		#region Methods of HeaderCollection        
		/// <summary>
		/// Constructor.
		/// </summary>
		public HeaderCollection(){}

		/// <summary>
		/// Add a new header item, it's not thread-safe.
		/// </summary>
		/// <param name="value">Header item object</param>
		/// <returns>a integer</returns>
		public int Add(HeaderItem value)
		{
			return base.Add(value);
		}

		/// <summary>
		/// Add a new header item from a string. It's not thread-safe.
		/// </summary>
		/// <param name="keyvalue">a header string, such as Subject:this is a test mail</param>
		/// <returns>return a integer</returns>
		public int Add(string keyvalue)
		{
			HeaderItem item = new HeaderItem(keyvalue);
			return base.Add(item);
		}

		/// <summary>
		/// Add a new header item, it's not thread-safe
		/// </summary>
		/// <param name="headerKey">Header key</param>
		/// <param name="headerValue">Header Value</param>
		/// <returns>return the index of the collection</returns>
		public int Add(string headerKey,string headerValue)
		{
			HeaderItem item = new HeaderItem(headerKey,headerValue);
			return base.Add(item);
		}

		/// <summary>
		/// Add a new header item into the collection.
		/// </summary>
		/// <param name="value">Header item</param>
		/// <returns>a integer</returns>
		public override int Add(object value)
		{
			string type = value.GetType().ToString();
			if( string.Compare(type, "EASendMail.HeaderItem") != 0)
			{
				throw new System.InvalidCastException("Parameter is invalid class type, object type must be HeaderItem.");
			}
			return base.Add(value);
		}

		/// <summary>
		/// Get an object in the collection.It's not thread-safe
		/// </summary>
		public override object this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				string type = value.GetType().ToString();
				if( string.Compare(type, "EASendMail.HeaderItem") != 0)
				{
					throw new System.InvalidCastException("Parameter is invalid class type, object type must be HeaderItem.");
				}

				base[index] = value;
			}
		}

		/// <summary>
		/// Insert a new header item, it's not thread-safe
		/// </summary>
		/// <param name="index">New header item's index</param>
		/// <param name="value">HeaderItem object</param>
		public override void Insert(int index, object value)
		{
			string type = value.GetType().ToString();
			if( string.Compare(type, "EASendMail.HeaderItem") != 0)
			{
				throw new System.InvalidCastException("Parameter is invalid class type, object type must be HeaderItem.");
			}
			base.Insert(index, value);
		}

		/// <summary>
		/// Add a new header item collection,it's not thread-safe
		/// </summary>
		/// <param name="c">Header item collection</param>
		public override void AddRange(System.Collections.ICollection c)
		{
			foreach(object obj in c)
			{
				System.Type item = obj.GetType();
				string type = item.ToString();
				if( string.Compare(type, "EASendMail.HeaderItem") != 0)
				{
					throw new System.InvalidCastException("Parameter is invalid class type, object type must be HeaderItem.");
				}
			}
			base.AddRange(c);
		}

		/// <summary>
		/// Insert a new header item collection,it's not thread-safe
		/// </summary>
		/// <param name="index">The new header item's index.</param>
		/// <param name="c">Header item collection</param>
		public override void InsertRange(int index, System.Collections.ICollection c)
		{
			foreach(object obj in c)
			{
				System.Type item = obj.GetType();
				string type = item.ToString();
				if( string.Compare(type, "EASendMail.HeaderItem") != 0)
				{
					throw new System.InvalidCastException("Parameter is invalid class type, object type must be HeaderItem.");
				}
			}
			base.InsertRange(index, c);
		}

		/// <summary>
		/// Set a header item's new value, it's not thread-safe
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="c">Header item object</param>
		public override void SetRange(int index, System.Collections.ICollection c)
		{
			foreach(object obj in c)
			{
				System.Type item = obj.GetType();
				string type = item.ToString();
				if( string.Compare(type, "EASendMail.HeaderItem") != 0)
				{
					throw new System.InvalidCastException("Parameter is invalid class type, object type must be HeaderItem.");
				}
			}
			base.SetRange(index, c);
		}

		/// <summary>
		/// This method returns the headers combined string.
		/// </summary>
		/// <returns>Headers string</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int i=0;
			int size = this.Count;
			for(i=0; i<size; i++)
			{
				HeaderItem item = this[i] as HeaderItem;
				if( item.HeaderValue.Length >0 || item.ShowAnyway )
				{ 
					sb.Append(item.ToString());
					sb.Append(MailTools.CrLf);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// This method returns the partial headers combined string, this string 
		/// is usually appended after the SMTP header data.
		/// </summary>
		/// <param name="startIndex">Start header index of the collection</param>
		/// <param name="endIndex">End header index of the collection</param>
		/// <returns>Headers string</returns>
		public string ToString(int startIndex, int endIndex)
		{
			StringBuilder sb = new System.Text.StringBuilder();
			for(int i=startIndex; i<endIndex; i++)
			{
				HeaderItem item = this[i] as HeaderItem;
				if( item.HeaderValue.Length >0 || item.ShowAnyway)
				{ 
					sb.Append(item.ToString());
					sb.Append(MailTools.CrLf);
				}
			}
			return sb.ToString();
		}

        /// <summary>
		/// Returns a header collection object's copy
		/// </summary>
		/// <returns>Header collection object</returns>
		public HeaderCollection Copy()
		{
			int i=0;
			int size = this.Count;
			
			HeaderCollection returnHeaders = new HeaderCollection();

			for(i=0; i<size; i++)
			{
				HeaderItem item = this[i] as HeaderItem;
				returnHeaders.Add(item.Copy());
			}
			return returnHeaders;
		}


		/// <summary>
		/// Replace a header item with a new value.It's not thread-safe.
		/// </summary>
		/// <param name="item">Header item</param>
		public void ReplaceHeader(HeaderItem item)
		{
			int i=0;
			int size = this.Count;
	
			for(i=0; i<size; i++)
			{
				HeaderItem itemOld = this[i] as HeaderItem;
				if( string.Compare(item.HeaderKey, itemOld.HeaderKey, true) == 0)
				{
					itemOld.HeaderValue = item.HeaderValue;
					return;
				}
			}
		}

		/// <summary>
		/// Replace a header item with a new value.It's not thread-safe.
		/// </summary>
		/// <param name="headerKey">Key of header item</param>
		/// <param name="headerValue">New value of header item</param>
		public void ReplaceHeader(string headerKey, string headerValue)
		{
			int i=0;
			int size = this.Count;
	
			for(i=0; i<size; i++)
			{
				HeaderItem itemOld = this[i] as HeaderItem;
				if( string.Compare(itemOld.HeaderKey, headerKey, true) == 0)
				{
					itemOld.HeaderValue = headerValue;
					return;
				}
			}
		}

		/// <summary>
		/// Replace a header item with a new value from a string, for example
		/// 'Subject:this is a test mail'. If the header is not in the collection,
		/// nothing is changed. It's not thread-safe.
		/// </summary>
		/// <param name="keyvalue">key-pair format string</param> 
		public void ReplaceHeader(string keyvalue)
		{
			HeaderItem newitem = new HeaderItem(keyvalue);
			int i=0;
			int size = this.Count;
	
			for(i=0; i<size; i++)
			{
				HeaderItem item = this[i] as HeaderItem;
				if( string.Compare(newitem.HeaderKey, item.HeaderKey, true) == 0)
				{
					item.HeaderValue = newitem.HeaderValue;
					return;
				}
			}
		}        

		/// <summary>
		/// Search the header item's index
		/// </summary>
		/// <param name="headerKey">Header key</param>
		/// <returns>An exist integer, if the key is not exist, return -1</returns>
		public int SearchKey(string headerKey)
		{
			int nIndex = -1;

			int i=0;
			int size = this.Count;
			for(i=0; i<size; i++)
			{
				HeaderItem item = this[i] as HeaderItem;
				if( string.Compare(item.HeaderKey, headerKey, true) == 0)
				{
					nIndex = i;
					break;
				}
			}
			return nIndex;
		}
        /// <summary>
		/// Remove a header item form the collection
		/// </summary>
		/// <param name="headerKey">Header key</param>
		public void RemoveKey(string headerKey)
		{
			int index = this.SearchKey(headerKey);
			if(index != -1)
				this.RemoveAt(index);
		}

		/// <summary>
		/// Get the value of the header item by key.s
		/// </summary>
		/// <param name="headerKey">Header key</param>
		/// <returns>Returns empty string if the header item is not existed</returns>
		public string GetValueOfKey(string headerKey)
		{
			string headerValue = "";
			int index = this.SearchKey(headerKey);

			if(index != -1)
			{
				HeaderItem items = this[index] as HeaderItem;
				headerValue = items.HeaderValue;
			}
			return headerValue;
		}

		#endregion
	}

	/// <summary>
	/// Single header item.
	/// </summary>
	public class HeaderItem
	{
		#region Properties        
		/// <summary>
		/// header string,example:Subject:this a test mail
		/// </summary>
		public HeaderItem(string keyvalue)
		{
			int index = keyvalue.IndexOf(":");
			if( index == -1 )
			{
				throw new System.ArgumentNullException("HeaderItem", "Invalid header string!");
			}
			this.HeaderKey = keyvalue.Substring(0, index);
			this.HeaderValue = keyvalue.Substring(index+1);
		}

		/// <summary>
		/// HeaderItem constructor
		/// </summary> 
		public HeaderItem(string headerKey, string headerValue)
		{
			this.HeaderKey = headerKey;
			this.HeaderValue = headerValue;
		}

		/// <summary>
		/// HeaderItem constructor
		/// </summary> 
		public HeaderItem(string headerKey, string headerValue, bool showAnyway)
		{
			this.HeaderKey = headerKey;
			this.HeaderValue = headerValue;
			this.ShowAnyway = showAnyway;
		}

		/// <summary>
		/// Cast a key-pair string to HeaderItem,for example, caset a string 'Subject:this is a test mail'
		/// to a HeaderItem, and the HeaderItem's key is Subject, value is 'this is a test mail'.
		/// </summary>
		/// <param name="v">key-pair string</param>
		/// <returns>HeaderItem object</returns>
		public static implicit operator HeaderItem(string v)
		{
			HeaderItem header = new HeaderItem(v);
			return header;
		}

		/// <summary>
		/// Header key
		/// </summary>
		public string HeaderKey
		{
			get
			{
				return m_key;
			}
			set
			{
				if( value == null)
                {
                    throw new System.ArgumentNullException("HeaderKey");
                }

                if( value.Trim().Length == 0 )
                {
					throw new System.ArgumentNullException("HeaderKey");
                }
				
				char[] chArray = new char[] {'\r','\n'};
				if( value.IndexOfAny(chArray) != -1 )
				{
					throw new System.Exception("HeaderKey can't contain \\r or \\n .");
				}
				
				m_key = value.Trim();
			}
		}

		/// <summary>
		/// Whether the header is written even if its value is empty
		/// </summary>
		public bool ShowAnyway
		{
			get
			{
				return m_showAnyway;
			}
			set
			{
				m_showAnyway = value;
			}
		}

		/// <summary>
		/// Header value
		/// </summary>
		public string HeaderValue
		{
			get
			{
				return m_value;
			}
			set
			{
				if( value == null )
                {
					throw new System.ArgumentNullException("HeaderValue");
					
                }
				
				char[] trimArray = new char[] {' ','\t','\r','\n'};

				string strippedValue = value.Trim(trimArray);
				System.Text.StringBuilder sb = new StringBuilder(strippedValue);

				//add \t after \n
				for(int i=0; i<sb.Length; i++)
				{
					if( sb[i] == '\n' && (i+1)<sb.Length && sb[i+1] != ' ' && sb[i+1] != '\t' )
					{
						sb.Insert(i+1, '\t');
						i++;
					}
				}

				m_value = sb.ToString(); 
			}
		}

		/// <summary>
		/// return sub-value of a header's value,for example, Content-Type is a 
		/// item in header, when the Content-Type:mixed;charset="GBK" is an input,the Content-Type's value
		/// is 'multiple', subValue("charset") will return 'GBK'
		/// </summary>
		/// <param name="subKey"></param>
		/// <returns></returns>
		public string SubValue(string subKey)
		{
			string ret = "";

			if(subKey == null)
				MailTools.GetMainValue(this.m_value, ref ret);
			else
				MailTools.GetParameter(this.m_value, subKey, ref ret);
			return ret;
		}


		/// <summary>
		/// This method returns a key-pair string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("{0}: {1}", this.HeaderKey, this.HeaderValue);
		}

		/// <summary>
		/// Returns a HeaderItem's copy
		/// </summary>
		/// <returns></returns>
		public HeaderItem Copy()
		{
			HeaderItem item = new HeaderItem(this.HeaderKey,this.HeaderValue,this.m_showAnyway);
			return item;
		}

		#endregion

		#region Members

		/// <summary>
		/// header key
		/// </summary>
		protected string m_key = "";
		/// <summary>
		/// header value
		/// </summary>
		protected string m_value = "";

		/// <summary>
		/// Whether the header is written even if its value is empty
		/// </summary>
		protected bool m_showAnyway = false;

		#endregion
	}

	/// <summary>
	/// Mail address, it is used for from, sender, to, cc, bcc and etc.
	/// </summary>
	public class MailAddress
	{
		#region Methods and Properties

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Sender's display name</param>
		/// <param name="address">Sender's email address</param>
		public MailAddress(string name, string address)
		{
			this.Name = name;
			this.Address = address;
		}

		/// <summary>
		/// InnerTag is an object which location is reserved and is not used in 
		/// current version component, its usage will be explained in later versions.
		/// </summary>
		protected internal object InnerTag
		{
			get
			{
				return m_innerTag;
			}
			set
			{
				m_innerTag = value;
			}
		}

		/// <summary>
		/// User defined information; SmtpClient puts the error of a refused recipient here.
		/// </summary>
		public object Tag
		{
			get
			{
				return m_innerTag;
			}
			set
			{
				m_innerTag = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="address">Sender's email address, and it may contains display name, such as 
		/// 'Name &lt;address&gt;'</param>
		public MailAddress(string address)
		{
			string mailaddress = "";
			string name ="";
			int pos = address.IndexOf("<");
			if( pos == -1 )
			{
				mailaddress = address;
			}
			else
			{
				mailaddress = address.Substring(pos+1);
				name = address.Substring(0,pos);
			}

			this.Name = name;
			this.Address = mailaddress;
		}

		/// <summary>
		/// Cast a string to a MailAddress object
		/// </summary>
		/// <param name="v">string</param>
		/// <returns>Mail address object</returns>
		public static implicit operator MailAddress(string v)
		{
			return new MailAddress(v);
		}

		/// <summary>
		/// Get mail address's domain
		/// </summary>
		/// <returns>Domain</returns>
		public string GetAddressDomain()
		{
			string ret = "";
			int index = m_address.LastIndexOf("@");
			if( index != -1 )
			{
				ret = m_address.Substring(index+1);
			}
			return ret;
		}
          
		/// <summary>
		/// Provides additional information through Simple Mail Transfer Protocol in the format :
		/// RCPT TO: <SP> <"TO:" address> [<SP> <esmtp-parameters>] (ESMTP)
		/// </summary>
		public string Additional
		{
			get
			{
				return m_additional;
			}
			set
			{
				if( value == null)
				{
					throw new System.ArgumentNullException("Additional");
				}
				this.m_additional = value.Trim();
			}
		}
        
		/// <summary>
		/// Sender's display name
		/// </summary>
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				if( value == null)
				{
					throw new System.ArgumentNullException("Name");
				}
				this.m_name = value.Trim(artrimname);
			}
		}

		/// <summary>
		/// Sender's email address
		/// </summary>
		public string Address
		{
			get
			{
				return m_address;
			}
			set
			{
				if( value == null)
				{
					throw new System.ArgumentNullException("Address");
				}
				this.m_address = value.Trim(artrimaddr);
			}
		}

		/// <summary>
		/// Sender's electronic certificate
		/// </summary>
		public Certificate Certificate
		{
			get
			{
				return this.m_certificate;
			}
			set
			{
				this.m_certificate = value;
			}
		}

		/// <summary>
		/// Returns a mail address object's copy
		/// </summary>
		/// <returns>Mail Address Copy</returns>
		public MailAddress Copy()
		{
			MailAddress addr = new MailAddress(this.m_name,this.m_address);
			addr.Certificate = this.m_certificate;
			addr.Additional = this.Additional;
			addr.InnerTag = this.InnerTag;
			return addr;
		}

		/// <summary>
		/// Internal function is called for creating auto-reply mail
		/// </summary>
		/// <returns>Mail Address</returns>
		public string ToRcptToString()
		{
			if( this.m_additional.Length == 0 )
				return string.Format("RCPT TO:<{0}>\r\n",this.m_address);
			else
				return string.Format("RCPT TO:<{0}> {1}\r\n",this.m_address, this.m_additional);
		}

		/// <summary>
		/// Mail address's name-pair string
		/// </summary>
		/// <returns>Mail Address</returns>
		public override string ToString()
		{
			if( this.m_name.Length != 0 )
                return string.Format("\"{0}\" <{1}>", this.m_name, this.m_address);
			else
				return string.Format("<{0}>", this.m_address);
		}

		/// <summary>
		/// Mail address's encoded name-pair string
		/// </summary>
		/// <param name="encodingType">Specify text-encoding type of the param, this string would be 
		/// included in the SMTP header, the ENUM value can be HeaderEncodingType.NONE(use 
		/// 8-bit character set to encode the header), HeaderEncodingType.QP(use quoted-printable to encode 
		/// the header),HeaderEncodingType.BASE64(use base64 to encode the header)</param>
		/// <param name="charset">Character-set stands for specifying characters language, if you want to use 
		/// some but not the default characters set, specifying this value would be helpful for using 
		/// quoted-printable or base64 to encode the text. For example, in Chinese mail processing, into the 
		/// param you can specify 'GB2312' as its value.</param>
		/// <returns>Mail Address</returns>
		public string ToEncodedString(HeaderEncodingType encodingType, string charset)
		{
			string name = MailTools.EncodeHeaderText(this.m_name, charset, encodingType);
			// an encoded word may not stand inside quotes (RFC 2047)
			if( this.m_name.Length != 0 )
                return string.Format(name == this.m_name ? "\"{0}\" <{1}>" : "{0} <{1}>", name, this.m_address);
			else
				return string.Format("<{0}>", this.m_address);
		}

		#endregion
		
		#region Members
		/// <summary>
		/// Display name
		/// </summary>
		protected string m_name = "";
		/// <summary>
		/// Email address
		/// </summary>
		protected string m_address = "";
		/// <summary>
		/// Electronic certificate
		/// </summary>
		protected Certificate m_certificate = new Certificate();

		/// <summary>
		/// inner tag
		/// </summary>
		protected object m_innerTag = null;

		/// <summary>
		/// Additional ESMTP parameters of the RCPT TO command
		/// </summary>
		protected string m_additional = "";
		
		/// <summary>
		/// char array for trim(),it's a inner member
		/// </summary>
		protected static char[] artrimname = new char[] {'\'','"',' ','\t','\r','\n'};

		protected static char[] artrimaddr = new char[] {'<','>',' ','\t','\r','\n'};
		
		#endregion
	}

	/// <summary>
	/// This collection is a part of MIME technique
	/// </summary>
	public class MimePartCollection : System.Collections.ArrayList
	{
		#region Methods of AttachmentCollection
		/// <summary>
		/// Constructor
		/// </summary>
		public MimePartCollection(){}

		/// <summary>
		/// Add mime part into the collection
		/// </summary>
		/// <param name="value">Mime</param>
		/// <returns>a integer</returns>
		public override int Add(object value)
		{
			string type = value.GetType().ToString();
			if( string.Compare(type, "EASendMail.MimePart") != 0 && string.Compare(type, "EASendMail.Attachment") != 0)
			{
				throw new System.InvalidCastException("Parameter is invalid class type, object type must be MimePart or Attachment.");
			}
			return base.Add(value);
		}

		/// <summary>
		/// Add mile part into the collection
		/// </summary>
		/// <param name="value">mile part object</param>
		/// <returns>a integer</returns>
		public int Add(MimePart value)
		{
			return base.Add(value);
		}

		/// <summary>
		/// Add attachment into the collection
		/// </summary>
		/// <param name="value">attachment object</param>
		/// <returns>a integer</returns>
		public int Add(Attachment value)
		{
			return base.Add(value);
		}

		/// <summary>
		/// Insert item into the collection
		/// </summary>
		/// <param name="index">index of the collection</param>
		/// <param name="value">item object</param>
		public override void Insert(int index, object value)
		{
			string type = value.GetType().ToString();
			if( string.Compare(type, "EASendMail.MimePart") != 0 && string.Compare(type, "EASendMail.Attachment") != 0)
			{
				throw new System.InvalidCastException("Parameter is invalid class type, object type must be MimePart or Attachment.");
			}
			base.Insert(index, value);
		}

		/// <summary>
		/// not supported function call
		/// </summary>
		/// <param name="c">collection</param>
		public override void AddRange(System.Collections.ICollection c)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// not supported function call
		/// </summary>
		/// <param name="index">index</param>
		/// <param name="c">collection</param>
		public override void InsertRange(int index, System.Collections.ICollection c)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Get an object from the collection
		/// </summary>
		public override object this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				string type = value.GetType().ToString();
				if( string.Compare(type, "EASendMail.MimePart") != 0 && string.Compare(type, "EASendMail.Attachment") != 0)
				{
					throw new System.InvalidCastException("Parameter is invalid class type, object type must be MimePart or Attachment.");
				}

				base[index] = value;
			}
		}

		/// <summary>
		/// Search attachment from the collection by its file name.
		/// </summary>
		/// <param name="fileName">File name of the attachment</param>
		/// <returns>
		/// an integer that describes the position of the attachment in the collection.
		/// If the file is not exists in the collection, it returns -1.
		/// </returns>
		public int ExistAttachment(string fileName)
		{
			int pos = -1;
			int i=0;
			int size = this.Count;
			for(i=0; i<size; i++)
			{
				MimePart item = this[i] as MimePart;
				if( string.Compare(fileName, item.Name, true) == 0 )
				{
					pos = i;
					break;
				}
			}
			return pos;
		}

		/// <summary>
		/// Not supported function call
		/// </summary>
		/// <param name="index">index</param>
		/// <param name="c">collection</param>
		public override void SetRange(int index, System.Collections.ICollection c)
		{
			throw new System.NotSupportedException();
		}
		
		#endregion
	}
}
