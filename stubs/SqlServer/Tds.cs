// Stand-in for Microsoft SQL Server: TDS packets and the tokens of a server response.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    internal static class PacketType
    {
        public const byte SqlBatch = 0x01;
        public const byte Rpc = 0x03;
        public const byte TabularResult = 0x04;
        public const byte Attention = 0x06;
        public const byte Login7 = 0x10;
        public const byte PreLogin = 0x12;
    }

    /// <summary>One client message, put together from its packets.</summary>
    internal class TdsMessage
    {
        public byte Type;
        public bool ResetConnection;
        public byte[] Data;
    }

    internal class TdsConnection
    {
        /// <summary>
        /// Packets are always cut at 4096 bytes, and Login7 reports that size whatever the client
        /// asks for, whereas SQL Server uses the negotiated packet size.
        /// </summary>
        private const int PacketSize = 4096;
        private readonly NetworkStream stream;

        public TdsConnection(NetworkStream stream)
        {
            this.stream = stream;
        }

        /// <summary>Reads a whole message, or null when the client has gone.</summary>
        public TdsMessage Read()
        {
            var data = new MemoryStream();
            var message = new TdsMessage();
            var first = true;
            while (true)
            {
                var header = ReadExactly(8);
                if (header == null) return null;
                var length = (header[2] << 8) | header[3];
                var body = ReadExactly(length - 8);
                if (body == null) return null;
                if (first)
                {
                    message.Type = header[0];
                    message.ResetConnection = (header[1] & 0x18) != 0;
                    first = false;
                }
                data.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            message.Data = data.ToArray();
            return message;
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }

        public void Write(byte type, byte[] payload)
        {
            var offset = 0;
            byte packetId = 1;
            do
            {
                var size = Math.Min(PacketSize - 8, payload.Length - offset);
                var last = offset + size >= payload.Length;
                var packet = new byte[size + 8];
                packet[0] = type;
                packet[1] = (byte) (last ? 0x01 : 0x00);
                packet[2] = (byte) ((size + 8) >> 8);
                packet[3] = (byte) (size + 8);
                // Bytes 4 and 5, where SQL Server puts the session's SPID, stay zero in this stub.
                packet[6] = packetId++;
                Array.Copy(payload, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < payload.Length);
        }
    }

    /// <summary>Builds the token stream of a response.</summary>
    internal class TokenWriter
    {
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly BinaryWriter writer = new BinaryWriter(new MemoryStream(), Encoding.Unicode);

        public byte[] ToArray()
        {
            return ((MemoryStream) writer.BaseStream).ToArray();
        }

        private void BVarChar(string text)
        {
            text = text ?? "";
            writer.Write((byte) text.Length);
            writer.Write(Encoding.Unicode.GetBytes(text));
        }

        private void UsVarChar(string text)
        {
            writer.Write((ushort) text.Length);
            writer.Write(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>A token whose body is prefixed by its 16-bit length.</summary>
        private void Sized(byte token, Action<TokenWriter> body)
        {
            var inner = new TokenWriter();
            body(inner);
            var bytes = inner.ToArray();
            writer.Write(token);
            writer.Write((ushort) bytes.Length);
            writer.Write(bytes);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Sized(0xE3, w => { w.writer.Write(type); w.BVarChar(newValue); w.BVarChar(oldValue); });
        }

        public void CollationChange()
        {
            Sized(0xE3, w => { w.writer.Write((byte) 7); w.writer.Write((byte) 5); w.writer.Write(Collation); w.writer.Write((byte) 0); });
        }

        public void LoginAck(Version version)
        {
            Sized(0xAD, w =>
            {
                w.writer.Write((byte) 1);
                w.writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                w.BVarChar("Microsoft SQL Server");
                w.writer.Write((byte) version.Major);
                w.writer.Write((byte) version.Minor);
                w.writer.Write((byte) (Math.Max(version.Build, 0) >> 8));
                w.writer.Write((byte) Math.Max(version.Build, 0));
            });
        }

        public void Message(bool error, int number, byte state, byte severity, string text)
        {
            Sized(error ? (byte) 0xAA : (byte) 0xAB, w =>
            {
                w.writer.Write(number);
                w.writer.Write(state);
                w.writer.Write(severity);
                w.UsVarChar(text);
                w.BVarChar(Environment.MachineName);
                w.BVarChar("");
                // The line number is always 1 and the procedure name is empty, whereas SQL Server
                // reports where the error was raised.
                w.writer.Write(1);
            });
        }

        public void Done(byte token, ushort status, long rowCount)
        {
            writer.Write(token);
            writer.Write(status);
            // Every DONE token carries the same current-command value, whereas SQL Server reports
            // the kind of statement that finished.
            writer.Write((ushort) 0xC1);
            writer.Write(rowCount);
        }

        public void ReturnStatus(int value)
        {
            writer.Write((byte) 0x79);
            writer.Write(value);
        }

        /// <summary>Writes a result set: integers as bigint, reals as float, the rest as nvarchar.</summary>
        public void Rows(IList<string> names, IList<object[]> rows)
        {
            var kinds = new Type[names.Count];
            for (var c = 0; c < names.Count; c++)
            {
                Type kind = null;
                foreach (var row in rows)
                {
                    if (row[c] == null || row[c] is DBNull) continue;
                    var current = row[c] is long || row[c] is int ? typeof(long) : row[c] is double ? typeof(double) : typeof(string);
                    kind = kind == null || kind == current ? current : typeof(string);
                }
                kinds[c] = kind ?? typeof(string);
            }

            writer.Write((byte) 0x81);
            writer.Write((ushort) names.Count);
            for (var c = 0; c < names.Count; c++)
            {
                writer.Write(0);
                writer.Write((ushort) 0x0009);
                if (kinds[c] == typeof(long)) { writer.Write((byte) 0x26); writer.Write((byte) 8); }
                else if (kinds[c] == typeof(double)) { writer.Write((byte) 0x6D); writer.Write((byte) 8); }
                else { writer.Write((byte) 0xE7); writer.Write((ushort) 8000); writer.Write(Collation); }
                BVarChar(names[c]);
            }

            foreach (var row in rows)
            {
                writer.Write((byte) 0xD1);
                for (var c = 0; c < names.Count; c++)
                {
                    var value = row[c] is DBNull ? null : row[c];
                    if (kinds[c] == typeof(long))
                    {
                        if (value == null) { writer.Write((byte) 0); continue; }
                        writer.Write((byte) 8);
                        writer.Write(Convert.ToInt64(value));
                    }
                    else if (kinds[c] == typeof(double))
                    {
                        if (value == null) { writer.Write((byte) 0); continue; }
                        writer.Write((byte) 8);
                        writer.Write(Convert.ToDouble(value));
                    }
                    else
                    {
                        if (value == null) { writer.Write((ushort) 0xFFFF); continue; }
                        // Binary values go out as hyphenated hex text in an nvarchar column, and
                        // text longer than 8000 bytes is cut, whereas SQL Server sends varbinary
                        // and full-length values in their declared types.
                        var bytes = Encoding.Unicode.GetBytes(value is byte[] ? BitConverter.ToString((byte[]) value) : Convert.ToString(value));
                        writer.Write((ushort) Math.Min(bytes.Length, 8000));
                        writer.Write(bytes, 0, Math.Min(bytes.Length, 8000));
                    }
                }
            }
        }
    }
}
