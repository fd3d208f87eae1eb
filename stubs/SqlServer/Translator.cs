// SQL Server stand-in (see Program.cs): the T-SQL this project sends, translated to SQLite.
using System.Text;

namespace SqlServerStub;

/// <summary>Lexical token: Word (keyword, name, @var), Ident ([x] or "x", unquoted), Str (value), Num, Op.</summary>
enum T { Word, Ident, Str, Num, Op }

readonly record struct Tok(T Kind, string Text)
{
    public bool Is(string s) => (Kind == T.Word || Kind == T.Op) && Text.Equals(s, StringComparison.OrdinalIgnoreCase);
    public bool IsName => Kind is T.Word or T.Ident;
    public override string ToString() => Kind switch
    {
        T.Ident => "\"" + Text.Replace("\"", "\"\"") + "\"",
        T.Str => "'" + Text.Replace("'", "''") + "'",
        _ => Text,
    };
}

/// <summary>One statement of a batch, after translation: what the session does with it.</summary>
sealed class Stmt
{
    public string Kind = "sql"; // sql, use, createdb, backup, restore, noop
    public string Sql, Name, Verb;
    public Tok Path;
    public bool SysDatabases;
}

/// <summary>T-SQL as this project writes it, translated to SQLite.</summary>
static class Translator
{
    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        for (int i = 0; i < s.Length;)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && At(s, i + 1) == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; continue; }
            if (c == '\'' || ((c == 'N' || c == 'n') && At(s, i + 1) == '\'' && (i == 0 || !IsWordChar(s[i - 1]))))
            {
                if (c != '\'') i++;
                r.Add(new Tok(T.Str, Quoted(s, ref i, '\'')));
                continue;
            }
            if (c == '[') { r.Add(new Tok(T.Ident, Quoted(s, ref i, ']'))); continue; }
            if (c == '"') { r.Add(new Tok(T.Ident, Quoted(s, ref i, '"'))); continue; }
            int st = i;
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(s, i + 1))))
            {
                // A number ends at a letter, as in SQL Server ("1=1and x" is "1=1 and x"), save a hex 0x.. or an exponent.
                bool hex = c == '0' && (At(s, i + 1) == 'x' || At(s, i + 1) == 'X');
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.' || (hex && char.IsLetterOrDigit(s[i])) ||
                       ((s[i] == 'e' || s[i] == 'E') && (char.IsDigit(At(s, i + 1)) || At(s, i + 1) == '+' || At(s, i + 1) == '-')) ||
                       ((s[i] == '+' || s[i] == '-') && (s[i - 1] == 'e' || s[i - 1] == 'E')))) i++;
                r.Add(new Tok(T.Num, s[st..i]));
                continue;
            }
            if (IsWordChar(c) || c == '@' || c == '#')
            {
                i++;
                while (i < s.Length && (IsWordChar(s[i]) || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                r.Add(new Tok(T.Word, s[st..i]));
                continue;
            }
            string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
            if (two is "!=" or "<>" or "<=" or ">=" or "||" or "!<" or "!>") { r.Add(new Tok(T.Op, two)); i += 2; continue; }
            r.Add(new Tok(T.Op, c.ToString()));
            i++;
        }
        return r;
    }

    static char At(string s, int i) => i < s.Length ? s[i] : '\0';
    static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

    static string Quoted(string s, ref int i, char close)
    {
        var b = new StringBuilder();
        for (i++; i < s.Length; i++)
        {
            if (s[i] == close)
            {
                if (At(s, i + 1) == close) { b.Append(close); i++; continue; }
                i++;
                return b.ToString();
            }
            b.Append(s[i]);
        }
        throw new FormatException("Unclosed quotation mark after the character string '" + b + "'.");
    }

    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "USE", "BACKUP", "RESTORE",
        "EXEC", "EXECUTE", "DECLARE", "TRUNCATE", "SET", "GO", "PRINT", "BEGIN", "COMMIT", "ROLLBACK",
    };

    /// <summary>Splits a batch into statements: at ';' and where a new statement begins without one.</summary>
    public static List<List<Tok>> Split(List<Tok> toks)
    {
        var all = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        bool body = false; // CREATE PROCEDURE/FUNCTION/TRIGGER: the rest is its body
        bool insertHasSource = false;
        foreach (var t in toks)
        {
            if (t.Is("(")) depth++;
            if (t.Is(")")) depth--;
            if (!body && depth == 0 && t.Is(";")) { Flush(); continue; }
            if (!body && depth == 0 && cur.Count > 0 && t.Kind == T.Word && Starters.Contains(t.Text))
            {
                var first = cur[0].Text.ToUpperInvariant();
                var prev = cur[^1];
                bool continues = t.Text.ToUpperInvariant() switch
                {
                    "SELECT" => prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") ||
                                prev.Is("AS") || (first == "INSERT" && !insertHasSource) || first == "WITH",
                    "INSERT" or "UPDATE" or "DELETE" => prev.Is("ON"),
                    "SET" => first == "UPDATE",
                    _ => false,
                };
                if (!continues) Flush();
            }
            if (cur.Count == 1 && (cur[0].Is("CREATE") || cur[0].Is("ALTER")) &&
                (t.Is("PROC") || t.Is("PROCEDURE") || t.Is("FUNCTION") || t.Is("TRIGGER"))) body = true;
            if (cur.Count > 0 && cur[0].Is("INSERT") && depth == 0 && (t.Is("VALUES") || t.Is("SELECT") || t.Is("DEFAULT"))) insertHasSource = true;
            cur.Add(t);
        }
        Flush();
        return all;

        void Flush()
        {
            if (cur.Count > 0) all.Add(cur);
            cur = [];
            insertHasSource = false;
        }
    }

    /// <summary>Turns one statement's tokens into what the session runs.</summary>
    public static Stmt Translate(List<Tok> a)
    {
        var st = new Stmt { Verb = a[0].Text.ToUpperInvariant() };
        string second = a.Count > 1 ? a[1].Text.ToUpperInvariant() : "";
        switch (st.Verb)
        {
            case "USE":
                st.Kind = "use"; st.Name = a[1].Text; return st;
            // SET and PRINT do nothing here: variables and session options such as NOCOUNT are not
            // set, and PRINT sends no message, unlike SQL Server.
            case "GO": case "SET": case "PRINT":
                st.Kind = "noop"; return st;
            case "CREATE" or "ALTER" or "DROP" when second is "PROC" or "PROCEDURE":
                st.Kind = "noop"; return st; // the stand-in runs no procedure bodies (see Session.Page)
            case "CREATE" when second == "DATABASE":
                st.Kind = "createdb"; st.Name = a[2].Text; return st;
            case "BACKUP" or "RESTORE":
                // BACKUP DATABASE [x] TO DISK = 'file' ... / RESTORE DATABASE [x] FROM DISK = 'file' ...
                if (second != "DATABASE" || a.Count < 7 || !a[4].Is("DISK") || !a[5].Is("="))
                    throw new FormatException("Only BACKUP DATABASE [x] TO DISK = 'file' and RESTORE DATABASE [x] FROM DISK = 'file' are supported.");
                st.Kind = st.Verb.ToLowerInvariant(); st.Name = a[2].Text; st.Path = a[6];
                return st;
        }
        var toks = Rewrite(a, st);
        if (st.Verb == "CREATE" && second == "TABLE") toks = CreateTable(toks);
        st.Sql = string.Join(" ", toks);
        return st;
    }

    static readonly HashSet<string> IndexOptions = new(StringComparer.OrdinalIgnoreCase)
    {
        "PAD_INDEX", "STATISTICS_NORECOMPUTE", "IGNORE_DUP_KEY", "ALLOW_ROW_LOCKS", "ALLOW_PAGE_LOCKS",
        "FILLFACTOR", "SORT_IN_TEMPDB", "DROP_EXISTING", "ONLINE", "DATA_COMPRESSION", "NOLOCK",
    };

    /// <summary>The rewrites every statement gets, one pass left to right.</summary>
    static List<Tok> Rewrite(List<Tok> src, Stmt st)
    {
        var a = new List<Tok>(src);
        var o = new List<Tok>();
        var limits = new List<(int Depth, string N)>();
        int depth = 0;
        for (int i = 0; i < a.Count; i++)
        {
            var t = a[i];
            string u = t.Kind == T.Word ? t.Text.ToUpperInvariant() : "";
            Tok Next(int k = 1) => i + k < a.Count ? a[i + k] : new Tok(T.Op, "");

            if (t.Is("("))
            {
                depth++;
                o.Add(t);
                continue;
            }
            if (t.Is(")"))
            {
                EmitLimit();
                depth--;
                o.Add(t);
                continue;
            }
            if (t.Kind == T.Word && t.Text.StartsWith('@') && !t.Text.StartsWith("@@"))
            {
                o.Add(new Tok(T.Word, t.Text.ToLowerInvariant()));
                continue;
            }
            string n = t.IsName ? t.Text.ToUpperInvariant() : "";
            if (n == "DBO" && Next().Is("."))
            {
                if (o.Count >= 2 && o[^1].Is(".") && o[^2].IsName) o.RemoveRange(o.Count - 2, 2);
                i++;
                continue;
            }
            if (n == "SYSDATABASES" || (n == "SYS" && Next().Is(".") && Next(2).Text.Equals("databases", StringComparison.OrdinalIgnoreCase)))
            {
                if (n == "SYS") i += 2;
                if (o.Count >= 2 && o[^1].Is(".") && o[^2].IsName) o.RemoveRange(o.Count - 2, 2);
                if (o.Count >= 3 && o[^1].Is(".") && o[^2].Is(".")) o.RemoveRange(o.Count - 3, 3); // master..sysdatabases
                o.Add(new Tok(T.Word, "sysdatabases"));
                st.SysDatabases = true;
                continue;
            }
            switch (u)
            {
                case "SELECT":
                    o.Add(t);
                    if (Next().Is("DISTINCT")) o.Add(a[++i]);
                    if (Next().Is("TOP"))
                    {
                        i++;
                        bool paren = Next().Is("(");
                        if (paren) i++;
                        string num = a[++i].Text;
                        if (paren) i++;
                        if (Next().Is("PERCENT"))
                        {
                            i++;
                            if (double.Parse(num) < 100) throw new NotSupportedException("TOP n PERCENT below 100 is not supported.");
                        }
                        else limits.Add((depth, num));
                    }
                    continue;
                // last_insert_rowid() changes after an insert into any SQLite rowid table, whereas
                // @@IDENTITY changes only for tables with an identity column.
                case "@@IDENTITY": o.Add(new Tok(T.Word, "last_insert_rowid()")); continue;
                // changes() counts only the rows of the last INSERT, UPDATE or DELETE, whereas
                // @@ROWCOUNT is also set by SELECT and other statements.
                case "@@ROWCOUNT": o.Add(new Tok(T.Word, "changes()")); continue;
                case "@@VERSION": o.Add(new Tok(T.Str, Sql.Version)); continue;
                case "GETDATE" when Next().Is("(") && Next(2).Is(")"):
                    i += 2;
                    string mod = "";
                    if ((Next().Is("-") || Next().Is("+")) && Next(2).Kind == T.Num)
                    {
                        mod = ",'" + Next().Text + Next(2).Text + " days'";
                        i += 2;
                    }
                    // SQLite's datetime gives whole seconds, where GETDATE keeps fractions of a
                    // second.
                    o.Add(new Tok(T.Word, "datetime('now','localtime'" + mod + ")"));
                    continue;
                case "ISNULL" when Next().Is("("): o.Add(new Tok(T.Word, "ifnull")); continue;
                // SQLite's length counts trailing spaces, which SQL Server's LEN leaves out, so
                // 'ab  ' gives 4 here and 2 there.
                case "LEN" when Next().Is("("): o.Add(new Tok(T.Word, "length")); continue;
                case "DATEDIFF" or "DATEPART" when Next().Is("(") && Next(2).IsName:
                    a[i + 2] = new Tok(T.Str, Next(2).Text); // the unit becomes a string for the C# function
                    break;
                case "CONVERT" when Next().Is("("):
                    {
                        // convert(type, x[, style]) -> convert('type', x[, style]), done by the C# function
                        int comma = TopLevel(a, i + 2, ",");
                        string type = string.Concat(a.Skip(i + 2).Take(comma - i - 2).Select(x => x.Text));
                        a.RemoveRange(i + 2, comma - i - 2);
                        a.Insert(i + 2, new Tok(T.Str, type));
                        break;
                    }
                case "CAST" when Next().Is("("):
                    {
                        int close = TopLevel(a, i + 2, ")");
                        int k = close - 1;
                        while (k > i && !a[k].Is("AS")) k--;
                        string type = string.Concat(a.Skip(k + 1).Take(close - k - 1).Select(x => x.Text)).ToLowerInvariant();
                        a.RemoveRange(k + 1, close - k - 1);
                        a.Insert(k + 1, new Tok(T.Word, Sql.Affinity(type)));
                        break;
                    }
                case "TRAN": o.Add(new Tok(T.Word, "TRANSACTION")); continue;
                case "CLUSTERED" or "NONCLUSTERED": continue;
                case "TEXTIMAGE_ON": i++; continue;
                case "ON" when Next().Kind == T.Ident && Next().Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase): i++; continue;
                // Index options and table hints such as NOLOCK are dropped with their parentheses,
                // so they have no effect here.
                case "WITH" when Next().Is("(") && IndexOptions.Contains(Next(2).Text):
                    i = TopLevel(a, i + 2, ")");
                    continue;
            }
            o.Add(t);
        }
        while (limits.Count > 0) { depth = limits[^1].Depth; EmitLimit(); }
        return o;

        void EmitLimit()
        {
            if (limits.Count > 0 && limits[^1].Depth == depth)
            {
                o.Add(new Tok(T.Word, "LIMIT"));
                o.Add(new Tok(T.Num, limits[^1].N));
                limits.RemoveAt(limits.Count - 1);
            }
        }
    }

    /// <summary>Index of the first <paramref name="what"/> at the nesting level that starts at <paramref name="from"/>.</summary>
    static int TopLevel(List<Tok> a, int from, string what)
    {
        int depth = 0;
        for (int k = from; k < a.Count; k++)
        {
            if (depth == 0 && a[k].Is(what)) return k;
            if (a[k].Is("(")) depth++;
            if (a[k].Is(")")) { if (depth == 0) return k; depth--; }
        }
        throw new FormatException("Incorrect syntax: missing '" + what + "'.");
    }

    /// <summary>
    /// CREATE TABLE: keeps each column's T-SQL type as its declared type (read back for result columns),
    /// makes IDENTITY an INTEGER PRIMARY KEY AUTOINCREMENT, text columns case-insensitive as SQL Server's.
    /// </summary>
    static List<Tok> CreateTable(List<Tok> a)
    {
        int open = TopLevel(a, 0, "(");
        int close = TopLevel(a, open + 1, ")");
        var defs = new List<List<Tok>>();
        for (int k = open + 1; k < close;)
        {
            int e = TopLevel(a, k, ",");
            if (e > close) e = close;
            defs.Add(a.GetRange(k, e - k));
            k = e + 1;
        }
        string identity = null;
        var cols = new List<string>();
        foreach (var d in defs)
        {
            if (d[0].Kind == T.Word && (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("CHECK") || d[0].Is("FOREIGN")))
                continue;
            string type = d[1].Text.ToLowerInvariant();
            int j = 2;
            if (j < d.Count && d[j].Is("("))
            {
                int e = d.FindIndex(j, x => x.Is(")"));
                var args = d.GetRange(j + 1, e - j - 1);
                if (args.All(x => x.Kind == T.Num || x.Is(","))) type += "(" + string.Concat(args.Select(x => x.Text)) + ")";
                j = e + 1;
            }
            var rest = d.Skip(j).ToList();
            int id = rest.FindIndex(x => x.Is("IDENTITY"));
            bool isText = type.Contains("char") || type.Contains("text");
            if (id >= 0)
            {
                // IDENTITY's seed and increment are dropped, so the column numbers 1, 2, 3 by
                // SQLite's autoincrement even for IDENTITY(100,5), which SQL Server would number
                // 100, 105, 110.
                rest.RemoveRange(id, id + 1 < rest.Count && rest[id + 1].Is("(") ? rest.FindIndex(id, x => x.Is(")")) - id + 1 : 1);
                identity = d[0].Text;
                type = "INTEGER";
                int pk = rest.FindIndex(x => x.Is("KEY"));
                if (pk >= 0) rest.Insert(pk + 1, new Tok(T.Word, "AUTOINCREMENT"));
                else rest.AddRange([new Tok(T.Word, "PRIMARY"), new Tok(T.Word, "KEY"), new Tok(T.Word, "AUTOINCREMENT")]);
            }
            for (int k = rest.Count - 1; k >= 0; k--)
            {
                if (rest[k].Is("ROWGUIDCOL")) rest.RemoveAt(k);
                else if (rest[k].Is("NOT") && k + 2 < rest.Count && rest[k + 1].Is("FOR") && rest[k + 2].Is("REPLICATION")) rest.RemoveRange(k, 3);
                else if (rest[k].Is("COLLATE")) rest.RemoveRange(k, 2);
            }
            // NOCASE folds only ASCII letters, so unlike a case-insensitive SQL Server collation,
            // 'É' and 'é' still compare as different; any COLLATE clause the column declared was
            // removed above.
            if (isText) rest.AddRange([new Tok(T.Word, "COLLATE"), new Tok(T.Word, "NOCASE")]);
            cols.Add(d[0] + " " + type + (rest.Count > 0 ? " " + string.Join(" ", rest) : ""));
        }
        foreach (var d in defs)
        {
            if (!(d[0].Kind == T.Word && (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("CHECK") || d[0].Is("FOREIGN"))))
                continue;
            // the identity column already is the key
            int pk = d.FindIndex(x => x.Is("PRIMARY"));
            if (pk >= 0 && identity != null)
            {
                var keys = d.Skip(d.FindIndex(pk, x => x.Is("(")) + 1).TakeWhile(x => !x.Is(")"))
                            .Where(x => x.IsName && !x.Is("ASC") && !x.Is("DESC")).ToList();
                if (keys.Count == 1 && keys[0].Text.Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
            }
            cols.Add(string.Join(" ", d));
        }
        var head = string.Join(" ", a.Take(open));
        return [new Tok(T.Word, head + " ( " + string.Join(" , ", cols) + " )")];
    }
}
