// Part of the SQL Server stand-in (see Program.cs): one TDS client connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>One client connection: reads TDS messages, runs their SQL in SQLite, answers in TDS.</summary>
    public class TdsSession
    {
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

        private enum ColumnType { Int, BigInt, Bit, Float, DateTime, NVarChar }

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private SqliteConnection _database;

        public TdsSession(TcpClient client)
        {
            _client = client;
            _stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type;
                    byte[] message = ReadMessage(out type);
                    if (message == null)
                    {
                        break;
                    }
                    switch (type)
                    {
                        // This stub never encrypts: the PRELOGIN reply says encryption is not
                        // supported, whereas SQL Server can negotiate TLS.
                        case 0x12: Send(PreLogin()); break;
                        case 0x10: Send(Login(message)); break;
                        case 0x01: Send(Execute(Encoding.Unicode.GetString(message.AsSpan(SkipHeaders(message))), null, false)); break;
                        case 0x03: Send(Rpc(message)); break;
                        // Any other message type, such as an attention or a transaction request,
                        // gets only a DONE token in this stub, whereas SQL Server acts on it.
                        default: Send(Done(0xFD, 0x20, 0)); break;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                _database?.Dispose();
                _client.Dispose();
            }
        }

        private byte[] ReadMessage(out byte type)
        {
            type = 0;
            var message = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header))
                {
                    return null;
                }
                type = header[0];
                var body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(body))
                {
                    return null;
                }
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        private bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = _stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] payload)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                var packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Array.Copy(payload, offset, packet, 8, length);
                _stream.Write(packet, 0, packet.Length);
                offset += length;
            }
            while (offset < payload.Length);
        }

        private static byte[] PreLogin()
        {
            var options = new (byte Token, byte[] Data)[]
            {
                (0x00, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), // version 15.0.2000
                (0x01, new byte[] { 0x02 }),                    // encryption not supported
                (0x02, new byte[] { 0x00 }),                    // instance ok
                (0x03, new byte[4]),                            // thread id
                (0x04, new byte[] { 0x00 }),                    // no MARS
            };
            var w = new BinaryWriter(new MemoryStream());
            int offset = options.Length * 5 + 1;
            foreach (var option in options)
            {
                w.Write(option.Token);
                WriteBigEndian(w, (ushort)offset);
                WriteBigEndian(w, (ushort)option.Data.Length);
                offset += option.Data.Length;
            }
            w.Write((byte)0xFF);
            foreach (var option in options) w.Write(option.Data);
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        private byte[] Login(byte[] login)
        {
            // Login ignores the user name and password and accepts any client, whereas SQL Server
            // authenticates it. It reads only the database name and opens that SQLite file, and it
            // falls back to master when the name is empty.
            int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            string database = length > 0 ? Encoding.Unicode.GetString(login, offset, length * 2) : "master";
            _database = Program.Open(database);

            var w = new BinaryWriter(new MemoryStream());
            EnvChange(w, 1, BVarChar(database), BVarChar("master"));
            EnvChange(w, 7, BVarByte(Collation), BVarByte(new byte[0]));
            byte[] name = BVarChar("Microsoft SQL Server");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + name.Length + 4));
            w.Write((byte)0x01);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write(name);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            // The packet size is fixed at 4096 in both directions, whatever size the client asked
            // for, whereas SQL Server agrees to the size the client requests.
            EnvChange(w, 4, BVarChar(PacketSize.ToString(CultureInfo.InvariantCulture)), BVarChar(PacketSize.ToString(CultureInfo.InvariantCulture)));
            w.Write(Done(0xFD, 0, 0));
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        private static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write(newValue);
            w.Write(oldValue);
        }

        private static int SkipHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        private byte[] Rpc(byte[] message)
        {
            var r = new BinaryReader(new MemoryStream(message));
            r.BaseStream.Position = SkipHeaders(message);
            ushort nameLength = r.ReadUInt16();
            string procedure = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            var values = new List<KeyValuePair<string, object>>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                if ((r.ReadByte() & 0x02) != 0)
                {
                    // A parameter sent with the default-value status has no value: SQL Server refuses the query.
                    return Error($"The parameterized query expects the parameter '{name}', which was not supplied.", true);
                }
                values.Add(new KeyValuePair<string, object>(name, ReadValue(r)));
            }
            // Only sp_executesql is carried out; any other procedure call is refused, unlike SQL
            // Server, which runs stored procedures.
            if (!string.Equals(procedure, "sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                return Error($"Could not find stored procedure '{procedure}'.", true);
            }
            // The second parameter, which declares the parameter types, is skipped, so values are
            // neither checked against nor converted to the declared types as SQL Server would do.
            return Execute((string)values[0].Value, values.Skip(2).ToList(), true);
        }

        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                {
                    r.ReadByte();
                    byte length = r.ReadByte();
                    if (length == 0) return DBNull.Value;
                    byte[] data = r.ReadBytes(length);
                    switch (type)
                    {
                        case 0x6D: return length == 4 ? BitConverter.ToSingle(data, 0) : BitConverter.ToDouble(data, 0);
                        case 0x6F: return length == 4
                            ? BaseDate.AddDays(BitConverter.ToUInt16(data, 0)).AddMinutes(BitConverter.ToUInt16(data, 2)).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                            : BaseDate.AddDays(BitConverter.ToInt32(data, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(data, 4) / 0.3)).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        case 0x24: return new Guid(data).ToString();
                        default:
                            long value = 0;
                            for (int i = length - 1; i >= 0; i--) value = (value << 8) | data[i];
                            return length == 4 ? (int)value : length == 2 ? (short)value : value;
                    }
                }
                case 0x6A: case 0x6C:
                {
                    r.ReadByte();
                    r.ReadByte();
                    byte scale = r.ReadByte();
                    byte length = r.ReadByte();
                    if (length == 0) return DBNull.Value;
                    bool positive = r.ReadByte() == 1;
                    byte[] magnitude = r.ReadBytes(length - 1);
                    decimal number = 0;
                    for (int i = magnitude.Length - 1; i >= 0; i--) number = number * 256 + magnitude[i];
                    // Decimal and numeric parameters arrive as double, so digits beyond double
                    // precision are lost, whereas SQL Server keeps the exact decimal.
                    return (double)((positive ? number : -number) / (decimal)Math.Pow(10, scale));
                }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                {
                    ushort maxLength = r.ReadUInt16();
                    bool text = type != 0xA5 && type != 0xAD;
                    if (text) r.ReadBytes(5);
                    byte[] data;
                    if (maxLength == 0xFFFF)
                    {
                        if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
                        var all = new MemoryStream();
                        for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32()) all.Write(r.ReadBytes((int)chunk));
                        data = all.ToArray();
                    }
                    else
                    {
                        ushort length = r.ReadUInt16();
                        if (length == 0xFFFF) return DBNull.Value;
                        data = r.ReadBytes(length);
                    }
                    if (!text) return data;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                }
                default:
                    throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported");
            }
        }

        private byte[] Execute(string sql, List<KeyValuePair<string, object>> parameters, bool rpc)
        {
            var w = new BinaryWriter(new MemoryStream());
            try
            {
                using (var command = new SqliteCommand(SqlTranslator.Translate(sql), _database))
                {
                    foreach (var parameter in parameters ?? new List<KeyValuePair<string, object>>())
                    {
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value is bool b ? (b ? 1 : 0) : parameter.Value);
                    }
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                            {
                                WriteResult(w, reader);
                                w.Write(Done((byte)(rpc ? 0xFF : 0xFD), 0x11, 0));
                            }
                        }
                        while (reader.NextResult());
                        int affected = Math.Max(reader.RecordsAffected, 0);
                        w.Write(Done((byte)(rpc ? 0xFE : 0xFD), 0x10, affected));
                    }
                }
            }
            catch (Exception ex) when (ex is SqliteException || ex is InvalidOperationException || ex is FormatException)
            {
                return Error(ex.Message, rpc);
            }
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        private static void WriteResult(BinaryWriter w, SqliteDataReader reader)
        {
            int columns = reader.FieldCount;
            var rows = new List<object[]>();
            var declared = new string[columns];
            for (int i = 0; i < columns; i++) declared[i] = DeclaredType(reader, i);
            while (reader.Read())
            {
                var row = new object[columns];
                reader.GetValues(row);
                rows.Add(row);
            }
            var types = new ColumnType[columns];
            // Column types are guessed from SQLite's declared type and the values read, not taken
            // from a schema as in SQL Server. For example, a computed column holding 3 and 5 goes
            // out as int, and a column with no rows and no declared type goes out as
            // nvarchar(max).
            for (int i = 0; i < columns; i++) types[i] = TypeOf(declared[i], rows.Select(row => row[i]).Where(v => v != DBNull.Value).ToList());

            w.Write((byte)0x81);
            w.Write((ushort)columns);
            for (int i = 0; i < columns; i++)
            {
                w.Write(0u);
                w.Write((ushort)0x0001);
                switch (types[i])
                {
                    case ColumnType.Int: w.Write(new byte[] { 0x26, 4 }); break;
                    case ColumnType.BigInt: w.Write(new byte[] { 0x26, 8 }); break;
                    case ColumnType.Bit: w.Write(new byte[] { 0x68, 1 }); break;
                    case ColumnType.Float: w.Write(new byte[] { 0x6D, 8 }); break;
                    case ColumnType.DateTime: w.Write(new byte[] { 0x6F, 8 }); break;
                    // Every text column is sent as nvarchar(max), whatever length the table
                    // declares.
                    default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                }
                w.Write(BVarChar(reader.GetName(i)));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < columns; i++) WriteValue(w, types[i], row[i]);
            }
        }

        private static string DeclaredType(SqliteDataReader reader, int ordinal)
        {
            try
            {
                return reader.GetDataTypeName(ordinal).ToLowerInvariant();
            }
            catch (InvalidOperationException)
            {
                return "";
            }
        }

        private static ColumnType TypeOf(string declared, List<object> values)
        {
            bool allIntegers = values.All(v => v is long), allNumbers = values.All(v => v is long || v is double);
            if (declared.Contains("bit") || declared.Contains("bool")) return allIntegers ? ColumnType.Bit : ColumnType.NVarChar;
            if (declared.Contains("date") || declared.Contains("time"))
                return values.All(v => v is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) ? ColumnType.DateTime : ColumnType.NVarChar;
            if (declared.Contains("char") || declared.Contains("text") || declared.Contains("clob")) return ColumnType.NVarChar;
            if (allIntegers && values.Count > 0 || allIntegers && declared.Contains("int"))
                return declared.Contains("bigint") || values.Any(v => (long)v > int.MaxValue || (long)v < int.MinValue) ? ColumnType.BigInt : ColumnType.Int;
            if (allNumbers && values.Count > 0 || allNumbers && (declared.Contains("real") || declared.Contains("floa") || declared.Contains("doub") || declared.Contains("dec") || declared.Contains("num")))
                return ColumnType.Float;
            return ColumnType.NVarChar;
        }

        private static void WriteValue(BinaryWriter w, ColumnType type, object value)
        {
            if (value == DBNull.Value && type != ColumnType.NVarChar)
            {
                w.Write((byte)0);
                return;
            }
            switch (type)
            {
                case ColumnType.Int: w.Write((byte)4); w.Write((int)(long)value); break;
                case ColumnType.BigInt: w.Write((byte)8); w.Write((long)value); break;
                case ColumnType.Bit: w.Write((byte)1); w.Write((byte)((long)value != 0 ? 1 : 0)); break;
                case ColumnType.Float: w.Write((byte)8); w.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture)); break;
                case ColumnType.DateTime:
                    DateTime date = DateTime.Parse((string)value, CultureInfo.InvariantCulture);
                    w.Write((byte)8);
                    w.Write((date.Date - BaseDate).Days);
                    w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    if (value == DBNull.Value)
                    {
                        w.Write(ulong.MaxValue);
                        break;
                    }
                    // Blob values go out as Base64 text, whereas SQL Server would return them as
                    // binary data.
                    byte[] data = Encoding.Unicode.GetBytes(value is byte[] bytes ? Convert.ToBase64String(bytes) : Convert.ToString(value, CultureInfo.InvariantCulture));
                    w.Write((ulong)data.Length);
                    if (data.Length > 0)
                    {
                        w.Write((uint)data.Length);
                        w.Write(data);
                    }
                    w.Write(0u);
                    break;
            }
        }

        private static byte[] Error(string message, bool rpc)
        {
            var w = new BinaryWriter(new MemoryStream());
            byte[] text = Encoding.Unicode.GetBytes(message);
            byte[] server = BVarChar("localhost");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
            // Every error carries number 50000, state 1 and severity 16, whereas SQL Server sends
            // its own number for each failure.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)message.Length);
            w.Write(text);
            w.Write(server);
            w.Write((byte)0);
            w.Write(1);
            w.Write(Done((byte)(rpc ? 0xFE : 0xFD), 0x02, 0));
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        private static byte[] Done(byte token, ushort status, long rows)
        {
            var done = new byte[13];
            done[0] = token;
            BitConverter.GetBytes(status).CopyTo(done, 1);
            BitConverter.GetBytes(rows).CopyTo(done, 5);
            return done;
        }

        private static byte[] BVarChar(string text)
        {
            return new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();
        }

        private static byte[] BVarByte(byte[] data)
        {
            return new[] { (byte)data.Length }.Concat(data).ToArray();
        }

        private static void WriteBigEndian(BinaryWriter w, ushort value)
        {
            w.Write((byte)(value >> 8));
            w.Write((byte)value);
        }
    }
}
