// Stand-in for Microsoft SQL Server: one client connection, from PRELOGIN and LOGIN7 to its
// SQL batches and sp_executesql calls.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>An error that reaches the client as an ERROR token.</summary>
    internal class ServerException : Exception
    {
        public readonly int Number;
        public readonly byte Severity;

        public ServerException(int number, byte severity, string message) : base(message)
        {
            Number = number;
            Severity = severity;
        }
    }

    internal class Session
    {
        private const ushort SpExecuteSql = 10;
        private readonly TcpClient client;
        private TdsConnection connection;
        private Login login;
        private string database = "master";
        private string loginDatabase = "master";

        public Session(TcpClient client)
        {
            this.client = client;
        }

        public void Run()
        {
            using (client)
            {
                connection = new TdsConnection(client.GetStream());
                try
                {
                    TdsMessage message;
                    while ((message = connection.Read()) != null)
                    {
                        // A reset only puts back the login database here, whereas SQL Server also
                        // clears the rest of the session state, such as temporary tables and SET
                        // options.
                        if (message.ResetConnection) database = loginDatabase;
                        switch (message.Type)
                        {
                            case PacketType.PreLogin: PreLogin(); break;
                            case PacketType.Login7: if (!Login7(message.Data)) return; break;
                            case PacketType.SqlBatch: Batch(message.Data); break;
                            case PacketType.Rpc: Rpc(message.Data); break;
                            case PacketType.Attention:
                                var done = new TokenWriter();
                                done.Done(0xFD, 0x20, 0);
                                connection.Write(PacketType.TabularResult, done.ToArray());
                                break;
                            default: return;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>Answers with encryption not supported, so nothing is encrypted.</summary>
        private void PreLogin()
        {
            var version = Program.ServerVersion;
            var options = new List<byte[]>
            {
                new byte[] { (byte) version.Major, (byte) version.Minor, (byte) (version.Build >> 8), (byte) version.Build, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[0],
                new byte[] { 0x00 }
            };
            var payload = new MemoryStream();
            var offset = options.Count * 5 + 1;
            for (var i = 0; i < options.Count; i++)
            {
                payload.Write(new[] { (byte) i, (byte) (offset >> 8), (byte) offset, (byte) (options[i].Length >> 8), (byte) options[i].Length }, 0, 5);
                offset += options[i].Length;
            }
            payload.WriteByte(0xFF);
            foreach (var option in options) payload.Write(option, 0, option.Length);
            connection.Write(PacketType.TabularResult, payload.ToArray());
        }

        private static string ReadLoginText(byte[] data, int offsetField, bool password = false)
        {
            int offset = BitConverter.ToUInt16(data, offsetField), length = BitConverter.ToUInt16(data, offsetField + 2);
            var bytes = new byte[length * 2];
            Array.Copy(data, offset, bytes, 0, bytes.Length);
            if (password)
            {
                for (var i = 0; i < bytes.Length; i++)
                {
                    var b = bytes[i] ^ 0xA5;
                    bytes[i] = (byte) (((b & 0x0F) << 4) | (b >> 4));
                }
            }
            return Encoding.Unicode.GetString(bytes);
        }

        private bool Login7(byte[] data)
        {
            var response = new TokenWriter();
            var integrated = (data[25] & 0x80) != 0;
            var name = ReadLoginText(data, 40);
            Login found;
            // Integrated (Windows) authentication is always refused here, whereas SQL Server can
            // accept it; only SQL logins with a matching password get in.
            if (integrated || !Program.Logins.TryGetValue(name, out found) || found.Password != ReadLoginText(data, 44, true))
            {
                response.Message(true, integrated ? 18452 : 18456, 1, 14, integrated
                    ? "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication."
                    : "Login failed for user '" + name + "'.");
                response.Done(0xFD, TokenWriter.DoneError, 0);
                connection.Write(PacketType.TabularResult, response.ToArray());
                return false;
            }

            login = found;
            var requested = ReadLoginText(data, 68);
            if (requested.Length > 0 && !Catalogue.Exists(requested))
            {
                response.Message(true, 4060, 1, 11, "Cannot open database \"" + requested + "\" requested by the login. The login failed.");
                response.Done(0xFD, TokenWriter.DoneError, 0);
                connection.Write(PacketType.TabularResult, response.ToArray());
                return false;
            }
            database = loginDatabase = requested.Length > 0 ? requested : "master";
            response.EnvChange(1, database, "master");
            response.EnvChange(2, "us_english", "");
            response.CollationChange();
            response.LoginAck(Program.ServerVersion);
            response.EnvChange(4, "4096", "4096");
            response.Done(0xFD, 0, 0);
            connection.Write(PacketType.TabularResult, response.ToArray());
            return true;
        }

        private static int SkipHeaders(byte[] data)
        {
            return data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
        }

        private void Batch(byte[] data)
        {
            var start = SkipHeaders(data);
            var text = Encoding.Unicode.GetString(data, start, data.Length - start);
            var response = new TokenWriter();
            Execute(response, text, new Dictionary<string, object>(), 0xFD);
            connection.Write(PacketType.TabularResult, response.ToArray());
        }

        private void Execute(TokenWriter response, string text, Dictionary<string, object> parameters, byte doneToken)
        {
            try
            {
                var results = Catalogue.Execute(login, ref database, text, parameters);
                long affected = 0;
                foreach (var result in results)
                {
                    if (result.Names != null)
                    {
                        response.Rows(result.Names, result.Rows);
                        response.Done(doneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, result.Rows.Count);
                    }
                    affected += result.Affected;
                }
                if (doneToken == 0xFD) response.Done(0xFD, TokenWriter.DoneCount, affected);
                else response.Done(0xFF, TokenWriter.DoneCount, affected);
            }
            catch (ServerException ex)
            {
                response.Message(true, ex.Number, 1, ex.Severity, ex.Message);
                response.Done(doneToken, TokenWriter.DoneError, 0);
            }
        }

        /// <summary>Runs sp_executesql: the statement, its declaration and the named values.</summary>
        private void Rpc(byte[] data)
        {
            var reader = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
            reader.BaseStream.Position = SkipHeaders(data);
            var nameLength = reader.ReadUInt16();
            var procedure = nameLength == 0xFFFF ? (reader.ReadUInt16() == SpExecuteSql ? "sp_executesql" : "") : new string(reader.ReadChars(nameLength));
            reader.ReadUInt16();

            var values = new List<KeyValuePair<string, object>>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                var name = new string(reader.ReadChars(reader.ReadByte()));
                reader.ReadByte();
                values.Add(new KeyValuePair<string, object>(name, ReadValue(reader)));
            }

            var response = new TokenWriter();
            // Only sp_executesql, by name or by procedure ID 10, is run; any other procedure gets
            // error 2812, unlike SQL Server, which runs any stored procedure that exists.
            if (!string.Equals(procedure, "sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                response.Message(true, 2812, 62, 16, "Could not find stored procedure '" + procedure + "'.");
                response.Done(0xFE, TokenWriter.DoneError, 0);
            }
            else
            {
                var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // The second value, the parameter declaration, is skipped and never checked
                // against the passed values, whereas SQL Server parses it and rejects undeclared
                // or mismatched parameters.
                for (var i = 2; i < values.Count; i++) parameters[values[i].Key] = values[i].Value;
                Execute(response, Convert.ToString(values[0].Value), parameters, 0xFF);
                response.ReturnStatus(0);
                response.Done(0xFE, 0, 0);
            }
            connection.Write(PacketType.TabularResult, response.ToArray());
        }

        private static object ReadValue(BinaryReader reader)
        {
            var type = reader.ReadByte();
            switch (type)
            {
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    var maxLength = reader.ReadUInt16();
                    if (type != 0xA5 && type != 0xAD) reader.ReadBytes(5);
                    byte[] bytes;
                    if (maxLength == 0xFFFF)
                    {
                        var total = reader.ReadUInt64();
                        if (total == ulong.MaxValue) return null;
                        var chunks = new MemoryStream();
                        int chunk;
                        while ((chunk = reader.ReadInt32()) != 0) chunks.Write(reader.ReadBytes(chunk), 0, chunk);
                        bytes = chunks.ToArray();
                    }
                    else
                    {
                        var length = reader.ReadUInt16();
                        if (length == 0xFFFF) return null;
                        bytes = reader.ReadBytes(length);
                    }
                    if (type == 0xA5 || type == 0xAD) return bytes;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.UTF8.GetString(bytes);
                case 0x26: case 0x68: case 0x6D:
                    reader.ReadByte();
                    var size = reader.ReadByte();
                    if (size == 0) return null;
                    var raw = reader.ReadBytes(size);
                    if (type == 0x6D) return size == 4 ? BitConverter.ToSingle(raw, 0) : BitConverter.ToDouble(raw, 0);
                    if (type == 0x68) return raw[0] != 0 ? 1L : 0L;
                    return size == 1 ? raw[0] : size == 2 ? BitConverter.ToInt16(raw, 0) : size == 4 ? BitConverter.ToInt32(raw, 0) : BitConverter.ToInt64(raw, 0);
                default:
                    // Only string, binary, integer, bit and float parameter types are read; any
                    // other type, such as datetime or decimal, fails with 8016 here, although SQL
                    // Server accepts them.
                    throw new ServerException(8016, 16, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }
    }
}
