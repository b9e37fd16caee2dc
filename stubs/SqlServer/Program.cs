// SQL Server stand-in, not SQL Server: a small TDS server on the loopback that answers the program's own
// System.Data.SqlClient and runs its SQL on SQLite. It serves what the program's jobs send and nothing beyond:
// PRELOGIN without encryption, LOGIN7 with any SQL login, SQL batches, sp_executesql calls with typed parameters,
// result sets typed from the tables' declared columns, the key information of browse mode, row counts and errors.
// Usage: dotnet SqlServer.dll [database file, default customers_05.db] [port, default 1433]
// A missing database file is created from customers_05.sql, the schema shipped with the program.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

/// <summary>
/// Serves each loopback connection on its own background thread, where a Session answers TDS
/// messages through its own SQLite connection; the schema is loaded only when the database file is
/// missing, so an existing file is used as it stands.
/// </summary>
static class Program
{
    public static string ConnectionString;

    static void Main(string[] args)
    {
        string file = args.Length > 0 ? args[0] : "customers_05.db";
        int port = args.Length > 1 ? int.Parse(args[1]) : 1433;
        bool create = !File.Exists(file);
        ConnectionString = new SqliteConnectionStringBuilder { DataSource = file }.ToString();
        if (create)
        {
            string schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "customers_05.sql"));
            // SQLite numbers an INTEGER PRIMARY KEY AUTOINCREMENT as SQL Server does an int IDENTITY key, never reusing a number.
            schema = Regex.Replace(schema, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            using var db = new SqliteConnection(ConnectionString);
            db.Open();
            new SqliteCommand(schema, db).ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1,{port} with {Path.GetFullPath(file)}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client.GetStream()).Run()) { IsBackground = true }.Start();
        }
    }
}

record Column(string Name, string Type, int Size, bool Nullable, bool Key, bool Identity, string Table);

class Session
{
    // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Collation = { 9, 4, 0xD0, 0, 0x34 };
    // VERSION, ENCRYPTION (not supported), INSTOPT and MARS options, then their data.
    static readonly byte[] PreLoginAnswer = { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2, 0, 0 };

    readonly Stream stream;
    readonly SqliteConnection db = new SqliteConnection(Program.ConnectionString);
    int packetSize = 4096;
    bool formatOnly, browse;

    public Session(Stream stream)
    {
        this.stream = stream;
    }

    public void Run()
    {
        try
        {
            db.Open();
            while (true)
            {
                var (type, data) = Receive();
                // Any other message type, such as an attention that cancels a request, gets no
                // answer here, while SQL Server acknowledges it.
                if (type == 0x12)
                {
                    Send(PreLoginAnswer);
                }
                else if (type == 0x10)
                {
                    Login(data);
                }
                else if (type == 0x01)
                {
                    int headers = BitConverter.ToInt32(data, 0);
                    Run(Encoding.Unicode.GetString(data, headers, data.Length - headers), new List<(string, object)>(), false);
                }
                else if (type == 0x03)
                {
                    Call(data);
                }
            }
        }
        catch (EndOfStreamException)
        {
        }
        catch (IOException)
        {
        }
        finally
        {
            stream.Dispose();
            db.Dispose();
        }
    }

    (byte, byte[]) Receive()
    {
        var message = new MemoryStream();
        byte[] header = new byte[8];
        do
        {
            stream.ReadExactly(header);
            byte[] part = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(part);
            message.Write(part);
        } while ((header[1] & 1) == 0);
        return (header[0], message.ToArray());
    }

    void Send(byte[] data)
    {
        int offset = 0;
        byte id = 1;
        do
        {
            int length = Math.Min(packetSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id++, 0 });
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
    }

    void Login(byte[] data)
    {
        int requestedSize = BitConverter.ToInt32(data, 8);
        string database = Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, 68), BitConverter.ToUInt16(data, 70) * 2);
        var w = new BinaryWriter(new MemoryStream());
        Token(w, 0xAD, t => { t.Write((byte)1); t.Write(new byte[] { 0x74, 0, 0, 4 }); BVarchar(t, "SQL Server stand-in"); t.Write(new byte[] { 11, 0, 0, 0 }); });
        Token(w, 0xE3, t => { t.Write((byte)1); BVarchar(t, database); BVarchar(t, ""); });
        Token(w, 0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(Collation); t.Write((byte)0); });
        Token(w, 0xE3, t => { t.Write((byte)4); BVarchar(t, requestedSize.ToString()); BVarchar(t, packetSize.ToString()); });
        Done(w, 0xFD, 0, 0, 0);
        Send(((MemoryStream)w.BaseStream).ToArray());
        packetSize = requestedSize;
    }

    // An RPC call: SqlClient calls sp_executesql with the statement, the parameters' declarations, then the parameters.
    void Call(byte[] data)
    {
        var r = new BinaryReader(new MemoryStream(data));
        r.ReadBytes(r.ReadInt32() - 4);
        ushort nameLength = r.ReadUInt16();
        // The procedure's name or number is read past unchecked, so every RPC runs as
        // sp_executesql, while SQL Server runs the procedure named.
        r.ReadBytes(nameLength == 0xFFFF ? 2 : nameLength * 2);
        r.ReadUInt16();
        var values = new List<(string, object)>();
        while (r.BaseStream.Position < data.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            values.Add((name, Value(r)));
        }
        Run((string)values[0].Item2, values.Skip(2).ToList(), true);
    }

    static object Value(BinaryReader r)
    {
        byte type = r.ReadByte();
        if (type == 0xE7 || type == 0xEF)
        {
            r.ReadBytes(7);
            ushort length = r.ReadUInt16();
            return length == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(r.ReadBytes(length));
        }
        r.ReadByte();
        byte[] b = r.ReadBytes(r.ReadByte());
        if (b.Length == 0)
        {
            return DBNull.Value;
        }
        switch (type)
        {
            case 0x6E:
                long money = b.Length == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4);
                return (double)(money / 10000m);
            case 0x6D:
                return b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            default:
                return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b) : b.Length == 4 ? BitConverter.ToInt32(b) : BitConverter.ToInt64(b);
        }
    }

    void Run(string sql, List<(string Name, object Value)> parameters, bool call)
    {
        var w = new BinaryWriter(new MemoryStream());
        // SqlClient wraps a command in SET options: FMTONLY (column metadata only) and NO_BROWSETABLE (key information).
        string[] parts = Regex.Split(sql, @"\bSET\s+(\w+)\s+(ON|OFF)\b", RegexOptions.IgnoreCase);
        for (int i = 0; i < parts.Length; i += 3)
        {
            if (parts[i].Trim(' ', ';', '\t', '\r', '\n') != "")
            {
                Statement(w, parts[i], parameters, call);
            }
            if (i + 2 < parts.Length)
            {
                bool on = parts[i + 2].ToUpperInvariant() == "ON";
                // Only these two options take effect; any other SET in the batch is dropped, where
                // SQL Server would apply it.
                switch (parts[i + 1].ToUpperInvariant())
                {
                    case "FMTONLY": formatOnly = on; break;
                    case "NO_BROWSETABLE": browse = on; break;
                }
            }
        }
        if (call)
        {
            w.Write((byte)0x79);
            w.Write(0);
        }
        Done(w, call ? (byte)0xFE : (byte)0xFD, 0, 0, 0);
        Send(((MemoryStream)w.BaseStream).ToArray());
    }

    void Statement(BinaryWriter w, string sql, List<(string Name, object Value)> parameters, bool call)
    {
        byte done = call ? (byte)0xFF : (byte)0xFD;
        using var command = new SqliteCommand(Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", "", RegexOptions.IgnoreCase), db);
        foreach (var (name, value) in parameters)
        {
            command.Parameters.AddWithValue(name, value);
        }
        try
        {
            using var reader = command.ExecuteReader();
            if (reader.FieldCount == 0)
            {
                Done(w, done, 0x11, 0, reader.RecordsAffected);
                return;
            }
            var columns = reader.GetSchemaTable().Rows.Cast<DataRow>().Select(Describe).ToList();
            var tds = new MemoryStream();
            var result = new BinaryWriter(tds);
            result.Write((byte)0x81);
            result.Write((ushort)columns.Count);
            foreach (Column c in columns)
            {
                result.Write(0);
                result.Write((ushort)((c.Nullable ? 1 : 0) | (c.Identity ? 0x10 : c.Table != null ? 0x08 : 0)));
                TypeInfo(result, c);
                BVarchar(result, c.Name);
            }
            if (browse)
            {
                var tables = columns.Select(c => c.Table).Where(t => t != null).Distinct().ToList();
                Token(result, 0xA4, t => tables.ForEach(name => { t.Write((byte)1); UsVarchar(t, name); }));
                Token(result, 0xA5, t =>
                {
                    for (int i = 0; i < columns.Count; i++)
                    {
                        t.Write((byte)(i + 1));
                        t.Write((byte)(tables.IndexOf(columns[i].Table) + 1));
                        t.Write((byte)(columns[i].Table == null ? 0x04 : columns[i].Key ? 0x08 : 0));
                    }
                });
            }
            long rows = 0;
            // Under FMTONLY the statement has still been run on SQLite and only its rows are
            // withheld, while SQL Server returns the metadata without carrying the statement out.
            while (!formatOnly && reader.Read())
            {
                result.Write((byte)0xD1);
                for (int i = 0; i < columns.Count; i++)
                {
                    Write(result, columns[i], reader.GetValue(i));
                }
                rows++;
            }
            w.Write(tds.ToArray());
            Done(w, done, 0x11, 0xC1, rows);
        }
        catch (SqliteException e)
        {
            // Every failure is reported with one fixed error number, state and class and with
            // SQLite's own message, where SQL Server gives each kind of error its own number and
            // text.
            Token(w, 0xAA, t => { t.Write(50000); t.Write((byte)1); t.Write((byte)16); UsVarchar(t, e.Message); BVarchar(t, "SQL Server stand-in"); BVarchar(t, ""); t.Write(1); });
            Done(w, done, 0x03, 0, 0);
        }
    }

    // A result column as the database declares it: its type (such as nvarchar(50)), key, identity and base table.
    Column Describe(DataRow row)
    {
        string table = row["BaseTableName"] as string;
        using var declared = new SqliteCommand("SELECT type FROM pragma_table_info(@table) WHERE name = @column", db);
        declared.Parameters.AddWithValue("@table", table ?? "");
        declared.Parameters.AddWithValue("@column", row["BaseColumnName"] as string ?? "");
        Match type = Regex.Match(declared.ExecuteScalar() as string ?? "", @"^(\w*)\s*(?:\((\d+)\))?");
        string name = type.Groups[1].Value.ToLowerInvariant();
        bool key = row["IsKey"] as bool? == true, identity = row["IsAutoIncrement"] as bool? == true;
        return new Column((string)row["ColumnName"], name, type.Groups[2].Success ? int.Parse(type.Groups[2].Value) : 4000,
            row["AllowDBNull"] as bool? != false && !identity, key, identity, string.IsNullOrEmpty(table) ? null : table);
    }

    /// <summary>
    /// Only int, integer and smallmoney get wire types of their own; any other declared type goes
    /// out as Unicode text, where SQL Server describes each column by its real type.
    /// </summary>
    static void TypeInfo(BinaryWriter w, Column c)
    {
        switch (c.Type)
        {
            case "int":
            case "integer":
                // INT4 where the column holds no NULL, else INTN
                w.Write(c.Nullable ? new byte[] { 0x26, 4 } : new byte[] { 0x38 });
                break;
            case "smallmoney":
                w.Write(new byte[] { 0x6E, 4 });
                break;
            default:
                w.Write(c.Type == "nchar" ? (byte)0xEF : (byte)0xE7);
                w.Write((ushort)(c.Size * 2));
                w.Write(Collation);
                break;
        }
    }

    static void Write(BinaryWriter w, Column c, object value)
    {
        bool isNull = value is DBNull;
        switch (c.Type)
        {
            case "int":
            case "integer":
                if (c.Nullable) w.Write((byte)(isNull ? 0 : 4));
                if (!isNull) w.Write(Convert.ToInt32(value));
                break;
            case "smallmoney":
                w.Write((byte)(isNull ? 0 : 4));
                if (!isNull) w.Write((int)Math.Round(Convert.ToDecimal(value) * 10000));
                break;
            default:
                if (isNull)
                {
                    w.Write((ushort)0xFFFF);
                    break;
                }
                string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                byte[] bytes = Encoding.Unicode.GetBytes(c.Type == "nchar" ? text.PadRight(c.Size) : text);
                w.Write((ushort)bytes.Length);
                w.Write(bytes);
                break;
        }
    }

    static void Token(BinaryWriter w, byte token, Action<BinaryWriter> body)
    {
        var part = new MemoryStream();
        body(new BinaryWriter(part));
        w.Write(token);
        w.Write((ushort)part.Length);
        w.Write(part.ToArray());
    }

    static void Done(BinaryWriter w, byte token, ushort status, ushort command, long rows)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
    }

    static void BVarchar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }

    static void UsVarchar(BinaryWriter w, string text)
    {
        w.Write((ushort)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }
}
