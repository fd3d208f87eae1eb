// SQL Server stand-in (see Program.cs): one client connection: login, SQL batches, RPC (sp_executesql, the paging procedure), transactions, backup and restore.
using System.Text;
using Microsoft.Data.Sqlite;
using static SqlServerStub.TdsWriter;

namespace SqlServerStub;

sealed record Config(int Port, string Data, string User, string Password);

/// <summary>One client connection: login, then SQL batches, RPCs and transaction requests until it closes.</summary>
sealed class Session(Stream stream, Config cfg)
{
    readonly TdsStream io = new(stream);
    readonly Dictionary<string, SqliteConnection> conns = new(StringComparer.OrdinalIgnoreCase);
    string loginDb, db;
    SqliteConnection tx;
    long txId;

    SqliteConnection Connect(string name)
    {
        if (!conns.TryGetValue(name, out var c))
            conns[name] = c = Sql.Open(Sql.FileOf(name) ?? throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly."));
        return c;
    }

    public void Run()
    {
        try
        {
            var m = io.Read();
            if (m?.Type == 0x12)
            {
                io.Write(4, PreLoginReply());
                m = io.Read();
            }
            if (m?.Type != 0x10 || !Login(m.Value.Data)) return;
            while ((m = io.Read()) != null)
            {
                var (type, status, data) = m.Value;
                if ((status & 0x18) != 0) Reset((status & 0x08) != 0);
                var w = new TdsWriter();
                switch (type)
                {
                    case 0x01:
                        var r = new TdsReader(data);
                        r.SkipHeaders();
                        Batch(w, r.Ucs2(r.Left), null, false);
                        break;
                    case 0x03: Call(w, data); break;
                    case 0x0E: Transaction(w, data); break;
                    case 0x06: w.DoneToken(Done, Attn, 0, 0); break;
                    default: return;
                }
                io.Write(4, w.ToArray());
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine("connection dropped: " + e); }
        finally
        {
            foreach (var c in conns.Values) c.Dispose();
        }
    }

    /// <summary>
    /// SQL Server can negotiate TLS during pre-login, but this stub always answers that encryption
    /// is not supported, so a client that requires encryption cannot connect.
    /// </summary>
    static byte[] PreLoginReply()
    {
        // VERSION 10.50.4000, ENCRYPTION not supported, INSTOPT 0, MARS off
        (byte Token, byte[] Data)[] opts = [(0, [10, 50, 0x0F, 0xA0, 0, 0]), (1, [2]), (2, [0]), (4, [0])];
        var head = new List<byte>();
        var body = new List<byte>();
        int off = opts.Length * 5 + 1;
        foreach (var (t, d) in opts)
        {
            head.AddRange([t, (byte)(off >> 8), (byte)off, 0, (byte)d.Length]);
            body.AddRange(d);
            off += d.Length;
        }
        head.Add(0xFF);
        return [.. head, .. body];
    }

    bool Login(byte[] d)
    {
        string Field(int at, bool password = false)
        {
            var b = d.AsSpan(BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2).ToArray();
            if (password)
                for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)(x << 4 | x >> 4); }
            return Encoding.Unicode.GetString(b);
        }
        int packet = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
        string user = Field(40), password = Field(44, true), name = Field(68);
        var w = new TdsWriter();
        try
        {
            if (!user.Equals(cfg.User, StringComparison.OrdinalIgnoreCase) || password != cfg.Password)
                throw new SqlError(18456, $"Login failed for user '{user}'.");
            loginDb = db = name.Length == 0 ? "master" : name;
            try { Connect(db); }
            catch (SqlError) { throw new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed."); }
        }
        catch (SqlError e)
        {
            w.Err(e.Number, e.Message);
            w.DoneToken(Done, Error, 0, 0);
            io.Write(4, w.ToArray());
            return false;
        }
        w.EnvChange(1, db, "master");
        w.EnvChange(7, Collation, []);
        w.EnvChange(4, packet.ToString(), "4096");
        w.LoginAck();
        w.DoneToken(Done, 0, 0, 0);
        io.Write(4, w.ToArray());
        io.PacketSize = packet;
        return true;
    }

    /// <summary>A pooled connection taken again: back to the login's database, its transaction rolled back.</summary>
    void Reset(bool transaction)
    {
        // SQL Server's connection reset also drops temp tables and restores session settings. This
        // stub resets only the transaction and the current database, so temp tables such as
        // sysdatabases stay on the SQLite connections.
        if (transaction && tx != null) End(false);
        db = loginDb;
    }

    void Transaction(TdsWriter w, byte[] data)
    {
        var r = new TdsReader(data);
        r.SkipHeaders();
        int request = r.U16();
        try
        {
            switch (request)
            {
                case 5: // begin
                    if (tx != null) throw new SqlError(50000, "A transaction is already open on this connection.");
                    Exec(Connect(db), "BEGIN IMMEDIATE");
                    tx = Connect(db);
                    w.EnvChange(8, BitConverter.GetBytes(++txId), []);
                    break;
                case 7: case 8: // commit, rollback
                    End(request == 7);
                    w.EnvChange((byte)(request == 7 ? 9 : 10), [], BitConverter.GetBytes(txId));
                    break;
                default:
                    throw new SqlError(50000, $"Transaction manager request {request} is not supported.");
            }
            w.DoneToken(Done, 0, 0, 0);
        }
        catch (Exception e)
        {
            Fail(w, e, Done, 0);
        }
    }

    void End(bool commit)
    {
        var c = tx;
        tx = null;
        if (c == null) return;
        try { Exec(c, commit ? "COMMIT" : "ROLLBACK"); }
        catch (SqliteException) when (!commit) { } // SQLite had already rolled it back
    }

    static void Exec(SqliteConnection c, string sql)
    {
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    static void Fail(TdsWriter w, Exception e, byte token, int more)
    {
        string m = e.Message;
        int number = e is SqlError s ? s.Number :
            m.Contains("no such table") ? 208 : m.Contains("no such column") ? 207 : m.Contains("syntax error") ? 102 :
            m.Contains("UNIQUE constraint") ? 2627 : m.Contains("NOT NULL constraint") ? 515 : 50000;
        w.Err(number, m);
        w.DoneToken(token, Error | more, 0, 0);
    }

    /// <summary>Runs each statement of a batch; stops at the first error. False when one failed.</summary>
    bool Batch(TdsWriter w, string sql, List<Param> ps, bool inProc)
    {
        byte token = inProc ? DoneInProc : Done;
        List<List<Tok>> stmts;
        try { stmts = Translator.Split(Translator.Lex(sql)); }
        catch (Exception e) { Fail(w, e, token, inProc ? More : 0); return false; }
        for (int i = 0; i < stmts.Count; i++)
        {
            int more = inProc || i < stmts.Count - 1 ? More : 0;
            try { Exec(w, Translator.Translate(stmts[i]), ps, token, more); }
            catch (Exception e) { Fail(w, e, token, inProc ? More : 0); return false; }
        }
        if (stmts.Count == 0) w.DoneToken(token, inProc ? More : 0, 0, 0);
        return true;
    }

    void Exec(TdsWriter w, Stmt st, List<Param> ps, byte token, int more)
    {
        switch (st.Kind)
        {
            case "use":
                Connect(st.Name);
                w.EnvChange(1, st.Name, db);
                db = st.Name;
                break;
            case "createdb":
                if (Sql.FileOf(st.Name) != null)
                    throw new SqlError(1801, $"Database '{st.Name}' already exists. Choose a different database name.");
                Sql.Open(Path.Combine(Sql.Folder, st.Name + ".db")).Dispose();
                break;
            case "backup":
                {
                    // the backup is a copy of the database file
                    string path = PathOf(st.Path, ps);
                    using var src = Sql.Open(Sql.FileOf(st.Name) ?? throw new SqlError(911, $"Database '{st.Name}' does not exist."));
                    File.Delete(path);
                    using var dst = Sql.Open(path);
                    src.BackupDatabase(dst);
                    break;
                }
            case "restore":
                {
                    // copies the backup's pages back over the database, which then answers with its rows
                    string path = PathOf(st.Path, ps);
                    if (!File.Exists(path))
                        throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.).");
                    string file = Sql.FileOf(st.Name) ?? Path.Combine(Sql.Folder, st.Name + ".db");
                    using (var src = Sql.Open(path))
                    using (var dst = Sql.Open(file))
                        src.BackupDatabase(dst);
                    Sql.Forget(file);
                    break;
                }
            case "sql":
                Run(w, st, ps, token, more);
                return;
        }
        w.DoneToken(token, more, 0, 0);
    }

    static string PathOf(Tok t, List<Param> ps)
    {
        string p = t.Kind == T.Str ? t.Text :
            ps?.FirstOrDefault(x => x.Name.Equals(t.Text, StringComparison.OrdinalIgnoreCase))?.Value as string;
        if (string.IsNullOrEmpty(p)) throw new SqlError(3201, "Cannot open backup device: no file given.");
        return p.Replace('\\', '/');
    }

    void Run(TdsWriter w, Stmt st, List<Param> ps, byte token, int more)
    {
        var c = Connect(db);
        if (st.SysDatabases)
        {
            Exec(c, "CREATE TEMP TABLE IF NOT EXISTS sysdatabases(name TEXT COLLATE NOCASE, dbid INTEGER, database_id INTEGER); DELETE FROM temp.sysdatabases");
            int id = 0;
            foreach (var name in Sql.Databases())
            {
                using var ins = c.CreateCommand();
                ins.CommandText = "INSERT INTO temp.sysdatabases VALUES ($name, $id, $id)";
                ins.Parameters.AddWithValue("$name", name);
                ins.Parameters.AddWithValue("$id", ++id);
                ins.ExecuteNonQuery();
            }
        }
        using var cmd = c.CreateCommand();
        cmd.CommandText = st.Sql;
        foreach (var p in ps ?? [])
            if (p.Name.StartsWith('@')) cmd.Parameters.AddWithValue(p.Name.ToLowerInvariant(), p.Value ?? DBNull.Value);
        using (var r = cmd.ExecuteReader())
        {
            if (r.FieldCount > 0)
            {
                var (cols, rows) = Sql.Read(r, c);
                w.ColMetadata(cols);
                foreach (var row in rows) w.Row(cols, row);
                w.DoneToken(token, more | Count, 0xC1, rows.Count);
            }
            else
            {
                int cur = st.Verb switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
                w.DoneToken(token, more | (cur != 0 ? Count : 0), cur, cur != 0 ? r.RecordsAffected : 0);
            }
        }
    }

    void Call(TdsWriter w, byte[] data)
    {
        bool ok;
        try
        {
            var (proc, ps) = Rpc.Parse(data);
            string name = proc.Split('.')[^1].Trim('[', ']');
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                ok = Batch(w, ps[0].Value as string ?? "", ps.Skip(2).ToList(), true);
                if (ok) w.ReturnStatus(0);
            }
            else if (name.Equals("RenroraCorp_Proc_Page", StringComparison.OrdinalIgnoreCase))
                ok = Page(w, ps);
            else
                throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        }
        catch (Exception e)
        {
            Fail(w, e, DoneInProc, More);
            ok = false;
        }
        w.DoneToken(DoneProc, ok ? 0 : Error, 0, 0);
    }

    /// <summary>
    /// The paging procedure the install scripts create (its T-SQL body is not run): one page of
    /// @TableName's rows under @sqlWhere in @OrderField's order; @totalRecord and @TotalPage as OUTPUT.
    /// </summary>
    bool Page(TdsWriter w, List<Param> ps)
    {
        string Arg(string n) => ps.FirstOrDefault(p => p.Name.Equals("@" + n, StringComparison.OrdinalIgnoreCase))?.Value?.ToString()?.Trim() ?? "";
        string table = Arg("TableName"), fields = Arg("Fields"), order = Arg("OrderField"), where = Arg("sqlWhere");
        long size = Math.Max(1, long.Parse(Arg("pageSize"))), index = Math.Max(1, long.Parse(Arg("pageIndex")));
        string from = " FROM " + table + (where.Length > 0 ? " WHERE " + where : "");
        Stmt One(string sql)
        {
            var s = Translator.Split(Translator.Lex(sql));
            if (s.Count != 1) throw new SqlError(102, "Incorrect syntax near '" + sql + "'.");
            return Translator.Translate(s[0]);
        }
        using var count = Connect(db).CreateCommand();
        count.CommandText = One("SELECT COUNT(*)" + from).Sql;
        long total = (long)count.ExecuteScalar();
        Run(w, One("SELECT " + (fields.Length > 0 ? fields : "*") + from + (order.Length > 0 ? " ORDER BY " + order : "") +
                   $" LIMIT {size} OFFSET {(index - 1) * size}"), null, DoneInProc, More);
        w.ReturnStatus(0);
        var intCol = new Col("", Kind.Int);
        for (int i = 0; i < ps.Count; i++)
        {
            if (!ps[i].Output) continue;
            if (ps[i].Name.Equals("@totalRecord", StringComparison.OrdinalIgnoreCase)) w.ReturnValue(i, ps[i].Name, intCol, total);
            if (ps[i].Name.Equals("@TotalPage", StringComparison.OrdinalIgnoreCase)) w.ReturnValue(i, ps[i].Name, intCol, (total + size - 1) / size);
        }
        return true;
    }
}
