/*
 * Runs a loopback SMTP server for tests and keeps every fully received message. The constructor
 * starts the listener on a port the OS picks, arms a one-minute self-stop timer, and starts an
 * accept thread. Each accepted connection gets its own thread, which runs Session to read commands
 * line by line and send replies. On DATA, Session adds the finished Message to the shared list
 * under a lock, and Messages reads a copy under the same lock. Dispose sets the stop flag, stops
 * the listener and closes open connections, which ends the accept and session loops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace FastForward.Tests
{
	/// <summary>
	/// Test helper: a small SMTP server on 127.0.0.1 (free port) that records what it receives.
	/// EHLO/HELO, AUTH LOGIN/PLAIN/CRAM-MD5 (required when User is set), MAIL, RCPT, DATA
	/// (dot-unstuffed), RSET, NOOP, QUIT. It stops when disposed, or by itself after a minute.
	/// </summary>
	public sealed class SmtpListener : IDisposable
	{
		/// <summary>A message as it arrived.</summary>
		public sealed class Message
		{
			public string From;
			public List<string> Recipients = new List<string>();
			/// <summary>the DATA bytes, unstuffed, each line ending in CRLF</summary>
			public byte[] Data;
			/// <summary>the AUTH mechanism the client logged in with, or null</summary>
			public string Auth;
		}

		/// <summary>
		/// Code page 28591 (ISO-8859-1) maps each byte to one char and back, so DATA bytes pass
		/// through strings unchanged.
		/// </summary>
		private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		/// <summary>
		/// Port 0 asks the OS for a free port, and Port reads the port it chose.
		/// </summary>
		private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
		private readonly List<Message> m_messages = new List<Message>();
		/// <summary>
		/// Kept so that Dispose can close connections whose session threads are blocked in
		/// ReadLine.
		/// </summary>
		private readonly List<TcpClient> m_clients = new List<TcpClient>();
		private readonly Timer m_lifetime;
		/// <summary>
		/// Volatile because Dispose sets it from the test or timer thread, while the accept and
		/// session threads read it.
		/// </summary>
		private volatile bool m_stopped;

		/// <summary>Account for AUTH; without a user no login is asked for.</summary>
		public string User, Password;

		/// <summary>Recipients answered with 550.</summary>
		public readonly List<string> RefusedRecipients = new List<string>();

		/// <summary>MAIL and RCPT answered with the reply code alone, as RFC 5321 allows.</summary>
		public bool CodeOnlyReplies;

		public SmtpListener(string user = null, string password = null)
		{
			User = user;
			Password = password;
			m_listener.Start();
			// Fires once after 60000 ms, because the period is Timeout.Infinite.
			m_lifetime = new Timer(_ => Dispose(), null, 60000, Timeout.Infinite);
			new Thread(AcceptLoop) { IsBackground = true }.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
		}

		/// <summary>Messages received so far (a copy).</summary>
		public List<Message> Messages
		{
			get { lock (m_messages) return new List<Message>(m_messages); }
		}

		public void Dispose()
		{
			m_stopped = true;
			// Stopping the listener makes a pending AcceptTcpClient throw, and AcceptLoop then
			// returns.
			m_listener.Stop();
			lock (m_clients)
			{
				foreach (TcpClient client in m_clients)
					client.Close();
			}
			m_lifetime.Dispose();
		}

		private void AcceptLoop()
		{
			while (!m_stopped)
			{
				TcpClient client;
				try
				{
					client = m_listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				lock (m_clients)
					m_clients.Add(client);
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		private void Serve(TcpClient client)
		{
			try
			{
				using (client)
				{
					// A client that sends nothing for 10 s makes ReadLine throw; Serve catches
					// this and the using closes the connection.
					client.ReceiveTimeout = 10000;
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Latin1);
					Action<string> reply = text =>
					{
						byte[] bytes = Latin1.GetBytes(text + "\r\n");
						stream.Write(bytes, 0, bytes.Length);
					};
					Session(reader, reply);
				}
			}
			catch (Exception)
			{
				// connection closed or timed out
			}
		}

		private void Session(StreamReader reader, Action<string> reply)
		{
			string auth = null;
			Message message = null;
			reply("220 127.0.0.1 SmtpListener ready");
			string line;
			while (!m_stopped && (line = reader.ReadLine()) != null)
			{
				// For "MAIL FROM:<a@b>", verb is "MAIL" and arg is "FROM:<a@b>"; a bare "NOOP"
				// gives arg "".
				string verb = line.Split(' ')[0].ToUpperInvariant();
				string arg = line.Length > verb.Length ? line.Substring(verb.Length + 1).Trim() : "";
				switch (verb)
				{
					case "EHLO":
						reply("250-127.0.0.1 Hello " + arg);
						reply("250-AUTH LOGIN PLAIN CRAM-MD5");
						reply("250 8BITMIME");
						break;
					case "HELO":
						reply("250 127.0.0.1 Hello " + arg);
						break;
					case "AUTH":
						// For "PLAIN abc", mechanism is "PLAIN" and the initial response is "abc".
						string mechanism = arg.Split(' ')[0].ToUpperInvariant();
						if (Authenticate(mechanism, arg.Substring(mechanism.Length).Trim(), reader, reply))
						{
							// The mechanism is kept for the rest of the connection and copied into
							// each later Message.
							auth = mechanism;
							reply("235 Authentication successful");
						}
						else
							reply("535 Authentication failed");
						break;
					case "MAIL":
						// Login is only required when User is set.
						if (User != null && auth == null)
						{
							reply("530 Authentication required");
							break;
						}
						// A new MAIL discards any transaction still open.
						message = new Message { From = Address(arg), Auth = auth };
						reply(CodeOnlyReplies ? "250" : "250 OK");
						break;
					case "RCPT":
						if (message == null)
							reply("503 MAIL first");
						else if (RefusedRecipients.Contains(Address(arg)))
							reply("550 No such user");
						else
						{
							message.Recipients.Add(Address(arg));
							reply(CodeOnlyReplies ? "250" : "250 OK");
						}
						break;
					case "DATA":
						if (message == null || message.Recipients.Count == 0)
						{
							reply("503 RCPT first");
							break;
						}
						reply("354 End data with <CR><LF>.<CR><LF>");
						StringBuilder data = new StringBuilder();
						// A leading dot is dropped ("..x" becomes ".x"), and a lone "." ends the
						// data. A null from ReadLine also ends the loop, and the lines read so far
						// are still stored.
						while ((line = reader.ReadLine()) != null && line != ".")
							data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
						message.Data = Latin1.GetBytes(data.ToString());
						lock (m_messages)
							m_messages.Add(message);
						// Cleared so the next message needs a new MAIL and RCPT.
						message = null;
						reply("250 OK queued");
						break;
					case "RSET":
						message = null;
						reply("250 OK");
						break;
					case "NOOP":
						reply("250 OK");
						break;
					case "QUIT":
						reply("221 Bye");
						// Returning ends the session, and Serve's using then closes the
						// connection.
						return;
					default:
						reply("502 Command not implemented");
						break;
				}
			}
		}

		private bool Authenticate(string mechanism, string initial, StreamReader reader, Action<string> reply)
		{
			// Sends a 334 line with the prompt and returns the client's next line.
			Func<string, string> ask = prompt =>
			{
				reply("334 " + prompt);
				return reader.ReadLine();
			};
			switch (mechanism)
			{
				case "LOGIN":
					// The user name comes from the initial response if one was given, and
					// otherwise from a prompt.
					string user = Decode(initial.Length > 0 ? initial : ask("VXNlcm5hbWU6"));
					string password = Decode(ask("UGFzc3dvcmQ6"));
					return user == User && password == Password;
				case "PLAIN":
					// The decoded form is authzid NUL user NUL password, so it splits into three
					// parts.
					string[] parts = Decode(initial.Length > 0 ? initial : ask("")).Split('\0');
					return parts.Length == 3 && parts[1] == User && parts[2] == Password;
				case "CRAM-MD5":
					// Guid and ticks make a fresh challenge for each attempt.
					string challenge = string.Format("<{0}.{1}@127.0.0.1>", Guid.NewGuid().ToString("N"), DateTime.Now.Ticks);
					string response = Decode(ask(Convert.ToBase64String(Encoding.ASCII.GetBytes(challenge))));
					// HMAC-MD5 of the ASCII challenge, keyed with the UTF-8 password; the client
					// must answer "user hexdigest" with lowercase hex.
					byte[] digest = new HMACMD5(Encoding.UTF8.GetBytes(Password ?? "")).ComputeHash(Encoding.ASCII.GetBytes(challenge));
					return response == User + " " + BitConverter.ToString(digest).Replace("-", "").ToLowerInvariant();
				default:
					return false;
			}
		}

		private static string Decode(string base64)
		{
			try
			{
				// A null input is treated as empty, and invalid base64 yields null.
				return Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? ""));
			}
			catch (FormatException)
			{
				return null;
			}
		}

		private static string Address(string arg)
		{
			int start = arg.IndexOf('<'), end = arg.IndexOf('>');
			// "FROM:<a@b> SIZE=1" gives "a@b" and "TO: a@b" gives "a@b". Without a colon, IndexOf
			// returns -1, so the whole arg is used after trimming.
			return start != -1 && end > start ? arg.Substring(start + 1, end - start - 1) : arg.Substring(arg.IndexOf(':') + 1).Trim();
		}
	}
}
