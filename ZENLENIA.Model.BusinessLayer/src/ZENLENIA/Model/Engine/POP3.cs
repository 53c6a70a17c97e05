using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace ZENLENIA.Model.Engine
{
    /// <summary>
    /// POP3 client (RFC 1939): USER/PASS login, STAT, LIST, RETR, DELE and QUIT over a plain or SSL stream.
    /// </summary>
    public class POP3
    {
        private readonly string _Host;
        private readonly int _Port;
        private readonly bool _UseSsl;
        private readonly string _User;
        private readonly string _Password;
        private TcpClient _Client;
        private Stream _Stream;
        private StreamReader _Reader;
        private Pop3ConnectionStateEnum _State = Pop3ConnectionStateEnum.None;

        public POP3(string host, int port, bool useSsl, string user, string password)
        {
            _Host = host;
            _Port = port;
            _UseSsl = useSsl;
            _User = user;
            _Password = password;
            ReadTimeout = 60000;
        }

        /// <summary>
        /// When true, a command whose connection was lost connects and logs in again and is sent once more.
        /// </summary>
        public bool IsAutoReconnect { get; set; }

        /// <summary>
        /// Milliseconds to wait for the server's answer.
        /// </summary>
        public int ReadTimeout { get; set; }

        public Pop3ConnectionStateEnum Pop3ConnectionState
        {
            get { return _State; }
        }

        /// <summary>
        /// Connects, reads the greeting and logs in with USER/PASS.
        /// </summary>
        public void Connect()
        {
            Close();
            try
            {
                _Client = new TcpClient(_Host, _Port);
                _Client.ReceiveTimeout = ReadTimeout;
                _Stream = _Client.GetStream();
                if (_UseSsl)
                {
                    SslStream ssl = new SslStream(_Stream, false);
                    ssl.AuthenticateAsClient(_Host);
                    _Stream = ssl;
                }
                _Reader = new StreamReader(_Stream, new UTF8Encoding(false));
                ReadResponse();
                _State = Pop3ConnectionStateEnum.Authorization;
                SendCommand("USER " + _User);
                SendCommand("PASS " + _Password);
                _State = Pop3ConnectionStateEnum.Connected;
            }
            catch (Exception ex)
            {
                Close();
                throw ex is Pop3Exception ? ex : new Pop3Exception("POP3 connect to " + _Host + ":" + _Port + " failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Sends QUIT (the server then removes the messages marked for deletion) and closes the connection.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (_State == Pop3ConnectionStateEnum.Connected)
                    SendCommand("QUIT");
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// STAT: number of messages and their size in octets.
        /// </summary>
        public void GetMailboxStats(out int count, out int size)
        {
            string[] parts = Command("STAT").Split(' ');
            count = int.Parse(parts[1]);
            size = int.Parse(parts[2]);
        }

        /// <summary>
        /// LIST: the message numbers of the mailbox.
        /// </summary>
        public void GetEmailIdList(out List<int> emailIds)
        {
            emailIds = new List<int>();
            Command("LIST");
            foreach (string line in ReadMultiLine())
                emailIds.Add(int.Parse(line.Split(' ')[0]));
        }

        /// <summary>
        /// RETR: the whole message, headers and body, lines ended by CRLF.
        /// </summary>
        public void GetRawEmail(int emailId, out string email)
        {
            Command("RETR " + emailId);
            StringBuilder sb = new StringBuilder();
            foreach (string line in ReadMultiLine())
                sb.Append(line).Append("\r\n");
            email = sb.ToString();
        }

        /// <summary>
        /// DELE: marks the message for deletion at QUIT; false when the server refuses.
        /// </summary>
        public bool DeleteEmail(int emailId)
        {
            try
            {
                Command("DELE " + emailId);
                return true;
            }
            catch (Pop3Exception)
            {
                return false;
            }
        }

        // Sends a command in the transaction state, logging in again once if the connection was lost.
        private string Command(string command)
        {
            if (_State != Pop3ConnectionStateEnum.Connected)
            {
                if (!IsAutoReconnect)
                    throw new Pop3Exception("POP3 not connected: " + command);
                Connect();
            }
            try
            {
                return SendCommand(command);
            }
            catch (IOException)
            {
                Close();
                if (!IsAutoReconnect)
                    throw;
                Connect();
                return SendCommand(command);
            }
        }

        private string SendCommand(string command)
        {
            byte[] data = Encoding.ASCII.GetBytes(command + "\r\n");
            _Stream.Write(data, 0, data.Length);
            _Stream.Flush();
            return ReadResponse();
        }

        private string ReadResponse()
        {
            string line = _Reader.ReadLine();
            if (line == null)
                throw new IOException("POP3 connection closed by the server");
            if (!line.StartsWith("+OK"))
                throw new Pop3Exception(line);
            return line;
        }

        // Lines of a multi-line answer up to the terminating ".", dot-unstuffed.
        private IEnumerable<string> ReadMultiLine()
        {
            List<string> lines = new List<string>();
            string line;
            while ((line = _Reader.ReadLine()) != ".")
            {
                if (line == null)
                {
                    Close();
                    throw new IOException("POP3 connection closed by the server");
                }
                lines.Add(line.StartsWith(".") ? line.Substring(1) : line);
            }
            return lines;
        }

        private void Close()
        {
            if (_Client != null)
            {
                if (_Stream != null)
                    _Stream.Close();
                _Client.Close();
            }
            _Client = null;
            _Stream = null;
            _Reader = null;
            _State = Pop3ConnectionStateEnum.Disconnected;
        }
    }
}
