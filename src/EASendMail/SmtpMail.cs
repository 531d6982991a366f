/*
 * Models one e-mail message (sender, recipients, subject, text and HTML bodies, an ordered header
 * collection and a list of attachment parts) and converts it to and from raw RFC 822/MIME bytes.
 * LoadMessage parses bytes into a part tree, either as MIME through ParseMimePart or as uuencoded
 * blocks through ParseUuencodedMessage. ExtractBody then moves the text and HTML bodies into
 * fields, and FlattenParts leaves the remaining parts as a flat list. EncodedContent works the
 * other way: BuildMimeTree assembles body and attachment parts, adding related grouping, S/MIME
 * signing and encryption when asked; GetEncodedLength sizes the output, WriteMimePart serializes
 * it with the top-level headers from BuildHeaders, and DomainKey/DKIM headers are optionally
 * prepended. Headers is shared state that ResetHeaders rebuilds and that UpdatePriorityHeaders
 * patches, and the constructor must run all five InitializeStep calls before ResetHeaders fills
 * anything or BuildMimeTree returns a tree.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace EASendMail
{ 
    public sealed class SmtpMail
    {
        /// <summary>
        /// Stores the argument in m_licenseCode, then runs the five InitializeStep methods in
        /// order, with ResetHeaders and CheckLicense calls between them. Every ResetHeaders call
        /// before InitializeStep5 returns at once, because it recomputes m_initialized from the
        /// five check flags and stops while any flag is false. The return values of the
        /// CheckLicense calls are discarded, so the constructor's visible effect is the header
        /// template built after step five, plus whatever m_licensed ends up holding.
        /// </summary>
        public SmtpMail(string v)
        {
            // This runs before anything else, so m_messageTicks comes from m_date, which the field
            // initializer has already set to the current time. The instance also takes the next
            // value of the shared counter, so two messages created in the same tick still get
            // different counter values.
            ResetMessageID();

            m_licenseCode = v;
            // Each InitializeStep sets one of m_check1..m_check5 and recomputes m_licensed. The
            // following ResetHeaders does nothing yet because the remaining flags are still false.
            InitializeStep1();
            ResetHeaders(m_style);
            CheckLicense();
            ResetHeaders(m_style);
            InitializeStep2();
            ResetHeaders(m_style);
            CheckLicense();
            ResetHeaders(m_style);
            InitializeStep3();
            ResetHeaders(m_style);
            CheckLicense();
            ResetHeaders(m_style);
            InitializeStep4();
            ResetHeaders(m_style);
            CheckLicense();
            ResetHeaders(m_style);
            InitializeStep5();
            // This is the first ResetHeaders call that sees all five flags set, so this is where
            // Headers is actually cleared and filled with the template for m_style.
            ResetHeaders(m_style);
            CheckLicense();
        }
        /// <summary>
        /// Returns m_initialized whenever a check flag is still false or m_licensed is already
        /// true. Only for a fully initialized instance whose m_licensed is false does the result
        /// come from the MailTools call, which is given m_licenseCode and this type. The callers in
        /// this class (the constructor and SaveAs) ignore the result.
        /// </summary>
        private bool CheckLicense()
        {
            if (!m_initialized || !m_check1 || !m_check2 || !m_check3 || !m_check4 || !m_check5 || m_licensed)
                return m_initialized;
            return MailTools.v(m_licenseCode, this.GetType());
        }
        /// <summary>
        /// Discards everything in Headers and refills it with an ordered template of placeholders
        /// for the given style. Any value a caller stored in Headers is lost, which is why setting
        /// Style afterwards wipes custom headers. The order of items here is the order in which
        /// WriteMimePart writes them, because BuildHeaders copies this collection and fills only
        /// the empty values.
        /// </summary>
        private void ResetHeaders(MailStyle style)
        {
            // m_initialized is derived here and nowhere else, so until all five flags are true,
            // Headers stays empty and CheckLicense keeps returning false.
            m_initialized = m_check1 && m_check2 && m_check3 && m_check4 && m_check5;
            if (!m_initialized)
                return;

            this.Headers.Clear();
            HeaderItem item = null;

            // The X- items up to X-DK-File start empty. LoadMessage fills X-Data-Connection and
            // the two X-Sql headers, and EncodedContent reads X-DK-File as the path of a DomainKey
            // settings file; BuildHeaders then blanks X-DK-File in the copy that gets written.
            item = new HeaderItem("X-Delivery-Server", "");
            Headers.Add(item);
            item = new HeaderItem("X-Sender", "");
            Headers.Add(item);
            item = new HeaderItem("X-Rcpt-To", "");
            Headers.Add(item);
            item = new HeaderItem("X-Data-Connection", "");
            Headers.Add(item);
            item = new HeaderItem("X-Sql-Select", "");
            Headers.Add(item);
            item = new HeaderItem("X-Sql-OnSentError", "");
            Headers.Add(item);
            item = new HeaderItem("X-Sql-OnSentSuccess", "");
            Headers.Add(item);
            item = new HeaderItem("X-Queue-Log", "");
            Headers.Add(item);
            item = new HeaderItem("X-OnError-Log", "");
            Headers.Add(item);
            item = new HeaderItem("X-OnSuccess-Log", "");
            Headers.Add(item);
            item = new HeaderItem("X-DK-File", "");
            Headers.Add(item);
            // Message-ID goes before Return-Path for every style except OutlookStyle, which adds
            // it after Date further down. Exactly one Message-ID placeholder exists either way,
            // and BuildHeaders fills it.
            if (style != MailStyle.OutlookStyle)
            {
                item = new HeaderItem("Message-ID", "");
                Headers.Add(item);
            }
            item = new HeaderItem("Return-Path", "");
            Headers.Add(item);
            item = new HeaderItem("Reply-To", "");
            Headers.Add(item);
            item = new HeaderItem("From", "", true);
            Headers.Add(item);
            item = new HeaderItem("To", "");
            Headers.Add(item);
            item = new HeaderItem("Cc", "");
            Headers.Add(item);
            item = new HeaderItem("Bcc", "");
            Headers.Add(item);
            item = new HeaderItem("Subject", "", true);
            Headers.Add(item);
            item = new HeaderItem("Date", "", true);
            Headers.Add(item);
            if (style == MailStyle.OutlookStyle)
            {
                item = new HeaderItem("Message-ID", "");
                Headers.Add(item);
            }
            // Only EASendMailStyle gets X-Priority and X-Mailer as name/value items here; m_mailer
            // may still be empty. UpdatePriorityHeaders decides at the end of this method whether
            // these two keep values or are blanked.
            if (style == MailStyle.EASendMailStyle)
            {
                item = new HeaderItem("X-Priority", "3"); // the priority header line       
                Headers.Add(item);
                item = new HeaderItem("X-Mailer", m_mailer);   // the user agent
                Headers.Add(item);
            }
            item = new HeaderItem("MIME-Version", "1.0");
            Headers.Add(item);
            item = new HeaderItem("Content-Type", ""); // content type 
            Headers.Add(item);
            // The two other styles build their items from complete "Name: value" lines with the
            // one-argument HeaderItem constructor. UpdatePriorityHeaders replaces them in the same
            // whole-line form when Priority changes.
            if (style == MailStyle.OutlookExpressStyle)
            {
                item = new HeaderItem("X-Priority: 3");    // the priority header line       
                Headers.Add(item);
                item = new HeaderItem("X-MSMail-Priority: Normal");    // the priority header line       
                Headers.Add(item);
                item = new HeaderItem("X-Mailer: Microsoft Outlook Express 6.00.2900.2180");
                Headers.Add(item);
                item = new HeaderItem("X-MimeOLE: Produced By Microsoft MimeOLE V6.00.2900.2180");
                Headers.Add(item);
            }
            else if (style == MailStyle.OutlookStyle)
            {
                item = new HeaderItem("X-Priority: 3 (Normal)");    // the priority header line       
                Headers.Add(item);
                item = new HeaderItem("X-MSMail-Priority: Normal");    // the priority header line       
                Headers.Add(item);
                item = new HeaderItem("X-Mailer: Microsoft Outlook IMO, Build 9.0.2416 (9.0.2911.0)");
                Headers.Add(item);
                item = new HeaderItem("Importance: Normal");
                Headers.Add(item);
                item = new HeaderItem("X-MimeOLE: Produced By Microsoft MimeOLE V6.00.2900.2180");
                Headers.Add(item);
            }
            // Priority is applied last, so a High or Low priority set before a Style change is
            // carried into the rebuilt template rather than reset to the Normal defaults above.
            UpdatePriorityHeaders();
        }
        // DKIM Support property
        public Certificate DKCertificate
        {
            // When this is non-null, EncodedContent signs DomainKey/DKIM with this certificate
            // instead of loading one from the PFXPath or certificate-store settings. Because the
            // caller keeps ownership, EncodedContent does not Clear it afterwards.
            get
            {
                return m_dkCertificate;
            }
            set
            {
                m_dkCertificate = value;
            }
        }
        /// <summary>
        /// When true, BuildMimeTree nests the body together with every part that has a Content-ID
        /// (boundary number 2), and only parts without a Content-ID stay at the top level. When
        /// false, all parts follow the body at the top level.
        /// </summary>
        public bool RelatedMode
        {
            get
            {
                return m_relatedMode;
            }
            set
            {
                m_relatedMode = value;
            }
        }
        /// <summary>
        /// Passed unchanged to CryptoNative.SignData. It matters only when the From address carries
        /// a certificate, which is the only case in which BuildMimeTree signs.
        /// </summary>
        public bool EnableSigningTime
        {
            get
            {
                return m_enableSigningTime;
            }
            set
            {
                m_enableSigningTime = value;
            }
        }
        public string DKContent
        {
            get
            {
                return m_dkContent;
            }
            set
            {
                // The field is reset first so a null value leaves it as the empty string.
                // EncodedContent treats an empty value as "no DomainKey settings" unless the
                // X-DK-File header names a file.
                m_dkContent = "";
                if (value == null)
                    return;
                m_dkContent = value;
            }
        }
        /// <summary>
        /// Read only by BuildMimeTree, and only when at least one address in To, Cc or Bcc carries
        /// a certificate; the field defaults to the RC2 value of the enum.
        /// </summary>
        public EncryptionAlgorithmType EncryptionAlgorithm
        {
            get
            {
                return m_encryptionAlgorithm;
            }
            set
            {
                m_encryptionAlgorithm = value;
            }
        }
        /// <summary>
        /// The new attachment takes m_charset as it is at call time before it loads the file. It is
        /// appended to m_mimeParts, the same list that LoadMessage fills, RemoveAttachment searches
        /// and BuildMimeTree places after the body.
        /// </summary>
        public Attachment AddAttachment(string fileName)
        {
            Attachment attach = new Attachment();
            attach.Charset = m_charset;
            attach.Load(fileName);
            m_mimeParts.Add(attach);
            return attach;
        }
        /// <summary>
        /// Same as the file overload, except that the bytes come from content and fileName only
        /// supplies the name handed to Load.
        /// </summary>
        public Attachment AddAttachment(string fileName, byte[] content)
        {
            Attachment attach = new Attachment();
            attach.Charset = m_charset;
            attach.Load(fileName, content);
            m_mimeParts.Add(attach);
            return attach;
        }
        /// <summary>
        /// Setting the flag is idempotent. m_licensed is recomputed from the MailTools call, and
        /// the last argument reports whether all five flags are now true; with the steps run in
        /// constructor order, that is true only inside InitializeStep5.
        /// </summary>
        private void InitializeStep1()
        {
            if (!m_check1)
                m_check1 = true;
            m_licensed = MailTools.v(m_licenseCode, m_productId, m_check1 && m_check2 && m_check3 && m_check4 && m_check5);
        }
        /// <summary>
        /// Same pattern as InitializeStep1, applied to m_check2.
        /// </summary>
        private void InitializeStep2()
        {
            if (!m_check2)
                m_check2 = true;
            m_licensed = MailTools.v(m_licenseCode, m_productId, m_check1 && m_check2 && m_check3 && m_check4 && m_check5);
        }
        /// <summary>
        /// Same pattern as InitializeStep1, applied to m_check3.
        /// </summary>
        private void InitializeStep3()
        {
            if (!m_check3)
                m_check3 = true;
            m_licensed = MailTools.v(m_licenseCode, m_productId, m_check1 && m_check2 && m_check3 && m_check4 && m_check5);
        }
        /// <summary>
        /// Same pattern as InitializeStep1, applied to m_check4.
        /// </summary>
        private void InitializeStep4()
        {
            if (!m_check4)
                m_check4 = true;
            m_licensed = MailTools.v(m_licenseCode, m_productId, m_check1 && m_check2 && m_check3 && m_check4 && m_check5);
        }
        /// <summary>
        /// Same pattern as InitializeStep1, applied to m_check5; this is the step after which
        /// ResetHeaders and BuildMimeTree stop returning early.
        /// </summary>
        private void InitializeStep5()
        {
            if (!m_check5)
                m_check5 = true;
            m_licensed = MailTools.v(m_licenseCode, m_productId, m_check1 && m_check2 && m_check3 && m_check4 && m_check5);
        }
        /// <summary>Parse a message that carries uuencoded attachments</summary>
        private MimePart ParseUuencodedMessage(ByteCursor data, ref bool found)
        {
            // Decodes each "begin ... end" block that follows the header into an Attachment under
            // a new root, and sets found only after at least one block has been decoded and the
            // loop has ended normally. It returns an empty root with found false when there is no
            // header end, no body, or no "\r\nbegin" at or after the start of the body.
            MimePart root = new MimePart();
            ByteCursor header = data.HeaderEnd();
            found = false;
            if (header == null)
                return root;

            ByteCursor body = data.Body();
            if (body == null)
                return root;

            // The search covers the whole message. If the first "\r\nbegin" lies inside the header
            // area, the method gives up instead of searching further into the body.
            ByteCursor cursor = ByteCursor.Find(data, "\r\nbegin");
            if (cursor == null)
                return root;
            if (cursor.Position < body.Position)
                return root;

            ByteCursor firstBegin = cursor.Copy();
            ByteCursor position = cursor.Copy();
            ByteCursor end = null;
            // Each pass handles one block: end is the next "\r\nend" after position, and position
            // is then walked from the "begin" keyword to the file name and on to the first encoded
            // line.
            while ((end = ByteCursor.Find(position, "\r\nend")) != null)
            {
                // end is moved past the CRLF so that it points at the "end" keyword; the decoded
                // range runs from the line after "begin" up to that point.
                end = ByteCursor.Advance(end, "\r\n".Length);
                position = ByteCursor.Advance(position, "\r\nbegin".Length);
                Attachment attachment = new Attachment();
                // The loop skips spaces after "begin". If a space, tab or line feed follows the
                // next token, position jumps there, which skips the mode field. For "begin 644
                // photo.jpg\r\n", position moves from "644" to the space before "photo.jpg", and
                // the trimmed text up to the line feed is "photo.jpg". A line holding a single
                // token finds the line feed first, so that token becomes the name.
                for (; position.Current == ' '; position = ByteCursor.Next(position))
                {
                }
                cursor = position.IndexOfAny(" \t\n");
                if (cursor != null && cursor.Current != '\n')
                    position = cursor.Copy();

                // A begin line with no line feed after it ends parsing at once; the blocks already
                // added stay under root, but found is still false, so LoadMessage falls back to
                // MIME parsing.
                cursor = position.IndexOf(10);
                if (cursor == null)
                    return root;

                string name = position.ToString(ByteCursor.Distance(cursor, position)).Trim(" \r\n\t".ToCharArray());
                cursor = ByteCursor.Next(cursor);
                position = cursor.Copy();
                byte[] content = null;
                // UuDecode is called twice: the length returned by the first call, made with a
                // null buffer, sizes the array that the second call fills.
                int length = MailTools.UuDecode(position.Buffer, position.Position, ByteCursor.Distance(end, position), ref content);
                content = new byte[length];
                length = MailTools.UuDecode(position.Buffer, position.Position, ByteCursor.Distance(end, position), ref content);
                attachment.Load(name, content);
                root.MimeParts.Add(attachment);
                // The next search starts at this block's end. The loop also stops when no further
                // "\r\nbegin " (with a trailing space) exists.
                if (position.Position > end.Position)
                    break;

                position = ByteCursor.Find(end, "\r\nbegin ");
                if (position == null)
                    break;
            }

            // An empty root means no block was decoded, and found stays false.
            if (root.MimeParts.Count == 0)
                return root;

            found = true;
            // textLength is the byte span from the start of the body to the first "\r\nbegin". For
            // example, a body starting at offset 200 with the first block at 350 gives a 150-byte
            // text part, while a block right at the body start gives no text part.
            int textLength = ByteCursor.Distance(firstBegin, body);
            if (textLength > 0)
            {
                byte[] text = new byte[textLength];
                Buffer.BlockCopy(data.Buffer, body.Position, text, 0, textLength);
                MimePart textPart = new MimePart();
                // The text is stored raw as UnencodeContent with a plain text/plain type and
                // inserted at index 0, which is the only position ExtractBody inspects for a body.
                textPart.UnencodeContent = text;
                textPart.Headers.ReplaceHeader("Content-Type", "text/plain");
                root.MimeParts.Insert(0, textPart);
            }
            return root;
        }
        ///
        /// <summary>
        /// Load message from RFC822 file    
        /// </summary>
        /// <param name="data">RFC822 e-mail stream</param>
        public void LoadMessage(byte[] data)
        {
            // Reset empties the recipient lists, parts and bodies and takes a fresh date and
            // message ID. Headers is not cleared; of its values, only the three X-Data/X-Sql
            // headers are overwritten below.
            Reset();
            // level numbers the multipart boundaries. ParseMimePart raises it for every multipart
            // it meets, so each container gets a distinct boundary made from m_mimeSplitor.
            int level = 1;
            ByteCursor message = (ByteCursor)data;
            MimePart root = null;

            string value = "";
            int start = 0, length = 0;

            // A MIME-Version header selects MIME parsing. Otherwise uuencoded blocks are tried
            // first, and ParseMimePart is the fallback; for a message without a multipart
            // Content-Type it yields a single child part.
            if (MailTools.FindHeader(message, "MIME-Version", ref value, ref start, ref length))
            {
                root = ParseMimePart(message, ref level);
            }
            else
            {
                bool found = false;
                root = ParseUuencodedMessage(message, ref found);
                if (!found)
                {
                    root = ParseMimePart(message, ref level);
                }
            }

            // Only root's children are kept. ExtractBody must run while the tree is still nested
            // so that it can find the bodies inside a leading multipart; FlattenParts then turns
            // what remains into a flat list of leaf parts.
            m_mimeParts = root.MimeParts;
            ExtractBody();
            MimePartCollection flatParts = new MimePartCollection();
            FlattenParts(flatParts, m_mimeParts);
            m_mimeParts = flatParts;
            // The subject is decoded with m_charset, which ExtractBodyText may just have switched
            // to the charset named by a body part.
            if (MailTools.FindHeader(message, "subject", ref value, ref start, ref length))
                m_subject = MailTools.DecodeHeaderText((ByteCursor)value, m_charset);
            // Of the custom placeholders, only these three are copied from the loaded message into
            // Headers; the other header values keep whatever the instance held before loading.
            MailTools.FindHeader(message, "X-Data-Connection", ref value, ref start, ref length);
            m_headerCollection.ReplaceHeader("X-Data-Connection", value);
            MailTools.FindHeader(message, "X-Sql-OnSentSuccess", ref value, ref start, ref length);
            m_headerCollection.ReplaceHeader("X-Sql-OnSentSuccess", value);
            MailTools.FindHeader(message, "X-Sql-OnSentError", ref value, ref start, ref length);
            m_headerCollection.ReplaceHeader("X-Sql-OnSentError", value);
            // The display name is decoded after MailAddress parses the header value, so the stored
            // name is text in m_charset rather than the header's encoded form.
            if (MailTools.FindHeader(message, "From", ref value, ref start, ref length))
            {
                m_from = new MailAddress(value);
                m_from.Name = MailTools.DecodeHeaderText((ByteCursor)m_from.Name, m_charset);
            }
            if (MailTools.FindHeader(message, "Reply-To", ref value, ref start, ref length))
            {
                m_replyTo = new MailAddress(value);
                m_replyTo.Name = MailTools.DecodeHeaderText((ByteCursor)m_replyTo.Name, m_charset);
            }

            // Every To header in the message is collected: after each hit the cursor advances by
            // the matched length and start and length are reset, so two To lines yield both value
            // strings joined by commas in one list for AddressCollection to parse.
            StringBuilder addresses = new StringBuilder();

            ByteCursor cursor = message.Copy();
            while (MailTools.FindHeader(cursor, "To", ref value, ref start, ref length))
            {
                cursor = ByteCursor.Advance(cursor, length);
                start = 0;
                length = 0;
                addresses.Append(value);
                addresses.Append(",");
            }
            m_to = new AddressCollection(addresses.ToString(), true);
            // The builder is emptied between header kinds so that each collection receives only
            // its own addresses.
            addresses.Remove(0, addresses.Length);

            cursor = message.Copy();
            while (MailTools.FindHeader(cursor, "Cc", ref value, ref start, ref length))
            {
                cursor = ByteCursor.Advance(cursor, length);
                start = 0;
                length = 0;
                addresses.Append(value);
                addresses.Append(",");
            }
            m_cc = new AddressCollection(addresses.ToString(), true);
            addresses.Remove(0, addresses.Length);

            cursor = message.Copy();
            while (MailTools.FindHeader(cursor, "bcc", ref value, ref start, ref length))
            {
                cursor = ByteCursor.Advance(cursor, length);
                start = 0;
                length = 0;
                addresses.Append(value);
                addresses.Append(",");
            }
            m_bcc = new AddressCollection(addresses.ToString(), true);
            // Display names in all three lists are decoded in place with m_charset, the same way
            // as for From and Reply-To.
            int count = m_to.Count;
            int idx;
            for (idx = 0; idx < count; idx++)
            {
                MailAddress address = m_to[idx] as MailAddress;
                address.Name = MailTools.DecodeHeaderText((ByteCursor)address.Name, m_charset);
            }
            count = m_cc.Count;
            for (idx = 0; idx < count; idx++)
            {
                MailAddress address = m_cc[idx] as MailAddress;
                address.Name = MailTools.DecodeHeaderText((ByteCursor)address.Name, m_charset);
            }
            count = m_bcc.Count;
            for (idx = 0; idx < count; idx++)
            {
                MailAddress address = m_bcc[idx] as MailAddress;
                address.Name = MailTools.DecodeHeaderText((ByteCursor)address.Name, m_charset);
            }
        }
        ///
        /// <summary>
        /// Load message from RFC822 file    
        /// </summary>
        /// <param name="fileName">RFC822 file</param>
        public void LoadMessage(string fileName)
        {
            // The buffer is sized from stream.Length, and Read is repeated because a single call
            // may return fewer bytes than asked for. The loop stops when the buffer is full or a
            // read returns 0; parsing itself is done by the byte-array overload.
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            Byte[] buffer = new Byte[stream.Length];
            int remaining = (int)stream.Length;
            int offset = 0;
            int read = 0;
            do
            {
                read = 0;
                read = stream.Read(buffer, offset, remaining);
                offset += read;
                remaining -= read;
            } while (read > 0 && remaining > 0);
            stream.Close();

            LoadMessage(buffer);
        }
        private void FlattenParts(MimePartCollection target, MimePartCollection source)
        {
            // Depth-first: a part with children is replaced by its leaves in order, so containers
            // never reach target. For example, [A, M(B, C), D] becomes [A, B, C, D].
            int count = source.Count;

            for (int idx = 0; idx < count; idx++)
            {
                MimePart part = source[idx] as MimePart;
                if (part.MimeParts.Count > 0)
                {
                    FlattenParts(target, part.MimeParts);
                }
                else
                {
                    target.Add(part);
                }
            }
        }
        /// <summary>
        /// Scans body-text parts in order, putting the first plain-text-like part into m_textBody
        /// and the first HTML part into m_htmlBody, and then removes those parts from parts so that
        /// they are not left behind as attachments. Decoding starts with m_charset and switches
        /// whenever a part names a charset that GetEncoding accepts.
        /// </summary>
        private void ExtractBodyText(MimePartCollection parts)
        {
            int count = parts.Count;
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(m_charset);
            bool hasText = false;

            int textIndex = -1, htmlIndex = -1;

            for (int idx = 0; idx < count; idx++)
            {
                MimePart part = parts[idx] as MimePart;

                if (part.IsBodyText == false) continue;

                string contentType = part.Headers.GetValueOfKey("Content-Type").TrimStart();

                // A multipart at index 0 or 1 is searched recursively and always ends this scan;
                // if its children are all consumed, the empty container itself is removed.
                if (idx == 0 || idx == 1)
                {
                    if (String.Compare(contentType, 0, "multipart", 0, "multipart".Length, true) == 0)
                    {
                        ExtractBodyText(part.MimeParts);
                        if (part.MimeParts.Count == 0)
                        {
                            parts.RemoveAt(idx);
                            break;
                        }
                        else
                            break;
                    }
                }

                string charset = "";
                MailTools.GetParameter((ByteCursor)contentType, "charset", ref charset);
                // An unknown charset name makes GetEncoding throw; the exception is swallowed and
                // the previous encoding and m_charset stay in use. A successful switch also
                // changes m_charset for the rest of loading, including the subject.
                if (charset.Length > 0)
                {
                    try
                    {
                        encoding = System.Text.Encoding.GetEncoding(charset);
                        m_charset = charset;
                    }
                    catch (Exception)
                    {
                    }
                }
                // The prefix "text/htm" matches both text/html and text/htm, and the bare "htm"
                // prefix below covers a type given without "text/". Finding HTML ends the scan, so
                // any text part has to come before it.
                if (String.Compare(contentType, 0, "text/htm", 0, "text/htm".Length, true) == 0)
                {
                    byte[] content = part.UnencodeContent;
                    m_htmlBody = encoding.GetString(content, 0, content.Length);
                    htmlIndex = idx;
                    break;
                }
                else if (String.Compare(contentType, 0, "htm", 0, "htm".Length, true) == 0)
                {
                    byte[] content = part.UnencodeContent;
                    m_htmlBody = encoding.GetString(content, 0, content.Length);
                    htmlIndex = idx;
                    break;
                }
                else if (hasText)
                {
                    // Once a text body has been taken, the next body part that is not HTML stops
                    // the scan, so only the first text part is used.
                    break;
                }
                else if (String.Compare(contentType, 0, "text/plain", 0, "text/plain".Length, true) == 0)
                {
                    byte[] content = part.UnencodeContent;

                    m_textBody = encoding.GetString(content, 0, content.Length);
                    hasText = true;
                    textIndex = idx;
                }
                else if (String.Compare(contentType, "text", true) == 0)
                {
                    // A type of exactly "text" counts as plain text. Any other non-empty type
                    // stops the scan, while an empty Content-Type is treated as plain text.
                    byte[] content = part.UnencodeContent;

                    m_textBody = encoding.GetString(content, 0, content.Length);
                    hasText = true;
                    textIndex = idx;
                }
                else if (contentType.Length != 0)
                {
                    // A non-empty type that matches none of the cases ends the scan, so nothing
                    // after it can become a body.
                    break;
                }
                else
                {
                    byte[] content = part.UnencodeContent;

                    m_textBody = encoding.GetString(content, 0, content.Length);
                    hasText = true;
                    textIndex = idx;
                }

            }

            // The text part is removed first. Since the HTML part is always found after it, its
            // index has dropped by one: with text at 0 and HTML at 1, removing index 0 moves the
            // HTML part to index 0, which is htmlIndex - 1.
            if (textIndex != -1)
            {
                parts.RemoveAt(textIndex);
                if (htmlIndex != -1)
                {
                    parts.RemoveAt(htmlIndex - 1);
                }
            }
            else if (htmlIndex != -1)
            {
                parts.RemoveAt(htmlIndex);
            }
        }
        /// <summary>
        /// Looks only at the first top-level part; if that is not body text, nothing is extracted
        /// and every part stays an attachment. A leading multipart is searched through its children
        /// and dropped once emptied; otherwise the top-level list itself is scanned.
        /// </summary>
        private void ExtractBody()
        {
            if (m_mimeParts.Count == 0)
                return;

            MimePart first = m_mimeParts[0] as MimePart;
            if (first.IsBodyText == false)
                return;

            string contentType = first.Headers.GetValueOfKey("Content-Type").TrimStart();
            if (String.Compare(contentType, 0, "multipart", 0, "multipart".Length, true) == 0)
            {
                ExtractBodyText(first.MimeParts);
                if (first.MimeParts.Count == 0)
                {
                    m_mimeParts.RemoveAt(0);
                }
            }
            else
            {
                ExtractBodyText(m_mimeParts);
            }
        }
        /// <summary>
        /// Builds a leaf part from the bytes between data and end, where a null end means the end
        /// of the buffer. Content-Type comes from the caller, Content-Transfer-Encoding from the
        /// part's own headers, and the still-encoded body bytes go into m_encodedContent.
        /// </summary>
        private MimePart CreateMimePart(ByteCursor data, ByteCursor end, string contentType)
        {
            MimePart part = new MimePart();

            string value = contentType;
            if (end == null)
                end = data.Offset(data.Remaining);

            part.Headers.ReplaceHeader("Content-Type", value);
            int start = 0;
            int length = 0;
            if (MailTools.FindHeader(data, "Content-Transfer-Encoding", ref value, ref start, ref length))
            {
                part.Headers.ReplaceHeader("Content-Transfer-Encoding", value);
            }

            ByteCursor body = data.Body();
            byte[] content = null;
            // When Body finds no header/body split, the whole remaining data from data's position
            // is copied as content.
            int size = data.Remaining;
            if (body != null)
            {
                // The size runs from the body start to end, minus the one line break before the
                // boundary line. For example, a body at offset 100 and a boundary at 160 preceded
                // by "\r\n" give 58 bytes; a bare "\n" removes only one byte.
                size = ByteCursor.Distance(end, body);
                end = ByteCursor.Previous(end);
                if (end.Current == '\n')
                {
                    size--;
                    end = ByteCursor.Previous(end);
                    if (end.Current == '\r')
                    {
                        size--;
                    }
                    end = ByteCursor.Next(end);
                }
                end = ByteCursor.Next(end);
                // A size of zero or less leaves m_encodedContent unassigned, so the part has no
                // content.
                if (size > 0)
                {
                    content = new byte[size];
                    Buffer.BlockCopy(body.Buffer, body.Position, content, 0, size);
                    part.m_encodedContent = content;
                }
            }
            else
            {
                content = new byte[size];
                Buffer.BlockCopy(data.Buffer, data.Position, content, 0, size);
                part.m_encodedContent = content;
            }
            return part;
        }
        /// <summary>get MimePart object by specify mime data stream</summary>        
        /// <param name="data">MimePart buffer base position</param>
        /// <param name="end">MimePart content boundary or null</param>
        /// <param name="contentType">Content-Type string</param>
        /// <returns>a MimePart instance</returns>
        ///
        private MimePart CreateAttachmentPart(ByteCursor data, ByteCursor end, string contentType)
        {
            // Takes the same byte range as CreateMimePart, but builds an Attachment and also
            // copies Content-Disposition, Content-Location and Content-Transfer-Encoding. The
            // Content-ID is stored without angle brackets, so "<img1@host>" becomes "img1@host",
            // which BuildMimeTree then uses to decide related grouping.
            Attachment attachment = new Attachment();

            string value = contentType;
            if (end == null)
                end = data.Offset(data.Remaining);

            attachment.Headers.ReplaceHeader("Content-Type", value);
            int start = 0;
            int length = 0;
            if (MailTools.FindHeader(data, "Content-Disposition", ref value, ref start, ref length))
            {
                attachment.Headers.ReplaceHeader("Content-Disposition", value);
            }

            if (MailTools.FindHeader(data, "Content-ID", ref value, ref start, ref length))
            {
                attachment.ContentID = value.Trim("<>".ToCharArray());
            }

            if (MailTools.FindHeader(data, "Content-Location", ref value, ref start, ref length))
            {
                attachment.Headers.ReplaceHeader("Content-Location", value);
            }

            if (MailTools.FindHeader(data, "Content-Transfer-Encoding", ref value, ref start, ref length))
            {
                attachment.Headers.ReplaceHeader("Content-Transfer-Encoding", value);
            }

            ByteCursor body = data.Body();
            byte[] content = null;
            int size = data.Remaining;
            if (body != null)
            {
                size = ByteCursor.Distance(end, body);
                end = ByteCursor.Previous(end);
                if (end.Current == '\n')
                {
                    size--;
                    end = ByteCursor.Previous(end);
                    if (end.Current == '\r')
                    {
                        size--;
                    }
                    end = ByteCursor.Next(end);
                }
                end = ByteCursor.Next(end);
                if (size > 0)
                {
                    content = new byte[size];
                    Buffer.BlockCopy(body.Buffer, body.Position, content, 0, size);
                    attachment.m_encodedContent = content;
                }
            }
            else
            {
                content = new byte[size];
                Buffer.BlockCopy(data.Buffer, data.Position, content, 0, size);
                attachment.m_encodedContent = content;
            }
            return attachment;
        }
        /// <summary>
        /// A part counts as an attachment when its Content-Disposition value equals "attachment"
        /// ignoring case (the whole value is compared), when its Content-Type has a name parameter,
        /// or when it carries a Content-ID or a Content-Location header. Otherwise it is parsed as
        /// a plain MimePart and may become a body.
        /// </summary>
        private bool IsAttachment(ByteCursor data)
        {
            string value = "";
            int start = 0;
            int length = 0;

            if (MailTools.FindHeader(data, "Content-Disposition", ref value, ref start, ref length))
            {
                if (String.Compare(value, "attachment", true) == 0)
                    return true;
            }

            if (MailTools.FindHeader(data, "Content-Type", ref value, ref start, ref length))
            {
                // GetParameter reuses value as its output; the value is not needed afterwards,
                // because the next FindHeader overwrites it.
                if (MailTools.GetParameter((ByteCursor)value, "name", ref value))
                    return true;
            }

            if (MailTools.FindHeader(data, "Content-ID", ref value, ref start, ref length))
            {
                return true;
            }

            if (MailTools.FindHeader(data, "Content-Location", ref value, ref start, ref length))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Data without a multipart Content-Type becomes a single child, either an attachment or a
        /// plain part, under a fresh root. For a multipart, the root gets a new boundary and its
        /// Content-Type is rewritten to use that boundary, so re-encoding never reuses the original
        /// delimiter. The body is cut into sections on lines that start with "--" plus the original
        /// boundary.
        /// </summary>
        private MimePart ParseMimePart(ByteCursor data, ref int level)
        {
            MimePart root = new MimePart();
            ByteCursor cursor = data.Copy();
            string contentType = "";
            int start = 0;
            int length = 0;
            MailTools.FindHeader(cursor, "Content-Type", ref contentType, ref start, ref length);
            if (String.Compare(contentType, 0, "multipart", 0, "multipart".Length, true) != 0)
            {
                if (IsAttachment(data))
                {
                    root.MimeParts.Add(CreateAttachmentPart(data, null, contentType));
                }
                else
                {
                    root.MimeParts.Add(CreateMimePart(data, null, contentType));
                }
                return root;
            }
            root = new MimePart();
            string boundary = "";
            MailTools.GetParameter((ByteCursor)contentType, "boundary", ref boundary);
            // The template's "{0}" takes the nesting number. For example,
            // "----=MailPart000{0}_0010_ABCDEF12" with level 1 becomes
            // "----=MailPart0001_0010_ABCDEF12".
            root.Boundary = string.Format(m_mimeSplitor, level);
            contentType = contentType.Replace(boundary, root.Boundary);
            root.Headers.ReplaceHeader("Content-Type", contentType);
            // level is passed by reference, so nested and later multiparts keep counting up; a
            // message with two nested multiparts uses 1, 2 and 3.
            level = level + 1;
            boundary = boundary.Insert(0, "--");
            // Delimiters longer than 1024 characters are cut, and lines are then matched on that
            // prefix only.
            int maxLength = 1024;
            if (boundary.Length > maxLength)
            {
                boundary = boundary.Substring(0, maxLength);
            }
            ByteCursor line = cursor.Copy();
            ByteCursor partStart = null;
            while ((line = line.NextLine()) != null)
            {
                // Only boundary.Length bytes are compared, so the closing "--boundary--" line also
                // matches. The first match only marks where the first section starts.
                if (ByteCursor.Compare(line, boundary, boundary.Length) == 0)
                {
                    if (partStart == null)
                    {
                        partStart = line.Copy();
                    }
                    else
                    {
                        // Each section's own Content-Type decides whether it recurses, becomes an
                        // Attachment or becomes a plain MimePart; the current delimiter line is
                        // passed as the section's end.
                        MailTools.FindHeader(partStart, "Content-Type", ref contentType, ref start, ref length);
                        if (String.Compare(contentType, 0, "multipart", 0, "multipart".Length, true) == 0)
                        {
                            root.MimeParts.Add(ParseMimePart(partStart.Copy(), ref level));
                        }
                        else if (IsAttachment(partStart))
                        {
                            root.MimeParts.Add(CreateAttachmentPart(partStart, line, contentType));
                        }
                        else
                        {
                            root.MimeParts.Add(CreateMimePart(partStart, line, contentType));
                        }
                        partStart = null;
                        // Two dashes right after the delimiter mark the closing line, which ends
                        // parsing. Otherwise this delimiter also opens the next section.
                        if (ByteCursor.CompareIgnoreCase(ByteCursor.Advance(line.Copy(), boundary.Length), "--", "--".Length) == 0)
                            break;
                        partStart = line.Copy();
                    }
                }
            }
            // A section that is still open when the lines run out is added as a plain MimePart.
            // line is null here in that case, so CreateMimePart reads to the end of the buffer.
            if (partStart != null)
            {
                MailTools.FindHeader(partStart, "Content-Type", ref contentType, ref start, ref length);
                root.MimeParts.Add(CreateMimePart(partStart, line, contentType));
            }
            return root;
        }
        ///
        /// <summary>
        /// Remove attachment
        /// </summary>
        /// <param name="fileName">attachment name</param>
        ///
        public void RemoveAttachment(string fileName)
        {
            // Removes only the first part whose Name matches fileName ignoring case; when nothing
            // matches, the list is left unchanged.
            int idx = 0, count = m_mimeParts.Count;
            for (idx = 0; idx < count; idx++)
            {
                MimePart attach = m_mimeParts[idx] as MimePart;
                if (String.Compare(attach.Name, fileName, true) == 0)
                {
                    m_mimeParts.RemoveAt(idx);
                    return;
                }
            }
        }
        ///
        /// <summary>
        /// Remove all attachment
        /// </summary>
        ///
        public void ClearAttachments()
        {
            // Parts added by LoadMessage or ImportHtml live in the same list, so they are removed
            // too.
            m_mimeParts.Clear();
        }
        /// <summary>
        /// Crops the text to the span between "&lt;body" and "&lt;/body" when those are present;
        /// the opening tag left at the start is removed with all other "&lt;...&gt;" tags, and
        /// "&amp;nbsp;" becomes a space. For example,
        /// "&lt;html&gt;&lt;body&gt;&lt;p&gt;Hi&amp;nbsp;there&lt;/p&gt;&lt;/body&gt;&lt;/html&gt;"
        /// yields "Hi there". Other entities are left as they are.
        /// </summary>
        private string HtmlToText(string html)
        {
            string text = html;

            int pos = IndexOfIgnoreCase(text, "<body");
            if (pos != -1)
            {
                text = text.Substring(pos);
            }
            pos = IndexOfIgnoreCase(text, "</body");
            if (pos != -1)
            {
                text = text.Substring(0, pos);
            }
            System.Text.RegularExpressions.Regex tagRegex = new System.Text.RegularExpressions.Regex("<[^>]*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
            text = tagRegex.Replace(text, "");
            text = text.Replace("&nbsp;", " ");
            return text;
        }
        /// <summary>
        /// Finds candidate positions with IndexOfAny on the first character in both cases, then
        /// checks the full value with a case-insensitive compare. It returns -1 for an empty value
        /// or when there is no match. For "&lt;BODY&gt;" and "&lt;body", '&lt;' is not a letter, so
        /// only '&lt;' is searched, and index 0 matches.
        /// </summary>
        private int IndexOfIgnoreCase(string source, string value)
        {
            if (value.Length == 0)
                return -1;

            char first = value[0];
            char[] firstChars = null;
            if (Char.IsLetter(first))
            {
                firstChars = new char[2];
                char other = Char.IsLower(first) ? Char.ToUpper(first) : Char.ToLower(first);
                firstChars[0] = first;
                firstChars[1] = other;
            }
            else
            {
                firstChars = new char[1];
                firstChars[0] = first;
            }
            int startIndex = 0;
            while (startIndex >= 0)
            {
                startIndex = source.IndexOfAny(firstChars, startIndex);
                if (startIndex < 0)
                    break;
                if (String.Compare(source, startIndex, value, 0, value.Length, true) == 0)
                {
                    break;
                }
                else
                {
                    startIndex++;
                    if (startIndex >= source.Length)
                    {
                        startIndex = -1;
                        break;
                    }
                }
            }
            return startIndex;
        }
        /// <summary>
        /// Turns a lone CR or a lone LF into CRLF and keeps existing CRLF pairs. For example,
        /// "a\rb\nc\r\nd" becomes "a\r\nb\r\nc\r\nd": the CR branch writes CRLF and skips an LF
        /// that directly follows it.
        /// </summary>
        private string NormalizeLineBreaks(string text)
        {
            TextBuffer sb = new TextBuffer();
            int pos = 0;
            int length = text.Length;
            while (pos < length)
            {
                char ch = text[pos];
                if (ch == '\r')
                {
                    pos++;
                    if (pos == length)
                    {
                        sb.Append("\r\n");
                        break;
                    }
                    else
                    {
                        sb.Append("\r\n");
                        if (text[pos] == '\n')
                        {
                            pos++;
                        }
                    }
                }
                else if (ch == '\n')
                {
                    if (pos == 0)
                    {
                        sb.Append("\r\n");
                        pos++;
                    }
                    else if (text[pos - 1] != '\r')
                    {
                        sb.Append("\r\n");
                        pos++;
                    }
                    else
                    {
                        sb.Append("\n");
                        pos++;
                    }
                }
                else
                {
                    sb.Append(ch);
                    pos++;
                }
            }

            return sb.ToString();
        }
        /// <summary>get default mime splitor</summary>
        /// <param name="style">Email client similar style</param>
        /// <returns>a string mime splitor</returns>
        ///
        private static string CreateMimeSplitor(MailStyle style)
        {

            // Returns a boundary template with a "{0}" slot that callers fill through
            // string.Format with a nesting number. The varying part is taken, uppercased, from a
            // message ID generated from the current ticks with an empty seed, after dropping its
            // first character. Styles other than EASendMailStyle use two 8-character groups from
            // positions 0 and 9, so that ID must have at least 17 characters after the first.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            string seed = "";
            DateTime now = DateTime.Now;

            string id = MailTools.CreateMessageId(seed, MailStyle.EASendMailStyle, now.Ticks, 0);
            id = id.Substring(1);

            if (style == MailStyle.EASendMailStyle)
            {
                sb.Append("----=MailPart000{0}_0010_");
                sb.Append(id.Substring(0, 8).ToUpper());
            }
            else
            {
                sb.Append("----=_NextPart_000_000{0}_");
                sb.Append(id.Substring(0, 8).ToUpper());
                sb.Append(".");
                sb.Append(id.Substring(9, 8).ToUpper());
            }

            return sb.ToString();

        }
        /// <summary>clear all field of current instance</summary>
        public void Reset()
        {
            // From, ReplyTo, Headers, Style, Priority, Charset and MimeSplitor are kept. Taking a
            // new date also changes the ticks that MessageID is built from.
            To.Clear();
            Bcc.Clear();
            Cc.Clear();
            MimeParts.Clear();

            m_date = DateTime.Now;
            ResetMessageID();

            Subject = "";
            TextBody = "";
            HtmlBody = "";
        }
        /// <summary>
        /// Mailer property for agent name or software name.It will display X-Mailer field in mail header.
        /// </summary>  
        public string Mailer
        {
            get
            {
                return m_mailer;
            }
            set
            {
                // A null value throws NullReferenceException rather than the ArgumentNullException
                // thrown by the other setters. UpdatePriorityHeaders then rewrites X-Mailer for
                // EASendMailStyle at once.
                if (value == null)
                    throw new NullReferenceException();
                m_mailer = value;
                UpdatePriorityHeaders();
            }
        }
        /// <summary>when send mail, will reset the message id automatically</summary>
        public DateTime Date
        {
            get
            {
                return m_date;
            }
            set
            {
                // A new date also reseeds the message-ID ticks and takes a new counter value, so
                // MessageID always follows Date.
                m_date = value;
                ResetMessageID();
            }
        }
        /// <summary>
        /// Shared by every instance and changed only under the type lock in ResetMessageID. Its
        /// values run 1, 2, …, 1000, then 0, then 1 again.
        /// </summary>
        private static int s_messageCount = 0;
        /// <summary>
        /// This instance's copy of the shared counter, taken at its latest ResetMessageID;
        /// MessageID combines it with m_messageTicks.
        /// </summary>
        private int m_messageCount;
        /// <summary>
        /// Increase the ID of current mail in local computer.
        /// </summary>
        public void ResetMessageID()
        {
            // The ticks come from m_date, not from the clock, so two messages with the same Date
            // differ only through the counter.
            m_messageTicks = m_date.Ticks;

            // The lock makes the wrap test, the increment and the copy one step, so concurrent
            // instances cannot read the same counter value.
            lock (typeof(SmtpMail))
            {
                if (s_messageCount > 999)
                    s_messageCount = 0;
                else
                    s_messageCount++;
                m_messageCount = s_messageCount;
            }
        }
        /// <summary>System generate a globbally unique ID that can be used to uniquely identify the mail</summary>  
        public string MessageID
        {
            get
            {
                string messageid = "";
                // OutlookStyle passes the whole From address to CreateMessageId; every other style
                // passes only the text after the last '@', or the whole address when there is no
                // '@'.
                if (Style == MailStyle.OutlookStyle)
                {
                    messageid = MailTools.CreateMessageId(From.Address, Style, m_messageTicks, m_messageCount);
                }
                else
                {
                    string domain = From.Address;
                    int pos = domain.LastIndexOf('@');
                    if (pos != -1)
                        domain = domain.Substring(pos + 1);
                    messageid = MailTools.CreateMessageId(domain, Style, m_messageTicks, m_messageCount);
                }
                // The following generates equal "OutlookStyle" composite message id.                            
                if (Style == MailStyle.OutlookExpressStyle)
                {
                    // For OutlookExpressStyle, characters 5 through 12 of the generated ID are
                    // replaced with an 8-digit hex value computed as c1 + c0 × (seconds since 1970
                    // at m_date). With ticks divided by 10,000,000 per second, 1,000,000,000
                    // seconds gives 27,111,902.83 + 2,328,306.44 ≈ 29,440,209, written as
                    // "01c138d1". The generated ID must be at least 13 characters long.
                    DateTime startTime = new DateTime(1970, 01, 01, 0, 0, 0, 0);
                    long startTimeTick = startTime.Ticks;
                    long elapsedSeconds = (m_date.Ticks - startTimeTick) / (long)1e7;
                    double c0 = 2.32830643653870E-03;
                    double c1 = 2.71119028329849E+07;
                    long linearTime = (long)(c1 + (c0 * elapsedSeconds));
                    string timeStr = linearTime.ToString("x8");
                    string msgIdStr = messageid.Substring(0, 5);
                    msgIdStr += timeStr;
                    msgIdStr += messageid.Substring(13);
                    messageid = msgIdStr;
                }
                return messageid;
            }
        }
        /// <summary>
        /// Patches the priority-related headers for the current style without rebuilding the
        /// others. The two Outlook-related styles write whole "Name: value" lines, and return
        /// before the X-Mailer logic, so Mailer has no effect on their headers here.
        /// </summary>
        private void UpdatePriorityHeaders()
        {
            if (m_style == MailStyle.OutlookExpressStyle)
            {
                switch (m_priority)
                {
                    case MailPriority.High:
                        Headers.ReplaceHeader("X-Priority: 1");
                        Headers.ReplaceHeader("X-MSMail-Priority: High");
                        break;
                    case MailPriority.Normal:
                        Headers.ReplaceHeader("X-Priority: 3");
                        Headers.ReplaceHeader("X-MSMail-Priority: Normal");
                        break;
                    case MailPriority.Low:
                        Headers.ReplaceHeader("X-Priority: 5");
                        Headers.ReplaceHeader("X-MSMail-Priority: Low");
                        break;
                }
                return;
            }


            if (m_style == MailStyle.OutlookStyle)
            {
                switch (m_priority)
                {
                    case MailPriority.High:
                        Headers.ReplaceHeader("X-Priority: 1 (Highest)");
                        Headers.ReplaceHeader("X-MSMail-Priority: High");
                        Headers.ReplaceHeader("Importance: High");
                        break;
                    case MailPriority.Normal:
                        Headers.ReplaceHeader("X-Priority: 3 (Normal)");
                        Headers.ReplaceHeader("X-MSMail-Priority: Normal");
                        Headers.ReplaceHeader("Importance: Normal");
                        break;
                    case MailPriority.Low:
                        Headers.ReplaceHeader("X-Priority: 5 (Lowest)");
                        Headers.ReplaceHeader("X-MSMail-Priority: Low");
                        Headers.ReplaceHeader("Importance: Low");
                        break;
                }
                return;
            }

            // set the X-Mailer header field when user specified the non-default priority setting

            string mailer = m_mailer;

            // For EASendMailStyle, a High or Low priority always writes X-Priority together with
            // an X-Mailer value, falling back to a built-in name when Mailer is empty.
            switch (m_priority)
            {
                case MailPriority.High:
                    if (mailer.Length == 0)
                        mailer = "EASendMail Component";

                    Headers.ReplaceHeader("X-Priority: 1");    // the priority header line 
                    Headers.ReplaceHeader("X-Mailer", mailer);   // the user agent
                    return;
                case MailPriority.Normal:
                    // Normal priority with an empty Mailer blanks both X-Priority and X-Mailer.
                    // With a Mailer set, it writes "3" and that name.
                    if (mailer.Length == 0)
                    {
                        Headers.ReplaceHeader("X-Priority:");    // the priority header line 
                        Headers.ReplaceHeader("X-Mailer:");
                    }
                    else
                    {
                        Headers.ReplaceHeader("X-Priority: 3");    // the priority header line 
                        Headers.ReplaceHeader("X-Mailer", mailer);   // the user agent
                    }
                    return;
                case MailPriority.Low:
                    if (mailer.Length == 0)
                        mailer = "EASendMail Component";

                    Headers.ReplaceHeader("X-Priority: 5");    // the priority header line 
                    Headers.ReplaceHeader("X-Mailer", mailer);   // the user agent
                    return;
            }
        }
        /// <summary>Get all recipient list including email address in To, Cc and Bcc</summary>
        public AddressCollection Recipients
        {
            get
            {
                // Builds a new collection on each call, in To, Cc, Bcc order. Adding to or
                // removing from the result does not change the message's own lists.
                AddressCollection vNum = new AddressCollection();
                vNum.AddRange(To);
                vNum.AddRange(Cc);
                vNum.AddRange(Bcc);
                return vNum;
            }
        }
        /// <summary>
        /// Default AutoTextBody property is true, and delivery component will convert HMTL body to text body if user did not provide text body.
        /// </summary>   
        public bool AutoTextBody
        {
            // BuildMimeTree uses this only when HtmlBody is non-empty and TextBody is empty. The
            // derived text is stored in TextBody, so later encodings reuse it even if HtmlBody
            // changes afterwards.
            get
            {
                return m_autoTextBody;
            }
            set
            {
                m_autoTextBody = value;
            }
        }

        /// <summary>
        /// MIME boundary can be specified manually, but the user-defined string is not safe because it is very easy to conflict to actual MIME data. 
        /// </summary>
        public string MimeSplitor
        {
            get
            {
                return m_mimeSplitor;
            }
            // Callers fill the value through string.Format with a nesting number (0, 1 or 2 when
            // encoding, the parse level when loading). A value without a "{0}" slot therefore
            // gives every level the same boundary. Setting Style replaces this value.
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("MimeSplitor");
                m_mimeSplitor = value;
            }
        }
        /// <summary>
        /// Default Priority property is Normal, and specify the priority normal.It will set X-Priority field in mail header.
        /// </summary>  
        public MailPriority Priority
        {
            get
            {
                return m_priority;
            }
            set
            {
                // The headers are patched immediately, so the new priority is in Headers before
                // the next encoding.
                m_priority = value;
                UpdatePriorityHeaders();
            }
        }
        /// <summary>
        /// Default Style property is EASendMailStyle, and specify the mail object behavior like some of the popular mail software.The component will reset the mail header fields following specific mail software.
        /// </summary>    
        public MailStyle Style
        {
            get
            {
                return m_style;
            }
            set
            {
                // Rebuilding the headers discards every value stored in Headers, and the boundary
                // template is regenerated, replacing a custom MimeSplitor. Set Style before
                // customizing either.
                m_style = value;
                ResetHeaders(m_style);
                m_mimeSplitor = CreateMimeSplitor(m_style);
            }
        }
        /// <summary>
        /// Default TransferEncoding property is EncodingQuotedPrintable
        /// </summary>
        public TransferEncodingType TransferEncoding
        {
            get
            {
                // BuildMimeTree applies this to every body part it creates. Base64 also skips
                // line-break normalization, so bodies are encoded with their line breaks as given.
                return m_transferEncoding;
            }
            set
            {
                m_transferEncoding = value;
            }
        }
        /// <summary>
        /// Default HeaderEncoding property is EncodingAuto
        /// </summary>
        public HeaderEncodingType HeaderEncoding
        {
            get
            {
                // BuildHeaders uses this when it encodes From, Reply-To, To, Cc and the subject.
                return m_headerEncoding;
            }
            set
            {
                m_headerEncoding = value;
            }
        }
        /// <summary>
        /// Match evaluator for &lt;link&gt; tags: reads the file named by group 1, resolved against
        /// m_basePath and decoded with m_charset, and replaces the whole tag with an inline
        /// &lt;style&gt; block. Any failure, such as a missing file or an unknown charset, returns
        /// the original tag unchanged.
        /// </summary>
        private string ImportCssMatch(System.Text.RegularExpressions.Match match)
        {
            string trimChars = "\"' \t\r\n";
            string address = match.Groups[1].Value.Trim(trimChars.ToCharArray());
            string fullPath = MailTools.CombinePath(address, m_basePath);
            string result = match.Value;
            try
            {
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(m_charset);
                result = MailTools.ReadFile(fullPath, encoding);
                result = "<style>\r\n" + result + "</style>\r\n";
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// ImportHtmlBody method will replace the image place folder and import images into email body.
        /// </summary>
        /// <param name="match">importing file stream and position</param>
        /// <returns></returns>
        private string ImportHtmlMatch(System.Text.RegularExpressions.Match match)
        {
            // Both import passes use this evaluator, so ImportHtml sets m_importCss before each
            // Replace to route <link> matches to ImportCssMatch.
            if (m_importCss)
                return ImportCssMatch(match);

            string trimChars = "\"' \t\r\n";
            string value = match.Value;
            string address = match.Groups[1].Value.Trim(trimChars.ToCharArray());
            string path = address;
            bool throwOnError = (m_importOptions & ImportHtmlBodyOptions.ErrorThrowException) == ImportHtmlBodyOptions.ErrorThrowException;
            bool import = true;
            string httpPrefix = "http";
            string key = MailTools.GetFileName(address);
            if (String.Compare(path, 0, "file://", 0, "file://".Length, true) == 0)
            {
                path = path.Substring("file://".Length);
                int idx = 0;
                for (idx = 0; idx < path.Length; idx++)
                {
                    if (path[idx] != '\\' && path[idx] != '/')
                        break;
                }
                if (idx > 0)
                    path = path.Substring(idx);
                path = path.Replace("/", "\\");
            }
            string fullPath = MailTools.CombinePath(path, m_basePath);
            // A path counts as remote when the combined path starts with "http" ignoring case,
            // which also covers https. Without ImportHttpPictures remote images are skipped, and
            // without ImportLocalPictures local images are skipped; a skipped image returns the
            // matched text unchanged.
            if ((m_importOptions & ImportHtmlBodyOptions.ImportHttpPictures) != ImportHtmlBodyOptions.ImportHttpPictures)
            {
                if (String.Compare(fullPath, 0, httpPrefix, 0, httpPrefix.Length, true) == 0)
                    import = false;
            }
            if ((m_importOptions & ImportHtmlBodyOptions.ImportLocalPictures) != ImportHtmlBodyOptions.ImportLocalPictures)
            {
                if (String.Compare(fullPath, 0, httpPrefix, 0, httpPrefix.Length, true) != 0)
                    import = false;
            }
            if (import == false)
            {
                return value;
            }

            // key is the file-name part of the address. When MimeParts already has an attachment
            // found by that key, it is reused, so an image referenced several times is embedded
            // only once.
            int index = MimeParts.ExistAttachment(key);
            Attachment attachment = null;
            if (index == -1)
            {
                attachment = new Attachment();
                attachment.Charset = m_charset;
                try
                {
                    // "&amp;" in the attribute text is turned back into "&" before the file is
                    // loaded.
                    string file = fullPath.Replace("&amp;", "&");
                    attachment.Load(file);
                }
                catch (Exception e)
                {
                    // Load failures are rethrown only when ErrorThrowException is set. Otherwise
                    // the tag stays as written and no attachment is added.
                    if (throwOnError)
                        throw e;
                    else
                        return value;
                }
                MimeParts.Add(attachment);
            }
            else
            {
                // has the same attachment
                attachment = MimeParts[index] as Attachment;
            }
            // A Content-ID is generated only once per attachment, from the cleaned, uppercased
            // computer name ("host" when the name lookup fails), Style and the match position in
            // the HTML. The native buffer is freed as soon as the name has been read.
            if (attachment.ContentID.Length == 0)
            {
                UInt32 size = 256;
                IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)size + 1);
                bool fRet = MailTools.GetComputerNameW(intPtr, ref size);
                string host = "host";
                if (fRet && size > 0)
                {
                    host = System.Runtime.InteropServices.Marshal.PtrToStringUni(intPtr);
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal(intPtr);
                host = MailTools.CleanHostName(host);
                host = host.ToUpper();
                attachment.ContentID = MailTools.CreateContentId(host, Style, match.Index);
            }
            // Every occurrence of the address text inside the matched tag is replaced, so
            // src="logo.png" becomes src="cid:" followed by the attachment's Content-ID.
            string result = value.Replace(address, "cid:" + attachment.ContentID);
            return result;
        }
        ///<summary>
        /// ImportHtmlBody method imports html from HTML string.
        /// </summary>
        /// <param name="source">HTML string.</param>        
        /// <param name="basePath">base absolute path for links</param>         
        /// <param name="options">options for import html</param>   
        ///
        public void ImportHtml(string source, string basePath, ImportHtmlBodyOptions options)
        {
            // Images are imported only when ImportLocalPictures or ImportHttpPictures is set: img
            // src values are rewritten first, then background attributes, both through
            // ImportHtmlMatch. Stylesheet links are inlined afterwards when ImportCss is set. The
            // result replaces m_htmlBody, and m_basePath keeps the given base for the evaluators.
            m_importCss = false;   // no css support
            m_importOptions = options;
            bool isImport = false;

            if ((options & ImportHtmlBodyOptions.ImportLocalPictures) == ImportHtmlBodyOptions.ImportLocalPictures)
            {
                isImport = true;
            }
            else if ((options & ImportHtmlBodyOptions.ImportHttpPictures) == ImportHtmlBodyOptions.ImportHttpPictures)
            {
                isImport = true;
            }

            m_basePath = basePath;

            if (isImport == true)
            {
                // Group 1 captures either a double-quoted value or an unquoted run that ends at
                // whitespace or an angle bracket; ImportHtmlMatch trims the quotes.
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("<img[^>]*src[ \t\r\n]*=[ \t\r\n]*(\"[^\"]*\"|[^ \t\r\n><]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
                System.Text.RegularExpressions.MatchEvaluator me;
                me = new System.Text.RegularExpressions.MatchEvaluator(this.ImportHtmlMatch);
                m_importCss = false;   // no css support
                source = r.Replace(source, me);
                // The background pass runs on the output of the img pass, so both rewrites end up
                // in m_htmlBody.
                r = new System.Text.RegularExpressions.Regex("background[ \t\r\n]*=[ \t\r\n]*(\"[^\"]*\"|[^ \t\r\n><]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
                m_htmlBody = r.Replace(source, me);
            }
            else
            {
                m_htmlBody = source;
            }
            // The CSS pass runs on m_htmlBody, so it sees the image rewrites, or the untouched
            // source when no image option was set.
            if ((options & ImportHtmlBodyOptions.ImportCss) == ImportHtmlBodyOptions.ImportCss)
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("<link[^>]*href[ \t\r\n]*=[ \t\r\n]*(\"[^\"]*\"|[^ \t\r\n><]*)[^>]*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);
                System.Text.RegularExpressions.MatchEvaluator me;
                me = new System.Text.RegularExpressions.MatchEvaluator(this.ImportHtmlMatch);
                // ImportHtmlMatch reads this flag for each match, so it must be true before
                // Replace runs; it stays true until the next ImportHtml call resets it.
                m_importCss = true;   // css support
                m_htmlBody = r.Replace(m_htmlBody, me);
            }
        }
        public void SaveAs(string fileName, bool overwrite)
        {
            CheckLicense();

            // With overwrite true, FileMode.Create truncates an existing file. With false,
            // CreateNew throws when the file already exists. The bytes written are those of
            // EncodedContent, including any signing, encryption and DomainKey headers.
            FileStream stream = overwrite ? new FileStream(fileName, FileMode.Create, FileAccess.Write) : new FileStream(fileName, FileMode.CreateNew, FileAccess.Write);
            try
            {
                byte[] content = EncodedContent;
                stream.Write(content, 0, content.Length);
                stream.Close();
            }
            catch (Exception e)
            {
                stream.Close();
                throw e;
            }
        }
        /// <summary>
        /// Writes part into data at pos and advances pos, replacing data with a larger array
        /// whenever a chunk does not fit. For the top level (isRFC822), the BuildHeaders output
        /// comes first, split around its Content-Type: the headers before it, then the part's own
        /// headers, then the message headers after it. The part's Content-Type thus takes the
        /// placeholder's position.
        /// </summary>
        private void WriteMimePart(MimePart part, bool isRFC822, ref byte[] data, ref int pos)
        {
            byte[] content = new byte[0];
            byte[] newBuffer = null;

            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(m_charset);

            int contentTypeIndex = -1;

            if (isRFC822)
            {
                // we don't accept content-type attribute in the Header field           
                // we directly set the content-type attribute in our header object.       

                HeaderCollection headers = BuildHeaders();
                contentTypeIndex = headers.SearchKey("Content-Type");
                if (contentTypeIndex == -1)
                {
                    content = encoding.GetBytes(headers.ToString());
                    // Each growth step allocates exactly pos plus the chunk length and keeps the
                    // first pos bytes. Because data is passed by reference, the caller ends up
                    // with the final array.
                    if (content.Length + pos > data.Length)
                    {
                        newBuffer = new byte[content.Length + pos];
                        Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                        data = newBuffer;
                        newBuffer = null;
                    }
                    Buffer.BlockCopy(content, 0, data, pos, content.Length);
                    pos = pos + content.Length;
                }
                else
                {
                    content = encoding.GetBytes(headers.ToString(0, contentTypeIndex));
                    if (content.Length + pos > data.Length)
                    {
                        newBuffer = new byte[content.Length + pos];
                        Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                        data = newBuffer;
                        newBuffer = null;
                    }
                    Buffer.BlockCopy(content, 0, data, pos, content.Length);
                    pos = pos + content.Length;
                }
            }

            content = encoding.GetBytes(part.Headers.ToString());
            if (content.Length + pos > data.Length)
            {
                newBuffer = new byte[content.Length + pos];
                Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                data = newBuffer;
                newBuffer = null;
            }
            Buffer.BlockCopy(content, 0, data, pos, content.Length);
            pos = pos + content.Length;

            // The headers after Content-Type are taken from Headers itself, not from the copy
            // built by BuildHeaders.
            if (contentTypeIndex != -1)
            {
                content = encoding.GetBytes(Headers.ToString(contentTypeIndex + 1, Headers.Count));
                if (content.Length + pos > data.Length)
                {
                    newBuffer = new byte[content.Length + pos];
                    Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                    data = newBuffer;
                    newBuffer = null;
                }
                Buffer.BlockCopy(content, 0, data, pos, content.Length);
                pos = pos + content.Length;
            }

            // This empty line ends the header block.
            content = encoding.GetBytes(MailTools.CrLf);
            if (content.Length + pos > data.Length)
            {
                newBuffer = new byte[content.Length + pos];
                Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                data = newBuffer;
                newBuffer = null;
            }
            Buffer.BlockCopy(content, 0, data, pos, content.Length);
            pos = pos + content.Length;

            MimePartCollection childs = part.MimeParts;
            // A leaf writes its EncodedContent directly after the blank line and returns. The CRLF
            // that follows it comes from the parent's loop, not from here.
            if (childs.Count == 0)
            {
                content = part.EncodedContent;
                if (content.Length + pos > data.Length)
                {
                    newBuffer = new byte[content.Length + pos];
                    Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                    data = newBuffer;
                    newBuffer = null;
                }
                Buffer.BlockCopy(content, 0, data, pos, content.Length);
                pos = pos + content.Length;
                return;
            }

            // The multipart preamble and its blank line are written only at message level, never
            // inside nested parts.
            if (isRFC822)
            {
                content = encoding.GetBytes(string.Format("This is a multi-part message in MIME format.{0}{1}", MailTools.CrLf, MailTools.CrLf));
                if (content.Length + pos > data.Length)
                {
                    newBuffer = new byte[content.Length + pos];
                    Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                    data = newBuffer;
                    newBuffer = null;
                }
                Buffer.BlockCopy(content, 0, data, pos, content.Length);
                pos = pos + content.Length;
            }

            int idx = 0, count = childs.Count;

            for (idx = 0; idx < count; idx++)
            {
                // Each child is framed by "--" plus the boundary and CRLF before it, and by CRLF
                // after it. The closing "--boundary--" line comes after the last child.
                content = encoding.GetBytes(string.Format("--{0}{1}", part.Boundary, MailTools.CrLf));
                if (content.Length + pos > data.Length)
                {
                    newBuffer = new byte[content.Length + pos];
                    Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                    data = newBuffer;
                    newBuffer = null;
                }
                Buffer.BlockCopy(content, 0, data, pos, content.Length);
                pos = pos + content.Length;

                WriteMimePart(childs[idx] as MimePart, false, ref data, ref pos);

                content = encoding.GetBytes(MailTools.CrLf);
                if (content.Length + pos > data.Length)
                {
                    newBuffer = new byte[content.Length + pos];
                    Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                    data = newBuffer;
                    newBuffer = null;
                }
                Buffer.BlockCopy(content, 0, data, pos, content.Length);
                pos = pos + content.Length;
            }
            content = encoding.GetBytes(string.Format("--{0}--{1}", part.Boundary, MailTools.CrLf));
            if (content.Length + pos > data.Length)
            {
                newBuffer = new byte[content.Length + pos];
                Buffer.BlockCopy(data, 0, newBuffer, 0, pos);
                data = newBuffer;
                newBuffer = null;
            }
            Buffer.BlockCopy(content, 0, data, pos, content.Length);
            pos = pos + content.Length;
        }

        private HeaderCollection BuildHeaders()
        {
            // Works on a copy, so Headers keeps its empty placeholders and every encoding derives
            // them again from the properties. Only empty values are filled, so a value stored in
            // Headers beats the matching property. Reply-To is added only when ReplyTo has an
            // address, and Bcc is never filled here.
            HeaderCollection headers = Headers.Copy();

            // check "From: user@domain.com\r\n"
            if (headers.GetValueOfKey("From").Length == 0)
            {
                // The address is encoded with HeaderEncoding and m_charset, which is also how the
                // Reply-To, To and Cc values below are produced.
                headers.ReplaceHeader(new HeaderItem("From", From.ToEncodedString(HeaderEncoding, m_charset)));
            }

            if (headers.GetValueOfKey("Reply-To").Length == 0 && ReplyTo.Address.Length > 0)
            {
                headers.ReplaceHeader(new HeaderItem("Reply-To", ReplyTo.ToEncodedString(HeaderEncoding, m_charset)));
            }

            //check "To: user@domain.com\r\n"
            if (headers.GetValueOfKey("To").Length == 0)
            {
                headers.ReplaceHeader(new HeaderItem("To", To.ToEncodedString(HeaderEncoding, m_charset)));
            }

            //check "Cc: user@domain.com\r\n"        
            if (headers.GetValueOfKey("Cc").Length == 0)
            {
                headers.ReplaceHeader(new HeaderItem("Cc", Cc.ToEncodedString(HeaderEncoding, m_charset)));
            }

            //check "Subject: Text\r\n"
            if (headers.GetValueOfKey("Subject").Length == 0)
            {
                string title = Subject;
                if (!m_licensed)
                {
                    title += MailTools.v("");
                }
                headers.ReplaceHeader(new HeaderItem("Subject", MailTools.EncodeHeaderText(title, m_charset, HeaderEncoding)));
            }
            // MessageID is computed on demand from the From address, Style, m_messageTicks and the
            // counter, so changing From before encoding changes the ID.
            if (headers.GetValueOfKey("Message-ID").Length == 0)
            {
                string messageid = MessageID;
                headers.ReplaceHeader("Message-ID", messageid);
            }
            //check "Date: Text\r\n"
            if (headers.GetValueOfKey("Date").Length == 0)
            {
                // The en-US culture keeps day and month names in English whatever the current
                // culture. "zzz" gives an offset such as "+08:00", and removing the character
                // three places from the end drops its colon, giving "+0800".
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
                string date = m_date.ToString("ddd, dd MMM yyyy HH:mm:ss zzz", provider); 
                date = date.Remove(date.Length - 3, 1);
                headers.ReplaceHeader("Date", date);
            }

            // The DomainKey settings path is blanked so it is not written into the message.
            // EncodedContent reads it from Headers before this point.
            headers.ReplaceHeader("X-DK-File", "");
            return headers;
        }

        /// <summary>
        /// Returns the size of the encoded message part.
        /// </summary>
        /// <returns>how many bytes of entire message text</returns>
        private int GetEncodedLength(MimePart part, bool isRFC822)
        {
            // Mirrors WriteMimePart step by step: the top-level headers split around Content-Type,
            // the part's headers, the blank line, and then either the leaf's EncodedLength or the
            // preamble, children and closing line. For a container with a 30-character boundary
            // and two leaf children, the framing adds 2+30+2+2 bytes per child plus 2+30+2+2 bytes
            // for the closing line.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(m_charset);
            int length = 0;

            int contentTypeIndex = -1;

            if (isRFC822)
            {
                HeaderCollection headers = BuildHeaders();
                contentTypeIndex = headers.SearchKey("Content-Type");
                if (contentTypeIndex == -1)
                {
                    length += encoding.GetBytes(headers.ToString()).Length;
                }
                else
                {
                    length += encoding.GetBytes(headers.ToString(0, contentTypeIndex)).Length;
                }
            }

            length += part.Headers.ToString().Length;
            if (contentTypeIndex != -1)
            {
                length += Headers.ToString(contentTypeIndex + 1, Headers.Count).Length;
            }
            length += MailTools.CrLf.Length;

            MimePartCollection childs = part.MimeParts;
            if (childs.Count == 0)
            {
                length += part.EncodedLength;
                return length;
            }

            if (isRFC822)
            {
                // The literal ends in one CRLF and another is added, matching the two CRLFs in
                // WriteMimePart's format string.
                length += "This is a multi-part message in MIME format.\r\n".Length;
                length += MailTools.CrLf.Length;
            }

            int idx = 0, count = childs.Count;
            for (idx = 0; idx < count; idx++)
            {
                length += "--".Length;
                length += part.Boundary.Length;
                length += MailTools.CrLf.Length;

                length += GetEncodedLength(childs[idx] as MimePart, false);

                length += MailTools.CrLf.Length;
            }
            length += "--".Length;
            length += part.Boundary.Length;
            length += "--".Length;
            length += MailTools.CrLf.Length;
            return length;
        }

        /// <summary>
        /// Returns null while any check flag is unset. Otherwise it builds the tree in stages: the
        /// body part (one type or a text-plus-HTML pair), optional related grouping, the root
        /// container (collapsed when it has one child), an optional signature wrapper, and optional
        /// encryption that replaces the whole tree.
        /// </summary>
        private MimePart BuildMimeTree()
        {
            if (m_check1 == false || m_check2 == false ||
                m_check3 == false || m_check4 == false || m_check5 == false)
            {
                return null;
            }
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(m_charset);

            MimePart bodyPart = new MimePart();
            MimePart root = new MimePart();

            string textTypeString = string.Format("text/plain;{0}charset=\"{1}\"", MailTools.HeaderFolding, m_charset);
            string htmlTypeString = string.Format("text/html;{0}charset=\"{1}\"", MailTools.HeaderFolding, m_charset);

            // The derived text is stored in m_textBody, so it becomes part of the object's state
            // and is not regenerated on later encodings.
            if (m_htmlBody.Length > 0 && m_textBody.Length == 0 && m_autoTextBody == true)
            {
                // convert HTML body to plain text body
                m_textBody = HtmlToText(m_htmlBody);
            }

            // Normalization rewrites the stored body fields themselves, so HtmlBody and TextBody
            // read back with CRLF line breaks after an encoding.
            if (m_htmlBody.Length > 0 && m_transferEncoding != TransferEncodingType.EncodingBase64)
            {
                m_htmlBody = NormalizeLineBreaks(m_htmlBody);
            }

            if (m_textBody.Length > 0 && m_transferEncoding != TransferEncodingType.EncodingBase64)
            {
                m_textBody = NormalizeLineBreaks(m_textBody);
            }

            bool hasBody = true;
            // With both bodies, bodyPart becomes a container holding text first and HTML second,
            // with boundary number 0.
            if (m_textBody.Length > 0 && m_htmlBody.Length > 0)
            {
                MimePart childPart;
                childPart = new MimePart();
                childPart.TransferEncoding = TransferEncoding;
                childPart.Headers.ReplaceHeader(new HeaderItem("Content-Type", textTypeString));
                childPart.UnencodeContent = encoding.GetBytes(m_textBody);
                bodyPart.MimeParts.Add(childPart);
                childPart = new MimePart();
                childPart.TransferEncoding = TransferEncoding;
                childPart.Headers.ReplaceHeader(new HeaderItem("Content-Type", htmlTypeString));
                childPart.UnencodeContent = encoding.GetBytes(m_htmlBody);
                bodyPart.MimeParts.Add(childPart);
                bodyPart.Boundary = string.Format(m_mimeSplitor, 0);
            }
            else if (m_htmlBody.Length > 0 && m_textBody.Length == 0)
            {
                bodyPart.Headers.ReplaceHeader(new HeaderItem("Content-Type", htmlTypeString));
                bodyPart.TransferEncoding = TransferEncoding;
                bodyPart.UnencodeContent = encoding.GetBytes(m_htmlBody);
            }
            else
            {
                bodyPart.Headers.ReplaceHeader(new HeaderItem("Content-Type", textTypeString));
                bodyPart.TransferEncoding = TransferEncoding;
                bodyPart.UnencodeContent = encoding.GetBytes(m_textBody);
                // With no text, no HTML and at least one attachment, the empty text body is left
                // out. With no attachments at all, an empty text/plain body is still produced.
                if (m_textBody.Length == 0 && MimeParts.Count > 0)
                    hasBody = false;
            }

            // viewPart is used only when at least one part has a Content-ID. Otherwise the body
            // goes to the root by itself.
            if (m_relatedMode == true)
            {
                MimePart viewPart;
                MimePart embedPart;
                int idx;

                if (hasBody == true)
                {
                    viewPart = new MimePart();
                    viewPart.MimeParts.Add(bodyPart);
                    for (idx = 0; idx < MimeParts.Count; idx++)
                    {
                        embedPart = MimeParts[idx] as MimePart;
                        if (embedPart.ContentID.Length > 0)
                        {
                            viewPart.MimeParts.Add(embedPart);
                        }
                    }
                    if (viewPart.MimeParts.Count > 1)
                    {
                        viewPart.Boundary = string.Format(m_mimeSplitor, 2);
                        root.MimeParts.Add(viewPart);
                    }
                    else
                    {
                        root.MimeParts.Add(bodyPart);
                    }
                }

                // In related mode, parts without a Content-ID follow the body group at the top
                // level in their list order. Parts with a Content-ID appear only inside the group,
                // and only when a body exists.
                for (idx = 0; idx < MimeParts.Count; idx++)
                {
                    embedPart = MimeParts[idx] as MimePart;
                    if (embedPart.ContentID.Length == 0)
                    {
                        root.MimeParts.Add(MimeParts[idx] as MimePart);
                    }
                }
            }
            else
            {
                if (hasBody == true) root.MimeParts.Add(bodyPart);
                for (int idx = 0; idx < MimeParts.Count; idx++)
                {
                    root.MimeParts.Add(MimeParts[idx] as MimePart);
                }
            }
            // The root uses boundary number 1. A root with a single child is replaced by that
            // child, so a message that is only a body is not wrapped in a multipart.
            root.Boundary = string.Format(m_mimeSplitor, 1);
            if (root.MimeParts.Count == 1)
            {
                root = root.MimeParts[0] as MimePart;
            }

            // The current tree is serialized without message headers (isRFC822 false) and signed
            // with the From certificate and its issuer chain, using the given algorithm identifier
            // and m_enableSigningTime. The root then becomes a two-child container, holding the
            // original tree and an smime.p7s attachment, with boundary number 2.
            if (From.Certificate.HasCertificate)
            {
                // we should encode the root mime part before signing.
                int length = GetEncodedLength(root, false);
                byte[] root_buffer = new byte[length];
                int pos = 0;
                WriteMimePart(root, false, ref root_buffer, ref pos);

                byte[] signed_content = CryptoNative.SignData(From.Certificate.Context, From.Certificate.IssuerCertificates, root_buffer, "1.2.840.113549.1.1.5", m_enableSigningTime);

                Attachment sign_attachment = new Attachment();
                sign_attachment.UnencodeContent = signed_content;
                sign_attachment.Name = "smime.p7s";
                sign_attachment.Headers.ReplaceHeader("Content-Type", "application/x-pkcs7-signature;\r\n\tname=\"smime.p7s\"");
                MimePart rootold = root;
                root = new MimePart();
                root.MimeParts.Add(rootold);
                root.MimeParts.Add(sign_attachment);
                root.Boundary = string.Format(m_mimeSplitor, 2);
            }

            // Collects the certificate contexts of every recipient that has one, in To, Cc, Bcc
            // order.
            System.Collections.ArrayList certificates = new System.Collections.ArrayList();
            for (int idx = 0; idx < To.Count; idx++)
            {
                MailAddress address = To[idx] as MailAddress;
                if (address.Certificate.HasCertificate == true)
                {
                    certificates.Add(address.Certificate.Context);
                }
            }
            for (int idx = 0; idx < Cc.Count; idx++)
            {
                MailAddress address = Cc[idx] as MailAddress;
                if (address.Certificate.HasCertificate == true)
                {
                    certificates.Add(address.Certificate.Context);
                }
            }
            for (int idx = 0; idx < Bcc.Count; idx++)
            {
                MailAddress address = Bcc[idx] as MailAddress;
                if (address.Certificate.HasCertificate == true)
                {
                    certificates.Add(address.Certificate.Context);
                }
            }

            // For encryption the tree is serialized with isRFC822 true, so the message headers
            // from BuildHeaders are inside the encrypted bytes. The result replaces the whole tree
            // with one smime.p7m attachment, which EncodedContent then writes with message headers
            // again.
            if (certificates.Count > 0)
            {
                int length = GetEncodedLength(root, true);
                byte[] root_buffer = new byte[length];
                int pos = 0;
                WriteMimePart(root, true, ref root_buffer, ref pos);

                // encrypt mail with recipent's certificate

                IntPtr[] contextOfCertificates = new IntPtr[certificates.Count];
                for (int idx = 0; idx < certificates.Count; idx++)
                {
                    contextOfCertificates[idx] = (System.IntPtr)certificates[idx];
                }
                byte[] encrypted_content = CryptoNative.EncryptMessage(contextOfCertificates, root_buffer, m_encryptionAlgorithm);

                Attachment enPart = new Attachment();
                enPart.UnencodeContent = encrypted_content;
                enPart.Name = "smime.p7m";
                enPart.Headers.ReplaceHeader("Content-Type", "application/pkcs7-mime;\r\n\tsmime-type=enveloped-data;\r\n\tname=\"smime.p7m\"");
                root = enPart;
            }

            return root;
        }
        /// <summary>
        /// Add a DKIM signing to raw RFC822 stream
        /// </summary>
        /// <param name="data">RFC822 Stream which does't have DKIM signing</param>
        /// <param name="dkContent">Content of .DK File</param>
        /// <returns></returns> 
        public static byte[] SignRawDKIM(byte[] data, string dkContent)
        {
            // Signs an already encoded message. The settings text is read as header-style lines,
            // and a certificate comes from a PFX file or a certificate store. Selected headers and
            // the body are hashed for a DomainKey-Signature, and also for a DKIM-Signature when
            // DKIMSupport is "yes". The result is a new array holding the DKIM header, then the
            // DomainKey header, then the original bytes; EncodedContent runs the same steps on a
            // freshly encoded message.
            ByteCursor settings = null;
            // if UTF-8 BOM exists, must remove first
            byte[] bytes = System.Text.Encoding.Default.GetBytes(dkContent);
            settings = (ByteCursor)bytes;

            string selector = "", domain = "", signedHeaders = "", pfxPath = "", pfxPassword = "", dkimSupport = "", certStore = "", certStoreName = "", certSubjectName = "";
            int start = 0, length = 0;

            // A UTF-8 byte-order mark (EF BB BF) at the start is skipped so that the first key is
            // still found. The check needs more than three bytes.
            if (settings.Remaining > 3)
            {
                if (settings.ByteAt(0) == (byte)0xef &&
                    settings.ByteAt(1) == (byte)0xbb &&
                    settings.ByteAt(2) == (byte)0xbf)
                {
                    settings = ByteCursor.Advance(settings, 3);
                }
            }

            // dk_s and dk_d fill the s= and d= tags. A non-empty PFXPath takes precedence over the
            // CertStore, CertStoreName and CertSubjectName keys.
            MailTools.FindHeader(settings, "dk_s", ref selector, ref start, ref length);
            MailTools.FindHeader(settings, "dk_d", ref domain, ref start, ref length);
            MailTools.FindHeader(settings, "PFXPath", ref pfxPath, ref start, ref length);
            MailTools.FindHeader(settings, "PFXPassword", ref pfxPassword, ref start, ref length);
            MailTools.FindHeader(settings, "CertStore", ref certStore, ref start, ref length);
            MailTools.FindHeader(settings, "CertStoreName", ref certStoreName, ref start, ref length);
            MailTools.FindHeader(settings, "CertSubjectName", ref certSubjectName, ref start, ref length);
            MailTools.FindHeader(settings, "DKIMSupport", ref dkimSupport, ref start, ref length);

            Certificate certificate = null;
            certificate = new Certificate();
            try
            {
                if (pfxPath.Length > 0)
                {
                    certificate.Load(pfxPath, pfxPassword, Certificate.CertificateKeyLocation.CRYPT_MACHINE_KEYSET);
                }
                else
                {
                    Certificate.CertificateStoreLocation location = Certificate.CertificateStoreLocation.CERT_SYSTEM_STORE_CURRENT_USER;
                    // A CertStore value of "machine" (ignoring case) selects the local-machine
                    // store; any other value selects the current-user store.
                    if (String.Compare(certStore, "machine", true) == 0)
                        location = Certificate.CertificateStoreLocation.CERT_SYSTEM_STORE_LOCAL_MACHINE;
                    certificate.FindSubject(certSubjectName, location, certStoreName);
                }
            }
            catch (Exception e)
            {
                // On a load failure the certificate is cleared before the exception is rethrown,
                // so no half-loaded handle is left behind.
                certificate.Clear();
                throw e;
            }

            CertificateSigner domainKeySigner = null;
            CertificateSigner dkimSigner = null;
            // DKIM is added only for a DKIMSupport value of "yes" (ignoring case); the DomainKey
            // signature is always made.
            bool isDkim = (String.Compare(dkimSupport, "yes", true) == 0);
            try
            {
                domainKeySigner = new CertificateSigner(certificate.Handle);
                uint algorithm = 0x8004; // CALG_SHA1
                domainKeySigner.CreateHash(algorithm);
                if (isDkim == true)
                {
                    dkimSigner = new CertificateSigner(certificate.Handle);
                    dkimSigner.CreateHash(algorithm);
                }

                // Only headers whose name equals one of these, ignoring case, are hashed. They are
                // taken in the order they appear in the message, and each name is appended to the
                // h= list, so a header that occurs twice is listed and hashed twice. The raw
                // header bytes are hashed unchanged.
                string[] checkeds = new string[] { "sender", "from", "to", "date", "subject", "mime-version", "content-type", "message-id" };

                // canonicalization of headers.   
                // "sender:from:to:date:subject:mime-version:content-type:message-id"
                ByteCursor message = (ByteCursor)data;
                ByteCursor header = message.Copy();
                string headerName = "";
                string headerValue = "";
                while (MailTools.ReadHeaderAt(header.Copy(), ref headerName, ref headerValue, 0, ref length))
                {
                    int idx;
                    int count = checkeds.Length;

                    for (idx = 0; idx < count; idx++)
                    {
                        if (String.Compare(checkeds[idx], headerName, true) == 0)
                        {
                            signedHeaders += checkeds[idx];
                            signedHeaders += ":";
                            byte[] headerBytes = new byte[length];
                            Buffer.BlockCopy(header.Buffer, header.Position, headerBytes, 0, length);

                            domainKeySigner.HashData(headerBytes, 0, length);
                            if (dkimSigner == null)
                                break;
                            dkimSigner.HashData(headerBytes, 0, length);
                            break;
                        }
                    }
                    // The walk stops at the blank line that ends the header block, or when
                    // ReadHeaderAt fails.
                    header = ByteCursor.Advance(header, length);
                    if (ByteCursor.Compare(header, "\r\n", 2) == 0)
                        break;
                }
                signedHeaders = signedHeaders.TrimEnd(":".ToCharArray());

                // For the DomainKey hash, trailing CR and LF bytes are dropped and exactly one
                // CRLF is counted back. "Hi\r\n\r\n" hashes the four bytes "Hi\r\n" from the
                // buffer. "Hi" with no line break gives a count of 4 against 2 remaining bytes, so
                // "Hi" is hashed and a separate CRLF is added. A body made only of line breaks
                // adds nothing.
                ByteCursor body = message.HeaderEnd();
                if (body != null)
                {
                    int bodyLength = body.Remaining;
                    ByteCursor last = body.Offset(bodyLength - 1);

                    while ((last.Current == '\r') || (last.Current == '\n'))
                    {
                        last = ByteCursor.Previous(last);
                        if (bodyLength <= 0)
                            break;
                        bodyLength--;
                    }
                    if (bodyLength > 0)
                        bodyLength += 2;
                    if (bodyLength > 0)
                    {
                        if (bodyLength <= body.Remaining)
                        {
                            domainKeySigner.HashData(body.Buffer, body.Position, bodyLength);
                        }
                        else
                        {
                            domainKeySigner.HashData(body.Buffer, body.Position, body.Remaining);
                            byte[] crlf = System.Text.Encoding.ASCII.GetBytes("\r\n");
                            domainKeySigner.HashData(crlf, 0, crlf.Length);
                        }
                    }
                }

                string dkimHeader = "";

                // The DKIM header is built up to an empty "b=" and that text is hashed last, after
                // the selected headers, so the signature covers its own header.
                if (dkimSigner != null)
                {
                    dkimHeader = "DKIM-Signature: v=1; a=rsa-sha1; c=simple/simple;\r\n  ";
                    if (selector.Length > 0)
                    {
                        dkimHeader += string.Format("s={0};", selector);
                    }
                    if (domain.Length > 0)
                    {
                        dkimHeader += string.Format("d={0};", domain);
                    }
                    if (selector.Length > 0 || domain.Length > 0)
                        dkimHeader += "\r\n  ";
                    dkimHeader += string.Format("h={0};\r\n  ", signedHeaders);

                    // bh= is the Base64 SHA-1 of the body, with trailing line breaks trimmed to a
                    // single CRLF. A body made only of line breaks, or an empty body, is hashed as
                    // one CRLF.
                    string bodyHash = "";
                    body = message.Body();
                    if (body != null)
                    {
                        int hashLength = body.Remaining;
                        if (hashLength > 0)
                        {
                            ByteCursor tail = body.Offset(hashLength - 1);

                            while ((tail.Current == '\r') || (tail.Current == '\n'))
                            {
                                tail = ByteCursor.Previous(tail);
                                if (hashLength <= 0)
                                    break;
                                hashLength--;
                            }
                            if (hashLength >= 0)
                                hashLength += 2;

                            if (hashLength > 0)
                            {
                                System.Security.Cryptography.SHA1Managed sha1 = new System.Security.Cryptography.SHA1Managed();
                                if (hashLength <= body.Remaining)
                                {
                                    bodyHash = Convert.ToBase64String(sha1.ComputeHash(body.Buffer, body.Position, hashLength));
                                }
                                else
                                {
                                    byte[] buffer = new byte[body.Remaining + 2];
                                    Buffer.BlockCopy(body.Buffer, body.Position, buffer, 0, body.Remaining);
                                    buffer[buffer.Length - 1] = 0x0a;
                                    buffer[buffer.Length - 2] = 0x0d;
                                    bodyHash = Convert.ToBase64String(sha1.ComputeHash(buffer, 0, buffer.Length));
                                }
                                sha1.Clear();
                            }
                        }
                        else
                        {
                            byte[] emptyBody = System.Text.Encoding.ASCII.GetBytes("\r\n");
                            System.Security.Cryptography.SHA1Managed sha1 = new System.Security.Cryptography.SHA1Managed();
                            bodyHash = Convert.ToBase64String(sha1.ComputeHash(emptyBody, 0, emptyBody.Length));
                            sha1.Clear();
                        }
                    }

                    dkimHeader += string.Format("bh={0};\r\n  ", bodyHash);
                    dkimHeader += "b=";

                    byte[] dkimBytes = System.Text.Encoding.ASCII.GetBytes(dkimHeader);
                    dkimSigner.HashData(dkimBytes, 0, dkimBytes.Length);
                }

                // Sign completes each hash. The DomainKey value becomes its b= tag, and the DKIM
                // value is appended after the "b=" that was already hashed.
                string domainKeySignature = domainKeySigner.Sign();
                domainKeySigner.Clear();

                string dkimSignature = "";
                if (dkimSigner != null)
                {
                    dkimSignature = dkimSigner.Sign();
                    dkimHeader += dkimSignature;
                    dkimHeader += "\r\n";
                    dkimSigner.Clear();
                }

                string domainKeyHeader = "DomainKey-Signature: a=rsa-sha1; q=dns; c=simple;\r\n  ";
                if (selector.Length > 0)
                {
                    domainKeyHeader += string.Format("s={0};", selector);
                }
                if (domain.Length > 0)
                {
                    domainKeyHeader += string.Format("d={0};", domain);
                }
                if (selector.Length > 0 || domain.Length > 0)
                    domainKeyHeader += "\r\n  ";

                domainKeyHeader += string.Format("h={0};\r\n  ", signedHeaders);
                domainKeyHeader += string.Format("b={0}\r\n", domainKeySignature);

                // The output order is: DKIM-Signature (when present), then DomainKey-Signature,
                // then the original message. Without DKIM, dkimHeader is empty, so only the
                // DomainKey header is prepended.
                ByteCursor domainKeyCursor = (ByteCursor)domainKeyHeader;
                ByteCursor dkimCursor = (ByteCursor)dkimHeader;
                byte[] signedData = new byte[dkimCursor.Remaining + domainKeyCursor.Remaining + data.Length];
                if (dkimCursor.Remaining > 0)
                {
                    Buffer.BlockCopy(dkimCursor.Buffer, 0, signedData, 0, dkimCursor.Remaining);
                }
                Buffer.BlockCopy(domainKeyCursor.Buffer, 0, signedData, dkimCursor.Remaining, domainKeyCursor.Remaining);
                Buffer.BlockCopy(data, 0, signedData, dkimCursor.Remaining + domainKeyCursor.Remaining, data.Length);
                data = null;
                data = signedData;
                domainKeySigner.Clear();
                if (dkimSigner != null)
                    dkimSigner.Clear();
                certificate.Clear();
            }
            catch (Exception e)
            {
                if (domainKeySigner != null)
                    domainKeySigner.Clear();
                if (dkimSigner != null)
                    dkimSigner.Clear();
                certificate.Clear();
                throw e;
            }

            return data;
        }
        ///<summary>
        /// EncodedContent property returns the encoded message in MiME format.Attention, you should not change any attribute of current object before invoke EncodedContent property,
        /// otherwise EncodedContent property will rebuild the entire message content.
        ///</summary>        
        ///
        public byte[] EncodedContent
        {
            get
            {
                // Every read rebuilds the message from the current properties: BuildMimeTree, then
                // GetEncodedLength, then WriteMimePart. BuildMimeTree also writes normalized and
                // derived bodies back to the fields. DomainKey/DKIM headers are added when
                // X-DK-File or DKContent provides settings.
                MimePart part = BuildMimeTree();
                int length = GetEncodedLength(part, true);

                // The settings path is read from Headers here; BuildHeaders blanks it only in the
                // copy that gets written.
                string dkFile = Headers.GetValueOfKey("X-DK-File").Trim();

                byte[] result = null;

                result = new byte[length];
                int pos = 0;
                WriteMimePart(part, true, ref result, ref pos);

                // A settings file named in X-DK-File takes precedence over DKContent.
                if (dkFile.Length > 0 || m_dkContent.Length > 0)
                {
                    ByteCursor settings = null;
                    if (dkFile.Length > 0)
                    {
                        // if header includes X-DK-File, we read its content immediately.            
                        System.IO.FileStream dkStream = new System.IO.FileStream(dkFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        // The file is read with a single Read call into a buffer sized from its
                        // length.
                        byte[] contents = new byte[dkStream.Length];
                        dkStream.Read(contents, 0, (int)dkStream.Length);
                        dkStream.Close();
                        settings = (ByteCursor)contents;
                    }
                    else
                    {
                        settings = (ByteCursor)m_dkContent;
                    }
                    string selector = "";
                    string domain = "";
                    string signedHeaders = "";
                    string pfxPath = "";
                    string pfxPassword = "";
                    string dkimSupport = "";
                    string certStore = "";
                    string certStoreName = "";
                    string certSubjectName = "";

                    int start = 0;
                    int size = 0;

                    if (settings.Remaining > 3)
                    {
                        if (settings.ByteAt(0) == (byte)0xef &&
                            settings.ByteAt(1) == (byte)0xbb &&
                            settings.ByteAt(2) == (byte)0xbf)
                        {
                            settings = ByteCursor.Advance(settings, 3);
                        }
                    }

                    MailTools.FindHeader(settings, "dk_s", ref selector, ref start, ref size);
                    MailTools.FindHeader(settings, "dk_d", ref domain, ref start, ref size);
                    MailTools.FindHeader(settings, "PFXPath", ref pfxPath, ref start, ref size);
                    MailTools.FindHeader(settings, "PFXPassword", ref pfxPassword, ref start, ref size);
                    MailTools.FindHeader(settings, "CertStore", ref certStore, ref start, ref size);
                    MailTools.FindHeader(settings, "CertStoreName", ref certStoreName, ref start, ref size);
                    MailTools.FindHeader(settings, "CertSubjectName", ref certSubjectName, ref start, ref size);
                    MailTools.FindHeader(settings, "DKIMSupport", ref dkimSupport, ref start, ref size);

                    Certificate certificate = null;
                    // Without DKCertificate, the certificate is loaded from the settings and
                    // cleared when signing ends. With DKCertificate, the PFX and store keys are
                    // ignored and the caller's certificate is left as it is.
                    if (m_dkCertificate == null)
                    {
                        certificate = new Certificate();
                        try
                        {
                            if (pfxPath.Length > 0)
                            {
                                certificate.Load(pfxPath, pfxPassword, Certificate.CertificateKeyLocation.CRYPT_MACHINE_KEYSET);
                            }
                            else
                            {
                                Certificate.CertificateStoreLocation location = Certificate.CertificateStoreLocation.CERT_SYSTEM_STORE_CURRENT_USER;
                                if (String.Compare(certStore, "machine", true) == 0)
                                    location = Certificate.CertificateStoreLocation.CERT_SYSTEM_STORE_LOCAL_MACHINE;
                                certificate.FindSubject(certSubjectName, location, certStoreName);
                            }
                        }
                        catch (Exception e)
                        {
                            certificate.Clear();
                            throw e;
                        }
                    }
                    else
                    {
                        certificate = m_dkCertificate;
                    }

                    CertificateSigner domainKeySigner = null;
                    CertificateSigner dkimSigner = null;
                    bool isDkim = (String.Compare(dkimSupport, "yes", true) == 0);

                    try
                    {
                        domainKeySigner = new CertificateSigner(certificate.Handle);
                        uint algorithm = 0x8004; // CALG_SHA1
                        domainKeySigner.CreateHash(algorithm);
                        if (isDkim == true)
                        {
                            dkimSigner = new CertificateSigner(certificate.Handle);
                            dkimSigner.CreateHash(algorithm);
                        }

                        // Header selection, body trimming, the DKIM header with bh=, and the
                        // assembly below follow the same steps as SignRawDKIM, applied to the
                        // freshly encoded result.
                        string[] checkeds = new string[] { "sender", "from", "to", "date", "subject", "mime-version", "content-type", "message-id" };

                        // canonicalization of headers.   
                        // "sender:from:to:date:subject:mime-version:content-type:message-id"
                        ByteCursor message = (ByteCursor)result;
                        ByteCursor header = message.Copy();
                        string headerName = "";
                        string headerValue = "";
                        while (MailTools.ReadHeaderAt(header.Copy(), ref headerName, ref headerValue, 0, ref size))
                        {
                            int idx;
                            int count = checkeds.Length;

                            for (idx = 0; idx < count; idx++)
                            {
                                if (String.Compare(checkeds[idx], headerName, true) == 0)
                                {
                                    signedHeaders += checkeds[idx];
                                    signedHeaders += ":";
                                    byte[] headerBytes = new byte[size];
                                    Buffer.BlockCopy(header.Buffer, header.Position, headerBytes, 0, size);
                                    domainKeySigner.HashData(headerBytes, 0, size);
                                    if (dkimSigner == null)
                                        break;
                                    dkimSigner.HashData(headerBytes, 0, size);
                                    break;
                                }
                            }
                            header = ByteCursor.Advance(header, size);
                            if (ByteCursor.Compare(header, "\r\n", 2) == 0)
                                break;
                        }
                        signedHeaders = signedHeaders.TrimEnd(":".ToCharArray());

                        ByteCursor body = message.HeaderEnd();
                        if (body != null)
                        {
                            int bodyLength = body.Remaining;
                            ByteCursor last = body.Offset(bodyLength - 1);

                            while ((last.Current == '\r') || (last.Current == '\n'))
                            {
                                last = ByteCursor.Previous(last);
                                if (bodyLength <= 0)
                                    break;
                                bodyLength--;
                            }
                            if (bodyLength > 0)
                                bodyLength += 2;
                            if (bodyLength > 0)
                            {
                                if (bodyLength <= body.Remaining)
                                {
                                    domainKeySigner.HashData(body.Buffer, body.Position, bodyLength);
                                }
                                else
                                {
                                    domainKeySigner.HashData(body.Buffer, body.Position, body.Remaining);
                                    byte[] crlf = System.Text.Encoding.ASCII.GetBytes("\r\n");
                                    domainKeySigner.HashData(crlf, 0, crlf.Length);
                                }
                            }
                        }

                        string dkimHeader = "";

                        if (dkimSigner != null)
                        {
                            dkimHeader = "DKIM-Signature: v=1; a=rsa-sha1; c=simple/simple;\r\n  ";
                            if (selector.Length > 0)
                            {
                                dkimHeader += string.Format("s={0};", selector);
                            }
                            if (domain.Length > 0)
                            {
                                dkimHeader += string.Format("d={0};", domain);
                            }
                            if (selector.Length > 0 || domain.Length > 0)
                                dkimHeader += "\r\n  ";
                            dkimHeader += string.Format("h={0};\r\n  ", signedHeaders);

                            string bodyHash = "";
                            body = message.Body();
                            if (body != null)
                            {
                                int hashLength = body.Remaining;
                                if (hashLength > 0)
                                {
                                    ByteCursor tail = body.Offset(hashLength - 1);

                                    while ((tail.Current == '\r') || (tail.Current == '\n'))
                                    {
                                        tail = ByteCursor.Previous(tail);
                                        if (hashLength <= 0)
                                            break;
                                        hashLength--;
                                    }
                                    if (hashLength >= 0)
                                        hashLength += 2;

                                    if (hashLength > 0)
                                    {
                                        System.Security.Cryptography.SHA1Managed sha1 = new System.Security.Cryptography.SHA1Managed();
                                        if (hashLength <= body.Remaining)
                                        {
                                            bodyHash = Convert.ToBase64String(sha1.ComputeHash(body.Buffer, body.Position, hashLength));
                                        }
                                        else
                                        {
                                            byte[] buffer = new byte[body.Remaining + 2];
                                            Buffer.BlockCopy(body.Buffer, body.Position, buffer, 0, body.Remaining);
                                            buffer[buffer.Length - 1] = 0x0a;
                                            buffer[buffer.Length - 2] = 0x0d;
                                            bodyHash = Convert.ToBase64String(sha1.ComputeHash(buffer, 0, buffer.Length));
                                        }
                                        sha1.Clear();
                                    }
                                }
                                else
                                {
                                    byte[] emptyBody = System.Text.Encoding.ASCII.GetBytes("\r\n");
                                    System.Security.Cryptography.SHA1Managed sha1 = new System.Security.Cryptography.SHA1Managed();
                                    bodyHash = Convert.ToBase64String(sha1.ComputeHash(emptyBody, 0, emptyBody.Length));
                                    sha1.Clear();
                                }
                            }
                            dkimHeader += string.Format("bh={0};\r\n  ", bodyHash);
                            dkimHeader += "b=";

                            byte[] dkimBytes = System.Text.Encoding.ASCII.GetBytes(dkimHeader);
                            dkimSigner.HashData(dkimBytes, 0, dkimBytes.Length);
                        }

                        string domainKeySignature = domainKeySigner.Sign();
                        domainKeySigner.Clear();

                        string dkimSignature = "";
                        if (dkimSigner != null)
                        {
                            dkimSignature = dkimSigner.Sign();
                            dkimHeader += dkimSignature;
                            dkimHeader += "\r\n";
                            dkimSigner.Clear();
                        }

                        string domainKeyHeader = "DomainKey-Signature: a=rsa-sha1; q=dns; c=simple;\r\n  ";
                        if (selector.Length > 0)
                        {
                            domainKeyHeader += string.Format("s={0};", selector);
                        }
                        if (domain.Length > 0)
                        {
                            domainKeyHeader += string.Format("d={0};", domain);
                        }
                        if (selector.Length > 0 || domain.Length > 0)
                            domainKeyHeader += "\r\n  ";

                        domainKeyHeader += string.Format("h={0};\r\n  ", signedHeaders);
                        domainKeyHeader += string.Format("b={0}\r\n", domainKeySignature);

                        // The signed output is a new array: the DKIM header, the DomainKey header,
                        // then the encoded message, and it replaces result.
                        ByteCursor domainKeyCursor = (ByteCursor)domainKeyHeader;
                        ByteCursor dkimCursor = (ByteCursor)dkimHeader;
                        byte[] signedData = new byte[dkimCursor.Remaining + domainKeyCursor.Remaining + result.Length];
                        if (dkimCursor.Remaining > 0)
                        {
                            Buffer.BlockCopy(dkimCursor.Buffer, 0, signedData, 0, dkimCursor.Remaining);
                        }
                        Buffer.BlockCopy(domainKeyCursor.Buffer, 0, signedData, dkimCursor.Remaining, domainKeyCursor.Remaining);
                        Buffer.BlockCopy(result, 0, signedData, dkimCursor.Remaining + domainKeyCursor.Remaining, result.Length);
                        result = null;
                        result = signedData;
                        domainKeySigner.Clear();
                        if (dkimSigner != null)
                            dkimSigner.Clear();
                        // Only a certificate loaded here is cleared; a DKCertificate stays usable
                        // for later encodings.
                        if (m_dkCertificate == null)
                            certificate.Clear();
                    }
                    catch (Exception e)
                    {
                        if (domainKeySigner != null)
                            domainKeySigner.Clear();
                        if (dkimSigner != null)
                            dkimSigner.Clear();
                        if (m_dkCertificate == null)
                            certificate.Clear();
                        throw e;
                    }
                }

                return result;

            }
        }
        public string Charset
        {
            get
            {
                return m_charset;
            }
            // GetEncoding throws for a name it does not know, before anything is stored, so an
            // invalid charset never reaches m_charset. The name is stored in lowercase and is used
            // for bodies, header encoding and attachments added afterwards.
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("Charset");

                System.Text.Encoding.GetEncoding(value);
                m_charset = value.ToLower();
            }
        }
        /// <summary>from address of email</summary>
        public MailAddress From
        {
            // LoadMessage replaces this object with a new MailAddress, so a reference obtained
            // earlier no longer belongs to the message after loading.
            get
            {
                return m_from;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("From");
                m_from = value;
            }
        }
        public AddressCollection To
        {
            // LoadMessage replaces the To, Cc and Bcc collections with new ones, while Reset only
            // clears them in place.
            get
            {
                return m_to;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("To");
                m_to = value;
            }
        }
        public AddressCollection Cc
        {
            get
            {
                return m_cc;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("Cc");
                m_cc = value;
            }
        }
        public AddressCollection Bcc
        {
            get
            {
                return m_bcc;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("Bcc");
                m_bcc = value;
            }
        }
        public MailAddress ReplyTo
        {
            get
            {
                return m_replyTo;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("ReplyTo");
                m_replyTo = value;
            }
        }
        /// <summary>email title</summary>
        public string Subject
        {
            // BuildHeaders encodes the subject with HeaderEncoding and m_charset, and only while
            // the Subject placeholder in Headers is empty.
            get
            {
                return m_subject;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("Subject");
                m_subject = value;
            }
        }
        /// <summary>email text body</summary>
        public string TextBody
        {
            // An empty value lets BuildMimeTree derive the text from HtmlBody when AutoTextBody is
            // true.
            get
            {
                return m_textBody;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("TextBody");
                m_textBody = value;
            }
        }
        /// <summary>
        /// Import TXT file to text body.
        /// </summary>
        /// <param name="fileName">absoulte path of TXT file</param>
        /// <param name="options">options of importTextBody</param>        
        public void ImportTextBody(string fileName, ImportTextBodyOptions options)
        {
            // The file is decoded with m_charset and replaces the text body. With
            // ConvertHtmlToText, it is first reduced to plain text by HtmlToText.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(m_charset);
            m_textBody = MailTools.ReadFile(fileName, encoding);
            if ((options & ImportTextBodyOptions.ConvertHtmlToText) == ImportTextBodyOptions.ConvertHtmlToText)
            {
                m_textBody = HtmlToText(m_textBody);
            }
        }
        /// <summary>
        /// Import original HTML file contents to html body.
        /// </summary>
        /// <param name="fileName">absoulte local path of HTML file</param>
        /// <param name="options">options of importHtmlBody</param>   
        public void ImportHtmlBody(string fileName, ImportHtmlBodyOptions options)
        {
            // Reads the file with m_charset and passes it to ImportHtml together with a base path.
            // That path is the text before the last slash or backslash, so "C:\site\index.htm"
            // gives "C:\site".
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(m_charset);
            string html = MailTools.ReadFile(fileName, encoding);
            string httpPrefix = "http";
            string basePath = "";
            char[] separators = new char[] { '\\', '/' };
            int pos = fileName.LastIndexOfAny(separators);
            if (pos > 0)
            {
                if (fileName[pos - 1] == '/')
                    pos = -1;
            }
            if (pos == -1)
            {
                basePath = fileName;
            }
            else
            {
                basePath = fileName.Substring(0, pos);
            }
            // For a name starting with "http", a <base href> tag with the base path is prepended
            // to the HTML.
            if (String.Compare(fileName, 0, httpPrefix, 0, httpPrefix.Length, true) == 0)
            {
                html = string.Format("<base href=\"{0}\">", basePath) + html;
            }

            ImportHtml(html, basePath, options);
        }
        /// <summary>email HTML text body</summary>
        public string HtmlBody
        {
            get
            {
                return m_htmlBody;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("HtmlBody");
                m_htmlBody = value;
            }
        }
        
        public HeaderCollection Headers
        {
            // The property itself cannot be replaced, but its contents can be changed. Values
            // stored here override the ones BuildHeaders would derive, and they are lost the next
            // time Style is set.
            get
            {
                return m_headerCollection;
            }
        }
        /// <summary>get attachment list</summary>
        public MimePartCollection MimeParts
        {
            // After LoadMessage this holds the flattened non-body parts; before encoding it holds
            // the attachments that BuildMimeTree places after the body.
            get
            {
                return m_mimeParts;
            }
        }

        private HeaderCollection m_headerCollection = new HeaderCollection();
        /// <summary>
        /// LoadMessage replaces this list with a new flattened collection, so references obtained
        /// earlier through MimeParts are not updated.
        /// </summary>
        private MimePartCollection m_mimeParts = new MimePartCollection();// store attachments
        private TransferEncodingType m_transferEncoding = TransferEncodingType.EncodingQuotedPrintable;
        private HeaderEncodingType m_headerEncoding = HeaderEncodingType.EncodingAuto;
        private MailStyle m_style = MailStyle.EASendMailStyle;
        private MailPriority m_priority = MailPriority.Normal;
        private MailAddress m_from = new MailAddress("");
        private MailAddress m_replyTo = new MailAddress("");
        private AddressCollection m_to = new AddressCollection();
        private AddressCollection m_cc = new AddressCollection();
        private AddressCollection m_bcc = new AddressCollection();
        private Certificate m_dkCertificate = null;
        private string m_dkContent = "";
        /// <summary>
        /// The constructor overwrites this through ResetMessageID, using m_date.
        /// </summary>
        private long m_messageTicks = DateTime.Now.Ticks;
        private ImportHtmlBodyOptions m_importOptions = ImportHtmlBodyOptions.NoOptions;
        private string m_generatorMeta = "<META content=\"MSHTML 6.00.2900.2769\" name=GENERATOR>";
        private EncryptionAlgorithmType m_encryptionAlgorithm = EncryptionAlgorithmType.ENCRYPTION_ALGORITHM_RC2;
        private DateTime m_date = DateTime.Now;
        private bool m_enableSigningTime = false;
        private bool m_relatedMode = false;
        /// <summary>
        /// Set by ImportHtml and read by the import evaluators to resolve relative image and
        /// stylesheet paths.
        /// </summary>
        private string m_basePath = "";          // base path
        private string m_charset = MailTools.DefaultCharset();
        private string m_subject = "";     // email title
        private string m_textBody = "";       // email text body
        private string m_htmlBody = "";       // email HTML text body        
        private string m_mailer = "";            // mailer: X-Mailer header value
        /// <summary>
        /// Created from EASendMailStyle when the instance is created, and regenerated each time
        /// Style is set.
        /// </summary>
        private string m_mimeSplitor = CreateMimeSplitor(MailStyle.EASendMailStyle);    // message part separator
        /// <summary>
        /// Read only by BuildMimeTree, when HtmlBody is set and TextBody is empty.
        /// </summary>
        private bool m_autoTextBody = true;  // set text body whenever HTML body exists
        private string m_licenseCode = "";
        private string m_licenseState = "";
        /// <summary>
        /// Passed to every MailTools call made in the InitializeStep methods.
        /// </summary>
        private string m_productId = "{A04229E8-1449-4b6a-90D3-8D59B55DF1A1}";
        private string m_productId2 = "{4F915954-0C01-4291-B9A3-472E4791871F}";
        private bool m_licensed = false;
        private bool m_reserved = false;
        /// <summary>
        /// Derived by ResetHeaders from the five check flags; CheckLicense returns it.
        /// </summary>
        private bool m_initialized = false;
        /// <summary>
        /// The five check flags are set only by the InitializeStep methods, and ResetHeaders,
        /// CheckLicense and BuildMimeTree each test all five.
        /// </summary>
        private bool m_check1 = false;
        private bool m_check2 = false;
        private bool m_check3 = false;
        private bool m_check4 = false;
        private bool m_check5 = false;
        /// <summary>
        /// Selects ImportCssMatch inside ImportHtmlMatch; ImportHtml sets it before each Replace
        /// pass.
        /// </summary>
        private bool m_importCss = false;

    }
}
