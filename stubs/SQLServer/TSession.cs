// Stand-in for Microsoft SQL Server, which can't be had here: one client connection speaking TDS 7.4 (MS-TDS): packets,
// PRELOGIN (encryption not supported, so the login comes in clear), LOGIN7 checked against the logins (error 18456) and
// the login database (4060), SQLBatch, RPC (sp_executesql with its parameters), the RESETCONNECTION status of a pooled
// connection's next request (back to the login database, no impersonation) and ATTENTION.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SQLServerStandIn
{
    internal sealed partial class TSession
    {
        /// <summary>The session whose statement runs on this thread (for the SQL functions).</summary>
        [ThreadStatic] public static TSession Current;
        private static int FLastSpid = 50;

        private readonly TcpClient FClient;
        private readonly NetworkStream FStream;
        private int FPacketSize = 4096;
        public readonly int Spid = Interlocked.Increment(ref FLastSpid);
        public TLogin Login;
        public string LoginDatabase, Database, User, Roles;

        public TSession(TcpClient aClient)
        {
            FClient = aClient;
            FStream = aClient.GetStream();
        }

        public void Run()
        {
            Current = this;
            try
            {
                while (true)
                {
                    int type, status;
                    byte[] message = ReadMessage(out type, out status);
                    if (message == null)
                        break;
                    if (Login == null && type != 0x12 && type != 0x10)
                        break;
                    if ((status & 0x18) != 0)
                        Reset();
                    TTdsWriter reply = new TTdsWriter();
                    if ((status & 0x18) != 0)
                        reply.EnvResetAck();
                    switch (type)
                    {
                        case 0x12: Send(PreLoginReply()); continue;
                        case 0x10:
                            if (!DoLogin(message, reply))
                            {
                                Send(reply.ToArray());
                                return;
                            }
                            break;
                        case 0x01: RunBatch(Unicode(message, HeadersLength(message), message.Length), null, reply, false); break;
                        case 0x03: RunRpc(message, reply); break;
                        case 0x06: reply.Done(0xFD, TTdsWriter.DoneAttention, 0); break;
                        default:
                            reply.Error(40, 16, "The SQL Server stand-in does not serve requests of packet type " + type + ".", ServerName);
                            reply.Done(0xFD, TTdsWriter.DoneError, 0);
                            break;
                    }
                    Send(reply.ToArray());
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                FClient.Close();
            }
        }

        public static string ServerName { get { return Environment.MachineName; } }

        #region Packets

        private byte[] ReadExactly(int aCount)
        {
            byte[] data = new byte[aCount];
            for (int read = 0; read < aCount; )
            {
                int n = FStream.Read(data, read, aCount - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return data;
        }

        /// <summary>The payload of the next message (its packets joined), with the first packet's type and status; null at the end.</summary>
        private byte[] ReadMessage(out int aType, out int aStatus)
        {
            aType = aStatus = 0;
            MemoryStream payload = new MemoryStream();
            bool first = true;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                    return null;
                if (first)
                {
                    aType = header[0];
                    aStatus = header[1];
                    first = false;
                }
                byte[] body = ReadExactly(((header[2] << 8) | header[3]) - 8);
                if (body == null)
                    return null;
                payload.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    return payload.ToArray();
            }
        }

        /// <summary>Sends a reply (packet type 4) in packets of the agreed size.</summary>
        private void Send(byte[] aData)
        {
            int chunk = FPacketSize - 8, packetId = 1;
            for (int offset = 0; offset < aData.Length || offset == 0; offset += chunk)
            {
                int n = Math.Min(chunk, aData.Length - offset);
                bool last = offset + n >= aData.Length;
                byte[] packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(Spid >> 8);
                packet[5] = (byte)Spid;
                packet[6] = (byte)packetId++;
                Array.Copy(aData, offset, packet, 8, n);
                FStream.Write(packet, 0, packet.Length);
                if (last)
                    break;
            }
            FStream.Flush();
        }

        private static string Unicode(byte[] aData, int aStart, int aEnd)
        {
            return Encoding.Unicode.GetString(aData, aStart, Math.Max(0, aEnd - aStart));
        }

        /// <summary>The length of the ALL_HEADERS that starts a batch or RPC request (TDS 7.2 and later).</summary>
        private static int HeadersLength(byte[] aData)
        {
            return aData.Length >= 4 ? BitConverter.ToInt32(aData, 0) : 0;
        }

        #endregion

        #region Login

        /// <summary>The PRELOGIN reply: version 15.0.2000, encryption not supported, no instance failure, no MARS.</summary>
        private static byte[] PreLoginReply()
        {
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[0], new byte[] { 0x00 } };
            MemoryStream header = new MemoryStream(), data = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                header.WriteByte((byte)i);
                header.WriteByte((byte)(offset >> 8));
                header.WriteByte((byte)offset);
                header.WriteByte(0);
                header.WriteByte((byte)options[i].Length);
                data.Write(options[i], 0, options[i].Length);
                offset += options[i].Length;
            }
            header.WriteByte(0xFF);
            data.WriteTo(header);
            return header.ToArray();
        }

        /// <summary>A LOGIN7 field: offset and length in characters at aPosition.</summary>
        private static string Field(byte[] aLogin, int aPosition)
        {
            int offset = BitConverter.ToUInt16(aLogin, aPosition), length = BitConverter.ToUInt16(aLogin, aPosition + 2);
            return Unicode(aLogin, offset, offset + length * 2);
        }

        /// <summary>Checks the login and its database; false (with the errors written) when it fails.</summary>
        private bool DoLogin(byte[] aLogin, TTdsWriter aReply)
        {
            string user = Field(aLogin, 40), database = Field(aLogin, 68);
            int offset = BitConverter.ToUInt16(aLogin, 44), length = BitConverter.ToUInt16(aLogin, 46);
            byte[] password = new byte[length * 2];
            for (int i = 0; i < password.Length; i++)
            {
                int b = aLogin[offset + i] ^ 0xA5;
                password[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            TLogin login = TCatalog.FindLogin(user, Encoding.Unicode.GetString(password));
            if (login == null)
            {
                aReply.Error(18456, 14, "Login failed for user '" + user + "'.", ServerName);
                aReply.Done(0xFD, TTdsWriter.DoneError, 0);
                return false;
            }
            if (database == "")
                database = login.DefaultDatabase;
            string name = TCatalog.DatabaseName(database), roles = "";
            string dbUser = name == null ? null : TCatalog.UserOf(login, name, out roles);
            if (dbUser == null)
            {
                aReply.Error(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.", ServerName);
                aReply.Error(18456, 14, "Login failed for user '" + user + "'.", ServerName);
                aReply.Done(0xFD, TTdsWriter.DoneError, 0);
                return false;
            }
            Login = login;
            LoginDatabase = Database = name;
            User = dbUser;
            Roles = roles;
            FPacketSize = Math.Max(512, Math.Min(32767, (int)BitConverter.ToUInt32(aLogin, 8)));
            aReply.EnvChange(1, name, "master");
            aReply.EnvCollation();
            aReply.EnvChange(2, "us_english", "");
            aReply.EnvChange(4, FPacketSize.ToString(), "4096");
            aReply.LoginAck("Microsoft SQL Server", 15, 0, 2000);
            aReply.Done(0xFD, 0, 0);
            return true;
        }

        /// <summary>RESETCONNECTION: the login database again, the login's own user, statements run again (no SHOWPLAN_XML).</summary>
        private void Reset()
        {
            if (Login == null)
                return;
            // Only the database, the SHOWPLAN_XML setting and the user go back here. SQL Server's
            // reset also rolls back an open transaction, drops the connection's temporary tables
            // and restores the SET options.
            Database = LoginDatabase;
            FShowPlan = false;
            User = TCatalog.UserOf(Login, Database, out Roles) ?? "guest";
        }

        #endregion

        #region RPC

        private sealed class TReader
        {
            public byte[] Data;
            public int Pos;
            public int Byte() { return Data[Pos++]; }
            public int UShort() { int v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
            public int Int() { int v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
            public byte[] Bytes(int aCount) { byte[] v = new byte[aCount]; Array.Copy(Data, Pos, v, 0, aCount); Pos += aCount; return v; }

            /// <summary>A PLP value (partially length-prefixed: chunks until a zero length); null for the null value.</summary>
            public byte[] Plp()
            {
                long total = BitConverter.ToInt64(Data, Pos);
                Pos += 8;
                if (total == -1)
                    return null;
                MemoryStream value = new MemoryStream();
                for (int n = Int(); n > 0; n = Int())
                    value.Write(Bytes(n), 0, n);
                return value.ToArray();
            }
        }

        /// <summary>One RPC parameter's value, from its TYPE_INFO.</summary>
        private static object ParameterValue(TReader r)
        {
            int type = r.Byte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        r.Byte();
                        int n = r.Byte();
                        if (n == 0) return null;
                        byte[] v = r.Bytes(n);
                        if (type == 0x26) return n == 1 ? v[0] : n == 2 ? BitConverter.ToInt16(v, 0) : n == 4 ? BitConverter.ToInt32(v, 0) : (object)BitConverter.ToInt64(v, 0);
                        if (type == 0x68) return v[0] != 0;
                        if (type == 0x6D) return n == 4 ? BitConverter.ToSingle(v, 0) : BitConverter.ToDouble(v, 0);
                        if (type == 0x24) return new Guid(v);
                        if (type == 0x6F && n == 8)
                            return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(BitConverter.ToUInt32(v, 4) * 10.0 / 3);
                        throw new TSqlError(8016, "The SQL Server stand-in does not take parameters of type " + type + ".");
                    }
                case 0x30: return (byte)r.Byte();
                case 0x34: return (short)r.UShort();
                case 0x38: return r.Int();
                case 0x32: return r.Byte() != 0;
                case 0x7F: { long v = BitConverter.ToInt64(r.Data, r.Pos); r.Pos += 8; return v; }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = r.UShort();
                        if (type != 0xA5 && type != 0xAD)
                            r.Bytes(5);
                        byte[] v;
                        if (max == 0xFFFF)
                            v = r.Plp();
                        else
                        {
                            int n = r.UShort();
                            v = n == 0xFFFF ? null : r.Bytes(n);
                        }
                        if (v == null) return null;
                        if (type == 0xA5 || type == 0xAD) return v;
                        string text = type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(v) : Encoding.GetEncoding(28591).GetString(v);
                        return type == 0xEF || type == 0xAF ? text.TrimEnd(' ') : text;
                    }
                case 0x63: case 0x23:
                    {
                        r.Int();
                        r.Bytes(5);
                        int n = r.Int();
                        if (n == -1) return null;
                        byte[] v = r.Bytes(n);
                        return type == 0x63 ? Encoding.Unicode.GetString(v) : Encoding.GetEncoding(28591).GetString(v);
                    }
                // Types not listed, such as decimal, money or the date and time types of TDS 7.3,
                // end in error 8016 here, although SQL Server accepts them. A length-4 DATETIMN
                // (smalldatetime) is refused the same way at the throw above.
                default:
                    throw new TSqlError(8016, "The SQL Server stand-in does not take parameters of type " + type + ".");
            }
        }

        /// <summary>An RPC request: sp_executesql (ProcID 10, or by name) runs its statement with the named parameters.</summary>
        private void RunRpc(byte[] aMessage, TTdsWriter aReply)
        {
            TReader r = new TReader { Data = aMessage, Pos = HeadersLength(aMessage) };
            int nameLength = r.UShort();
            string procedure = nameLength == 0xFFFF ? "#" + r.UShort() : Unicode(r.Bytes(nameLength * 2), 0, nameLength * 2);
            r.UShort();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            try
            {
                while (r.Pos < aMessage.Length && aMessage[r.Pos] != 0x80 && aMessage[r.Pos] != 0xFF)
                {
                    int n = r.Byte();
                    string name = Unicode(r.Bytes(n * 2), 0, n * 2);
                    // The status byte, whose flag marks an OUTPUT parameter, is read past. No
                    // RETURNVALUE token is ever sent here, while SQL Server returns the value of
                    // each output parameter.
                    r.Byte();
                    parameters.Add(new KeyValuePair<string, object>(name, ParameterValue(r)));
                }
                // Only sp_executesql is served. Any other procedure, whether named or given by
                // ProcID, gets error 2812 here, although SQL Server would run it.
                if (!(procedure == "#10" || procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) || parameters.Count == 0)
                    throw new TSqlError(2812, "Could not find stored procedure '" + procedure + "'.");
            }
            catch (TSqlError e)
            {
                aReply.Error(e.Number, 16, e.Message, ServerName);
                aReply.Done(0xFE, TTdsWriter.DoneError, 0);
                return;
            }
            Dictionary<string, object> named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Starting at 2 skips the declaration list that SQL Server checks the passed
            // parameters against. Here every parameter is bound by name, declared or not.
            for (int i = 2; i < parameters.Count; i++)
                named[parameters[i].Key] = parameters[i].Value;
            bool ok = RunBatch(Convert.ToString(parameters[0].Value), named, aReply, true);
            aReply.ReturnStatus(ok ? 0 : 1);
            aReply.Done(0xFE, ok ? 0 : TTdsWriter.DoneError, 0);
        }

        #endregion
    }

    /// <summary>An error the server reports as an ERROR token (number, class 16).</summary>
    internal sealed class TSqlError : Exception
    {
        public readonly int Number;
        public TSqlError(int aNumber, string aMessage) : base(aMessage) { Number = aNumber; }
    }
}
