// SQL Server stand-in (see Program.cs): TDS 7.4 packets and tokens as Mono's System.Data.SqlClient reads and writes them.
using System.Numerics;
using System.Text;

namespace SqlServerStub;

/// <summary>TDS packets on one connection: reassembles messages of several packets, splits replies.</summary>
sealed class TdsStream(Stream s)
{
    public int PacketSize = 4096;
    byte packetId;

    /// <summary>One whole message: its type, the status of its first packet, its payload; null at end of stream.</summary>
    public (byte Type, byte Status, byte[] Data)? Read()
    {
        var body = new MemoryStream();
        var h = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!Fill(h)) return null;
            var part = new byte[(h[2] << 8 | h[3]) - 8];
            if (part.Length < 0 || !Fill(part)) return null;
            if (first) { type = h[0]; status = h[1]; }
            body.Write(part);
            if ((h[1] & 1) != 0) return (type, status, body.ToArray());
        }
    }

    bool Fill(byte[] b)
    {
        for (int o = 0, n; o < b.Length; o += n)
            if ((n = s.Read(b, o, b.Length - o)) <= 0) return false;
        return true;
    }

    public void Write(byte type, byte[] data)
    {
        int off = 0;
        do
        {
            int n = Math.Min(PacketSize - 8, data.Length - off);
            var p = new byte[n + 8];
            p[0] = type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[6] = ++packetId;
            Buffer.BlockCopy(data, off, p, 8, n);
            s.Write(p);
            off += n;
        } while (off < data.Length);
        s.Flush();
    }
}

/// <summary>Little-endian reader over a request payload.</summary>
sealed class TdsReader(byte[] b, int pos = 0)
{
    public int Pos = pos;
    public int Left => b.Length - Pos;
    public byte U8() => b[Pos++];
    public byte Peek() => b[Pos];
    public ushort U16() { Pos += 2; return BitConverter.ToUInt16(b, Pos - 2); }
    public int I32() { Pos += 4; return BitConverter.ToInt32(b, Pos - 4); }
    public long I64() { Pos += 8; return BitConverter.ToInt64(b, Pos - 8); }
    public byte[] Bytes(int n) { var r = b.AsSpan(Pos, n).ToArray(); Pos += n; return r; }
    public string Ucs2(int bytes) { var r = Encoding.Unicode.GetString(b, Pos, bytes); Pos += bytes; return r; }
    public string BVarChar() => Ucs2(U8() * 2);

    /// <summary>Skips ALL_HEADERS (TDS 7.2+).</summary>
    public void SkipHeaders() { int len = I32(); Pos += len - 4; }
}

/// <summary>Column of a result set, as sent in COLMETADATA.</summary>
enum Kind { Int, BigInt, Bit, Float, Money, Decimal, DateTime, NVarChar, NText }

sealed record Col(string Name, Kind Kind, byte Scale = 0);

/// <summary>Builds the tokens of one reply message.</summary>
sealed class TdsWriter
{
    public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    public const ushort More = 0x1, Error = 0x2, Count = 0x10, Attn = 0x20;
    /// <summary>Chinese_PRC_CI_AS: LCID 0x0804 (code page 936), ignore case/kana/width, sort id 0.</summary>
    public static readonly byte[] Collation = [0x04, 0x08, 0xD0, 0x00, 0x00];
    static readonly DateTime Epoch = new(1900, 1, 1);

    readonly MemoryStream m = new();
    public byte[] ToArray() => m.ToArray();
    public void U8(int v) => m.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void I32(int v) => m.Write(BitConverter.GetBytes(v));
    public void I64(long v) => m.Write(BitConverter.GetBytes(v));
    public void Raw(byte[] b) => m.Write(b);
    public void BVarChar(string s) { U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    /// <summary>A token whose 2-byte length comes before its body.</summary>
    void Sized(byte token, Action<TdsWriter> body)
    {
        var t = new TdsWriter();
        body(t);
        var b = t.ToArray();
        U8(token); U16(b.Length); Raw(b);
    }

    public void EnvChange(byte type, string now, string was) => Sized(0xE3, t => { t.U8(type); t.BVarChar(now); t.BVarChar(was); });
    public void EnvChange(byte type, byte[] now, byte[] was) => Sized(0xE3, t => { t.U8(type); t.U8(now.Length); t.Raw(now); t.U8(was.Length); t.Raw(was); });

    public void LoginAck() => Sized(0xAD, t =>
    {
        t.U8(1);
        t.Raw([0x74, 0x00, 0x00, 0x04]);
        // The program name and version in the login acknowledgement are fixed here; SQL Server
        // reports its own.
        t.BVarChar("SQL Server stand-in (SQLite)");
        t.Raw([10, 50, 0x0F, 0xA0]);
    });

    public void Err(int number, string message, int line = 1) => Sized(0xAA, t =>
    {
        // Each error goes out with state 1, severity 16, server name sqlstub and no procedure
        // name, where SQL Server sets these per error.
        t.I32(number); t.U8(1); t.U8(16);
        t.UsVarChar(message.Length > 4000 ? message[..4000] : message);
        t.BVarChar("sqlstub"); t.BVarChar(""); t.I32(line);
    });

    public void DoneToken(byte token, int status, int curCmd, long count)
    {
        U8(token); U16(status); U16(curCmd); I64(count);
    }

    public void ReturnStatus(int v) { U8(0x79); I32(v); }

    public void ReturnValue(int ordinal, string name, Col c, object v)
    {
        U8(0xAC); U16(ordinal); BVarChar(name); U8(1); I32(0); U16(1);
        TypeInfo(c); Value(c, v);
    }

    public void ColMetadata(IList<Col> cols)
    {
        U8(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            // Every column is flagged nullable, whatever the table declares; SQL Server sends each
            // column's own nullability.
            I32(0); U16(1); // user type, flags: nullable
            TypeInfo(c);
            // The table name of an ntext column is always the single part "t", where SQL Server
            // sends the column's real table name.
            if (c.Kind == Kind.NText) { U8(1); UsVarChar("t"); }
            BVarChar(c.Name);
        }
    }

    public void Row(IList<Col> cols, object[] vals)
    {
        U8(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i], vals[i]);
    }

    void TypeInfo(Col c)
    {
        switch (c.Kind)
        {
            case Kind.Int: U8(0x26); U8(4); break;
            case Kind.BigInt: U8(0x26); U8(8); break;
            case Kind.Bit: U8(0x68); U8(1); break;
            case Kind.Float: U8(0x6D); U8(8); break;
            case Kind.Money: U8(0x6E); U8(8); break;
            // Decimal columns always report precision 38, where SQL Server sends the column's
            // declared precision; only the scale comes from the column here.
            case Kind.Decimal: U8(0x6A); U8(17); U8(38); U8(c.Scale); break;
            case Kind.DateTime: U8(0x6F); U8(8); break;
            // Every nvarchar column reports a maximum of 8000 bytes, unlike SQL Server, which
            // sends the column's declared length.
            case Kind.NVarChar: U8(0xE7); U16(8000); Raw(Collation); break;
            case Kind.NText: U8(0x63); I32(0x7FFFFFFE); Raw(Collation); break;
        }
    }

    void Value(Col c, object v)
    {
        if (v == null)
        {
            if (c.Kind == Kind.NVarChar) U16(0xFFFF); else U8(0);
            return;
        }
        switch (c.Kind)
        {
            case Kind.Int: U8(4); I32((int)(long)v); break;
            case Kind.BigInt: U8(8); I64((long)v); break;
            case Kind.Bit: U8(1); U8((bool)v ? 1 : 0); break;
            case Kind.Float: U8(8); Raw(BitConverter.GetBytes((double)v)); break;
            case Kind.Money:
                long cents = (long)Math.Round((decimal)v * 10000m);
                U8(8); I32((int)(cents >> 32)); I32((int)cents); break;
            case Kind.Decimal:
                var d = Math.Round((decimal)v, c.Scale);
                var mag = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, c.Scale))).ToByteArray();
                U8(17); U8(d < 0 ? 0 : 1);
                var b16 = new byte[16]; Array.Copy(mag, b16, Math.Min(16, mag.Length)); Raw(b16); break;
            case Kind.DateTime:
                var dt = (DateTime)v;
                U8(8); I32((dt.Date - Epoch).Days);
                I32((int)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0))); break;
            case Kind.NVarChar:
                var s = Encoding.Unicode.GetBytes((string)v); U16(s.Length); Raw(s); break;
            case Kind.NText:
                var n = Encoding.Unicode.GetBytes((string)v);
                U8(16); Raw(new byte[16]); Raw(new byte[8]); I32(n.Length); Raw(n); break;
        }
    }
}

/// <summary>An RPC parameter as the client sent it.</summary>
sealed record Param(string Name, bool Output, object Value);

static class Rpc
{
    static readonly Encoding Ansi = Encoding.GetEncoding(936);

    /// <summary>Reads an RPC request: the procedure's name (sp_executesql for ProcID 10) and its parameters.</summary>
    public static (string Proc, List<Param> Params) Parse(byte[] data)
    {
        var r = new TdsReader(data);
        r.SkipHeaders();
        int nl = r.U16();
        // A procedure given by ID is recognized only as sp_executesql; SQL Server also takes its
        // other well-known IDs, which here all become an unknown name.
        string proc = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "#unsupported") : r.Ucs2(nl * 2);
        r.U16();
        var ps = new List<Param>();
        while (r.Left > 0 && r.Peek() != 0x80 && r.Peek() != 0xFF)
        {
            string name = r.BVarChar();
            bool output = (r.U8() & 1) != 0;
            ps.Add(new Param(name, output, Value(r)));
        }
        return (proc, ps);
    }

    /// <summary>TYPE_INFO then value, as a value SQLite takes: long, double, string, byte[] or null.</summary>
    static object Value(TdsReader r)
    {
        byte t = r.U8();
        switch (t)
        {
            case 0x30: return (long)r.U8();
            case 0x32: return (long)r.U8();
            case 0x34: return (long)(short)r.U16();
            case 0x38: return (long)r.I32();
            case 0x7F: return r.I64();
            case 0x3B: return (double)BitConverter.ToSingle(r.Bytes(4));
            case 0x3E: return BitConverter.ToDouble(r.Bytes(8));
            case 0x3D: return DateTime8(r);
            case 0x3C: return Money8(r);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                {
                    r.U8();
                    int len = r.U8();
                    if (len == 0) return null;
                    if (t == 0x26) return len switch { 1 => r.U8(), 2 => (short)r.U16(), 4 => (long)r.I32(), _ => r.I64() };
                    if (t == 0x68) return r.U8() != 0 ? 1L : 0L;
                    if (t == 0x6D) return len == 4 ? BitConverter.ToSingle(r.Bytes(4)) : BitConverter.ToDouble(r.Bytes(8));
                    if (t == 0x6E) return len == 4 ? r.I32() / 10000.0 : Money8(r);
                    if (len == 4) return Sql.DateText(new DateTime(1900, 1, 1).AddDays(r.U16()).AddMinutes(r.U16()));
                    return DateTime8(r);
                }
            case 0x6A: case 0x6C:
                {
                    r.U8(); r.U8(); int scale = r.U8();
                    int len = r.U8();
                    if (len == 0) return null;
                    bool pos = r.U8() == 1;
                    var mag = new BigInteger(r.Bytes(len - 1), isUnsigned: true);
                    // Decimal and numeric parameters become double here, so digits beyond double's
                    // precision are lost, where SQL Server keeps the exact value.
                    double v = (double)mag / Math.Pow(10, scale);
                    return pos ? v : -v;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = r.U16();
                    if (t != 0xA5 && t != 0xAD) r.Bytes(5);
                    byte[] b;
                    if (max == 0xFFFF)
                    {
                        if (r.I64() == -1) return null;
                        var ms = new MemoryStream();
                        for (int n; (n = r.I32()) != 0;) ms.Write(r.Bytes(n));
                        b = ms.ToArray();
                    }
                    else
                    {
                        int len = r.U16();
                        if (len == 0xFFFF) return null;
                        b = r.Bytes(len);
                    }
                    return t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : t is 0xA7 or 0xAF ? Ansi.GetString(b) : b;
                }
            case 0x23: case 0x63: case 0x22:
                {
                    r.I32();
                    if (t != 0x22) r.Bytes(5);
                    int len = r.I32();
                    if (len == -1) return null;
                    var b = r.Bytes(len);
                    return t == 0x63 ? Encoding.Unicode.GetString(b) : t == 0x23 ? Ansi.GetString(b) : b;
                }
            // Parameter types not listed, such as uniqueidentifier or datetime2, are rejected
            // here, though SQL Server accepts them.
            default: throw new NotSupportedException($"parameter type 0x{t:X2}");
        }
    }

    static string DateTime8(TdsReader r)
    {
        int days = r.I32(); long ticks = (uint)r.I32();
        return Sql.DateText(new DateTime(1900, 1, 1).AddDays(days).AddTicks(ticks * TimeSpan.TicksPerSecond / 300));
    }

    static double Money8(TdsReader r)
    {
        long hi = r.I32(); uint lo = (uint)r.I32();
        return (hi << 32 | lo) / 10000.0;
    }
}
