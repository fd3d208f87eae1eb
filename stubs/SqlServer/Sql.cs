// SQL Server stand-in (see Program.cs): the SQLite side: one database file per name, T-SQL functions, and the SQL Server types of result columns.
using System.Collections.Concurrent;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

/// <summary>The SQLite side: database files, the T-SQL functions SQLite lacks, result column types.</summary>
static class Sql
{
    public static string Folder;
    public static string Version => "SQL Server stand-in (TDS 7.4) on SQLite " + SqliteVersion;
    static string SqliteVersion;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    /// <summary>Declared T-SQL type of every table column of a database, by column name, per schema version.</summary>
    static readonly ConcurrentDictionary<string, Dictionary<string, string>> Declared = new(StringComparer.OrdinalIgnoreCase);

    public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", Inv);

    /// <summary>The file of a database, found case-insensitively; null when there is none.</summary>
    public static string FileOf(string db)
    {
        if (db.Length == 0 || db.IndexOfAny(['/', '\\', ':']) >= 0 || db.Contains(".."))
            throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        return Directory.EnumerateFiles(Folder, "*.db")
            .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(db, StringComparison.OrdinalIgnoreCase));
    }

    public static IEnumerable<string> Databases() =>
        Directory.EnumerateFiles(Folder, "*.db").Select(Path.GetFileNameWithoutExtension).Order();

    public static SqliteConnection Open(string file)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        c.Open();
        SqliteVersion ??= c.ServerVersion;
        c.CreateFunction<string, object, object, long?>("datediff", (u, a, b) => DateDiff(u, ParseDate(a), ParseDate(b)));
        c.CreateFunction<string, object, long?>("datepart", (u, a) => DatePart(u, ParseDate(a)));
        c.CreateFunction<string, object, object>("convert", (t, v) => Convert(t, v, null));
        c.CreateFunction<string, object, long?, object>("convert", Convert);
        return c;
    }

    /// <summary>After a restore: the schema versions seen before name other schemas now.</summary>
    public static void Forget(string file)
    {
        foreach (var k in Declared.Keys.Where(k => k.StartsWith(file + "|", StringComparison.OrdinalIgnoreCase))) Declared.TryRemove(k, out _);
    }

    public static DateTime? ParseDate(object v) =>
        v is string s && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var d) ? d : null;

    static long? DateDiff(string unit, DateTime? a, DateTime? b)
    {
        if (a == null || b == null) return null;
        DateTime x = a.Value, y = b.Value;
        // Only these units are handled. SQL Server also accepts week, quarter, millisecond and
        // other units, which throw here.
        return unit.ToLowerInvariant() switch
        {
            "dd" or "d" or "day" => (y.Date - x.Date).Days,
            "hh" or "hour" => (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)).TotalHours,
            "mi" or "n" or "minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).TotalMinutes,
            "ss" or "s" or "second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).TotalSeconds,
            "mm" or "m" or "month" => (y.Year - x.Year) * 12 + y.Month - x.Month,
            "yy" or "yyyy" or "year" => y.Year - x.Year,
            _ => throw new SqliteException($"'{unit}' is not a recognized datediff option.", 1),
        };
        static DateTime Trunc(DateTime d, long unit) => new(d.Ticks - d.Ticks % unit);
    }

    static long? DatePart(string unit, DateTime? a)
    {
        if (a == null) return null;
        var d = a.Value;
        return unit.ToLowerInvariant() switch
        {
            "yy" or "yyyy" or "year" => d.Year,
            "mm" or "m" or "month" => d.Month,
            "dd" or "d" or "day" => d.Day,
            "dy" or "y" or "dayofyear" => d.DayOfYear,
            "dw" or "weekday" => (int)d.DayOfWeek + 1,
            "hh" or "hour" => d.Hour,
            "mi" or "n" or "minute" => d.Minute,
            "ss" or "s" or "second" => d.Second,
            _ => throw new SqliteException($"'{unit}' is not a recognized datepart option.", 1),
        };
    }

    /// <summary>CONVERT(type, value[, style]) with the type as text, e.g. 'nvarchar(10)'.</summary>
    static object Convert(string type, object v, long? style)
    {
        if (v == null) return null;
        string t = type.ToLowerInvariant();
        if (t.Contains("char") || t.Contains("text"))
        {
            string s = v switch
            {
                double f => f.ToString("R", Inv),
                byte[] b => System.Convert.ToHexString(b),
                _ => System.Convert.ToString(v, Inv),
            };
            if (style != null && ParseDate(v) is DateTime d)
                s = d.ToString(style switch
                {
                    23 => "yyyy-MM-dd", 102 => "yyyy.MM.dd", 111 => "yyyy/MM/dd", 112 => "yyyyMMdd",
                    108 => "HH:mm:ss", 121 => "yyyy-MM-dd HH:mm:ss.fff", _ => "yyyy-MM-dd HH:mm:ss",
                }, Inv);
            int p = t.IndexOf('(');
            int len = p < 0 ? 30 : int.TryParse(t[(p + 1)..t.IndexOf(')')], out var n) ? n : int.MaxValue;
            return s.Length > len ? s[..len] : s;
        }
        // Every date type comes back as text in whole seconds. So CONVERT(date, ...) keeps its
        // time of day and datetime loses its milliseconds, unlike SQL Server.
        if (t.Contains("date")) return ParseDate(v) is DateTime dt ? DateText(dt) : throw new SqliteException("Conversion failed when converting date and/or time from character string.", 1);
        if (t.Contains("int") || t == "bit")
        {
            var l = v is string str ? long.Parse(str.Trim(), Inv) : System.Convert.ToInt64(v, Inv);
            return t == "bit" ? (l != 0 ? 1L : 0L) : l;
        }
        return v is string num ? double.Parse(num.Trim(), Inv) : System.Convert.ToDouble(v, Inv);
    }

    /// <summary>SQLite type for CAST(x AS type).</summary>
    public static string Affinity(string type) =>
        type.Contains("char") || type.Contains("text") || type.Contains("date") ? "TEXT" :
        type.Contains("int") || type == "bit" ? "INTEGER" :
        type.Contains("float") || type.Contains("real") ? "REAL" : "NUMERIC";

    static Kind? KindOf(string decl, out byte scale)
    {
        scale = 4;
        if (decl == null) return null;
        string d = decl.ToLowerInvariant();
        int p = d.IndexOf('(');
        if (p >= 0)
        {
            var args = d[(p + 1)..d.IndexOf(')')].Split(',');
            if (args.Length == 2 && byte.TryParse(args[1], out var s)) scale = s;
            d = d[..p];
        }
        return d.Trim() switch
        {
            "int" or "integer" or "smallint" or "tinyint" => Kind.Int,
            "bigint" => Kind.BigInt,
            "bit" => Kind.Bit,
            "datetime" or "smalldatetime" or "date" or "datetime2" => Kind.DateTime,
            "float" or "real" or "double" => Kind.Float,
            "money" or "smallmoney" => Kind.Money,
            "decimal" or "numeric" => Kind.Decimal,
            "text" or "ntext" => Kind.NText,
            var x when x.Contains("char") => Kind.NVarChar,
            _ => null,
        };
    }

    static Dictionary<string, string> DeclaredTypes(SqliteConnection c)
    {
        using var version = c.CreateCommand();
        version.CommandText = "PRAGMA schema_version";
        return Declared.GetOrAdd(c.DataSource + "|" + version.ExecuteScalar(), _ => TableColumns(c));
    }

    static Dictionary<string, string> TableColumns(SqliteConnection c)
    {
        var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using var cmd = c.CreateCommand();
        cmd.CommandText = "SELECT p.name, p.type FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' ORDER BY m.name, p.cid";
        using var r = cmd.ExecuteReader();
        while (r.Read()) map.TryAdd(r.GetString(0), r.GetString(1));
        return map;
    }

    /// <summary>
    /// Reads a result set and gives each column the SQL Server type it has there: the declared type
    /// (through views too), else that of a table column of that name, else what its values are.
    /// </summary>
    public static (List<Col> Cols, List<object[]> Rows) Read(SqliteDataReader r, SqliteConnection c)
    {
        int n = r.FieldCount;
        var decl = new string[n];
        var byName = new bool[n];
        var tables = DeclaredTypes(c);
        for (int i = 0; i < n; i++)
        {
            try { decl[i] = r.GetDataTypeName(i); } catch (InvalidOperationException) { }
            string table = tables.GetValueOrDefault(r.GetName(i));
            if (decl[i] is null || decl[i].ToUpperInvariant() is "INTEGER" or "REAL" or "TEXT" or "BLOB") // no declared type, or SQLite's own name
                (decl[i], byName[i]) = (table, true);
            else if (!decl[i].Contains('(') && table != null && table.StartsWith(decl[i] + "(", StringComparison.OrdinalIgnoreCase))
                decl[i] = table; // SQLite's type name came without its size or scale
        }
        var rows = new List<object[]>();
        while (r.Read())
        {
            var v = new object[n];
            for (int i = 0; i < n; i++) v[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            rows.Add(v);
        }
        var cols = new List<Col>();
        for (int i = 0; i < n; i++)
        {
            Kind? held = rows.Select(x => x[i]).FirstOrDefault(x => x != null) switch
            {
                long => Kind.Int,
                double => Kind.Float,
                null => null,
                _ => Kind.NVarChar,
            };
            var declared = KindOf(decl[i], out var scale);
            // an expression's value named like a table column takes that column's type if its values agree
            Kind kind = declared == null || (byName[i] && held != null && Group(declared.Value) != Group(held.Value) && !(held == Kind.Int && Group(declared.Value) == 1))
                ? held ?? Kind.NVarChar : declared.Value;
            if (!rows.All(x => Fits(kind, x[i], scale, out _)))
                kind = kind == Kind.Int && rows.All(x => x[i] is null or long or double) ? Kind.Float : Kind.NVarChar;
            if (kind == Kind.Int && rows.Any(x => x[i] is long l && (l > int.MaxValue || l < int.MinValue))) kind = Kind.BigInt;
            if (kind == Kind.NVarChar && rows.Any(x => x[i] is string s && s.Length > 4000)) kind = Kind.NText;
            foreach (var row in rows) { Fits(kind, row[i], scale, out var val); row[i] = val; }
            // SQLite names an unaliased expression by its text; SQL Server leaves it unnamed
            string name = r.GetName(i);
            cols.Add(new Col(name.Length > 0 && !char.IsDigit(name[0]) && name.All(ch => char.IsLetterOrDigit(ch) || ch is '_' or '@' or '#' or '$') ? name : "", kind, scale));
        }
        return (cols, rows);
    }

    static int Group(Kind k) => k switch { Kind.Int or Kind.BigInt or Kind.Bit => 0, Kind.Float or Kind.Money or Kind.Decimal => 1, _ => 2 };

    /// <summary>Whether the value can be sent as that type, and the value to send.</summary>
    static bool Fits(Kind k, object v, byte scale, out object val)
    {
        val = null;
        if (v == null) return true;
        string s = v as string;
        switch (k)
        {
            case Kind.Int:
            case Kind.BigInt:
                if (v is long) { val = v; return true; }
                if (v is double f && f == Math.Floor(f) && Math.Abs(f) < 9e18) { val = (long)f; return true; }
                if (long.TryParse(s, NumberStyles.Integer, Inv, out var l)) { val = l; return true; }
                return false;
            case Kind.Bit:
                if (v is long or double) { val = System.Convert.ToDouble(v) != 0; return true; }
                if (s != null && (s == "1" || s == "0" || bool.TryParse(s, out _))) { val = s == "1" || (s != "0" && bool.Parse(s)); return true; }
                return false;
            case Kind.Float:
                if (v is long or double) { val = System.Convert.ToDouble(v); return true; }
                if (double.TryParse(s, NumberStyles.Float, Inv, out var d)) { val = d; return true; }
                return false;
            case Kind.Money:
            case Kind.Decimal:
                try { val = v is string ? decimal.Parse(s, NumberStyles.Float, Inv) : System.Convert.ToDecimal(v); return true; }
                catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException) { return false; }
            case Kind.DateTime:
                if (ParseDate(v) is DateTime dt && dt.Year >= 1753) { val = dt; return true; }
                return false;
            default:
                val = v switch { double x => x.ToString("R", Inv), byte[] b => "0x" + System.Convert.ToHexString(b), _ => System.Convert.ToString(v, Inv) };
                return true;
        }
    }
}

/// <summary>An error to send as an ERROR token with its SQL Server number.</summary>
sealed class SqlError(int number, string message) : Exception(message)
{
    public int Number => number;
}
