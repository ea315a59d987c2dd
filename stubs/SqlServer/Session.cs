// Stand-in for SQL Server that forwards to MariaDB: one client connection, its requests and its replies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStub
{
    class RpcParam
    {
        public string Name;      // as sent, e.g. "@Id"; empty for a positional parameter
        public bool IsOutput;    // status flag 0x01 (by reference)
        public TypeInfo Type;
        public object Value;     // null for NULL

        public string BareName { get { return Name.TrimStart('@'); } }
    }

    class Session
    {
        readonly TcpClient client;
        readonly string mariaDb;
        readonly int spid;
        TdsStream tds;
        MySqlConnection db;

        public Session(TcpClient client, string mariaDb, int spid)
        {
            this.client = client;
            this.mariaDb = mariaDb;
            this.spid = spid;
        }

        public void Run()
        {
            try
            {
                tds = new TdsStream(client.GetStream(), spid);
                while (true)
                {
                    byte type, status;
                    byte[] message = tds.ReadMessage(out type, out status);
                    if (message == null) break;
                    if (type == TdsStream.PreLogin)
                    {
                        tds.WriteMessage(TdsStream.Reply, PreLoginReply());
                        continue;
                    }
                    if (type == TdsStream.Login7)
                    {
                        if (!Login(message)) break;
                        continue;
                    }
                    var w = new TokenWriter();
                    if ((status & (TdsStream.StatusReset | TdsStream.StatusResetSkipTran)) != 0 && db != null)
                    {
                        ResetConnection();
                        w.EnvChangeBytes(18, new byte[0], new byte[0]);
                    }
                    switch (type)
                    {
                        case TdsStream.SqlBatch: Batch(message, w); break;
                        case TdsStream.Rpc: Rpc(message, w); break;
                        case TdsStream.Attention: w.DoneToken(TokenWriter.Done, TokenWriter.DoneAttn, 0, 0); break;
                        default:
                            w.Error(50000, 1, 16, "The SQL Server stand-in does not handle TDS message type 0x" + type.ToString("X2"));
                            w.DoneToken(TokenWriter.Done, TokenWriter.DoneError, 0, 0);
                            break;
                    }
                    tds.WriteMessage(TdsStream.Reply, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.WriteLine("session " + spid + ": " + e); }
            finally
            {
                if (db != null) db.Dispose();
                client.Close();
            }
        }

        // ---- PRELOGIN and LOGIN7 ----

        static byte[] PreLoginReply()
        {
            // options: VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS (off)
            byte[][] values = {
                new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 },
                new byte[] { 2 },
                new byte[] { 0 },
                new byte[0],
                new byte[] { 0 },
            };
            var ms = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                ms.WriteByte((byte)i);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(values[i].Length >> 8)); ms.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (var v in values) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        static string LoginField(byte[] m, int at)
        {
            int offset = BitConverter.ToUInt16(m, at), chars = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, offset, chars * 2);
        }

        static string LoginPassword(byte[] m, int at)
        {
            int offset = BitConverter.ToUInt16(m, at), chars = BitConverter.ToUInt16(m, at + 2);
            var bytes = new byte[chars * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int b = m[offset + i] ^ 0xA5;
                bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            return Encoding.Unicode.GetString(bytes);
        }

        bool Login(byte[] m)
        {
            uint tdsVersion = BitConverter.ToUInt32(m, 4);
            int packetSize = BitConverter.ToInt32(m, 8);
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            string user = LoginField(m, 40);
            string password = LoginPassword(m, 44);
            string database = LoginField(m, 68);

            var builder = new MySqlConnectionStringBuilder(mariaDb)
            {
                UserID = user,
                Password = password,
                AllowUserVariables = true,
            };
            if (database.Length > 0) builder.Database = database;

            var w = new TokenWriter();
            try
            {
                db = new MySqlConnection(builder.ConnectionString);
                db.Open();
                SetMode();
                if (database.Length == 0)
                    database = Convert.ToString(new MySqlCommand("SELECT DATABASE()", db).ExecuteScalar());
            }
            catch (MySqlException e)
            {
                w.Error(18456, 1, 14, "Login failed for user '" + user + "'. " + e.Message);
                w.DoneToken(TokenWriter.Done, TokenWriter.DoneError, 0, 0);
                tds.WriteMessage(TdsStream.Reply, w.ToArray());
                return false;
            }

            w.EnvChange(1, database, "master");
            w.EnvChangeBytes(7, TypeInfo.DefaultCollation, new byte[0]);
            w.LoginAck(tdsVersion);
            w.EnvChange(4, packetSize.ToString(), tds.PacketSize.ToString());
            w.DoneToken(TokenWriter.Done, 0, 0, 0);
            tds.WriteMessage(TdsStream.Reply, w.ToArray());
            tds.PacketSize = packetSize;
            return true;
        }

        void SetMode()
        {
            using (var cmd = new MySqlCommand("SET SESSION sql_mode='MSSQL'", db))
                cmd.ExecuteNonQuery();
        }

        void ResetConnection()
        {
            db.Close();
            db.Open();
            SetMode();
        }

        // ---- SQL batch ----

        void Batch(byte[] m, TokenWriter w)
        {
            var r = new TdsReader(m);
            r.SkipAllHeaders();
            string sql = r.Unicode((m.Length - r.Pos) / 2);
            long affected = -1;
            ushort status = 0;
            try
            {
                using (var cmd = new MySqlCommand(Translate(sql), db))
                    affected = RunReader(cmd, w, TokenWriter.Done);
            }
            catch (Exception e)
            {
                WriteError(w, e);
                status = TokenWriter.DoneError;
            }
            if (affected >= 0) status |= TokenWriter.DoneCount;
            w.DoneToken(TokenWriter.Done, status, 0, Math.Max(affected, 0));
        }

        /// <summary>Rewrites T-SQL forms into MariaDB forms (only the forms met so far).</summary>
        public static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"@@IDENTITY\b", "LAST_INSERT_ID()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "now()", RegexOptions.IgnoreCase);
            // EXEC proc arg1, arg2 (the whole batch) -> CALL proc(arg1, arg2)
            sql = Regex.Replace(sql, @"^\s*EXEC(?:UTE)?\s+([^\s;(]+)\s*([^;]*?)\s*;?\s*$", "CALL $1($2)", RegexOptions.IgnoreCase);
            // OBJECT_ID(x) -> non-NULL when table x exists
            sql = Regex.Replace(sql, @"\bOBJECT_ID\s*\(\s*([^()]+?)\s*\)", "(SELECT MAX(1) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = $1)", RegexOptions.IgnoreCase);
            // IN (SELECT TOP n ...) -> IN (SELECT * FROM (SELECT ... LIMIT n) AS _top)
            for (Match inTop; (inTop = Regex.Match(sql, @"\bIN\s*\(\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase)).Success; )
            {
                int end = inTop.Index + inTop.Length, depth = 1;
                for (; end < sql.Length && depth > 0; end++)
                    depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
                string inner = sql.Substring(inTop.Index + inTop.Length, end - 1 - inTop.Index - inTop.Length);
                sql = sql.Substring(0, inTop.Index) + "IN (SELECT * FROM (SELECT " + inner + " LIMIT " + inTop.Groups[1].Value + ") AS _top)" + sql.Substring(end);
            }
            // SELECT TOP n ... UNION [ALL] SELECT TOP n ... [ORDER BY ...] -> (SELECT ... LIMIT n) UNION (...) [ORDER BY ...]
            if (Regex.IsMatch(sql, @"\bUNION\b[\s\S]*\bSELECT\s+(DISTINCT\s+)?TOP\b", RegexOptions.IgnoreCase))
            {
                var order = Regex.Match(sql, @"\sORDER\s+BY\s[^()]*$", RegexOptions.IgnoreCase);
                string[] parts = Regex.Split(order.Success ? sql.Substring(0, order.Index) : sql, @"(\bUNION(?:\s+ALL)?\b)", RegexOptions.IgnoreCase);
                for (int i = 0; i < parts.Length; i += 2)
                    parts[i] = "(" + Translate(parts[i]) + ")";
                return string.Concat(parts) + (order.Success ? order.Value : "");
            }
            // SELECT [DISTINCT] TOP n ... (one statement) -> SELECT [DISTINCT] ... LIMIT n
            var top = Regex.Match(sql, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s*(\(\s*(\d+)\s*\)|(\d+))\s+", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                string n = top.Groups[3].Success ? top.Groups[3].Value : top.Groups[4].Value;
                string rest = sql.Substring(top.Length).TrimEnd().TrimEnd(';');
                sql = "SELECT " + top.Groups[1].Value + rest + " LIMIT " + n;
            }
            return sql;
        }

        // ---- RPC ----

        void Rpc(byte[] m, TokenWriter w)
        {
            var r = new TdsReader(m);
            try
            {
                r.SkipAllHeaders();
            }
            catch (Exception e)
            {
                WriteError(w, e);
                w.DoneToken(TokenWriter.DoneProc, TokenWriter.DoneError, 0, 0);
                return;
            }
            while (!r.AtEnd)
            {
                string name;
                var ps = new List<RpcParam>();
                bool more;
                try
                {
                    int nameLength = r.UShort();
                    if (nameLength == 0xFFFF)
                    {
                        int procId = r.UShort();
                        name = procId == 10 ? "sp_executesql" : "#" + procId;
                    }
                    else
                        name = r.Unicode(nameLength);
                    r.UShort(); // option flags
                    while (!r.AtEnd && r.Peek() != 0x80 && r.Peek() != 0xFF)
                    {
                        var p = new RpcParam { Name = r.BVarChar() };
                        p.IsOutput = (r.Byte() & 0x01) != 0;
                        p.Type = TypeInfo.Read(r);
                        p.Value = p.Type.ReadValue(r);
                        ps.Add(p);
                    }
                    more = !r.AtEnd;
                    if (more) r.Byte();
                }
                catch (Exception e)
                {
                    WriteError(w, e);
                    w.DoneToken(TokenWriter.DoneProc, TokenWriter.DoneError, 0, 0);
                    return;
                }
                ushort final = more ? TokenWriter.DoneMore : (ushort)0;
                try
                {
                    if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)
                        || name.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
                        ExecuteSql(ps, w);
                    else if (name.StartsWith("#"))
                        throw new NotSupportedException("The SQL Server stand-in does not handle RPC procedure id " + name.Substring(1));
                    else
                        ExecuteProcedure(name, ps, w);
                    w.DoneToken(TokenWriter.DoneProc, final, 0, 0);
                }
                catch (Exception e)
                {
                    WriteError(w, e);
                    w.DoneToken(TokenWriter.DoneProc, (ushort)(final | TokenWriter.DoneError), 0, 0);
                }
            }
        }

        /// <summary>A named procedure: binds the RPC parameters by name, runs CALL, returns outputs.</summary>
        void ExecuteProcedure(string rpcName, List<RpcParam> ps, TokenWriter w)
        {
            string proc = rpcName.Substring(rpcName.LastIndexOf('.') + 1).Trim().Trim('[', ']', '"', '`');

            var names = new List<string>();
            var modes = new List<string>();
            using (var q = new MySqlCommand(
                "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS " +
                "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @proc AND ROUTINE_TYPE = 'PROCEDURE' " +
                "ORDER BY ORDINAL_POSITION", db))
            {
                q.Parameters.AddWithValue("@proc", proc);
                using (var rd = q.ExecuteReader())
                    while (rd.Read())
                    {
                        names.Add(rd.GetString(0));
                        modes.Add(rd.GetString(1));
                    }
            }

            var used = new bool[ps.Count];
            var call = new MySqlCommand { Connection = db };
            var set = new MySqlCommand { Connection = db };
            var sets = new StringBuilder();
            var args = new List<string>();
            var outputs = new Dictionary<int, string>(); // RPC parameter index -> session variable or call argument
            for (int i = 0; i < names.Count; i++)
            {
                int k = ps.FindIndex(p => string.Equals(p.BareName, names[i], StringComparison.OrdinalIgnoreCase));
                if (k < 0 && i < ps.Count && ps[i].Name.Length == 0) k = i;
                object value = k >= 0 ? ps[k].Value : null;
                if (k >= 0) used[k] = true;
                string arg = "@a" + i;
                if (modes[i] == "IN")
                {
                    call.Parameters.AddWithValue(arg, value ?? DBNull.Value);
                    args.Add(arg);
                }
                else
                {
                    string variable = "@o" + i;
                    set.Parameters.AddWithValue(arg, value ?? DBNull.Value);
                    sets.Append("SET " + variable + " = " + arg + "; ");
                    args.Add(variable);
                }
                if (k >= 0 && ps[k].IsOutput) outputs[k] = args[i];
            }
            for (int k = 0; k < ps.Count; k++)
                if (!used[k])
                    throw new StubException(8145, ps[k].Name + " is not a parameter for procedure " + proc + ".");

            if (sets.Length > 0)
            {
                set.CommandText = sets.ToString();
                set.ExecuteNonQuery();
            }
            call.CommandText = "CALL `" + proc.Replace("`", "``") + "`(" + string.Join(", ", args) + ")";
            long affected = RunReader(call, w, TokenWriter.DoneInProc);
            if (affected >= 0) w.DoneToken(TokenWriter.DoneInProc, TokenWriter.DoneMore | TokenWriter.DoneCount, 0, affected);
            WriteOutputs(ps, outputs, call, w);
        }

        /// <summary>sp_executesql: statement, declarations, then the @name values.</summary>
        void ExecuteSql(List<RpcParam> ps, TokenWriter w)
        {
            if (ps.Count == 0) throw new StubException(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
            var cmd = new MySqlCommand { Connection = db, CommandText = Translate(Convert.ToString(ps[0].Value)) };
            var set = new MySqlCommand { Connection = db };
            var sets = new StringBuilder();
            var outputs = new Dictionary<int, string>();
            for (int k = 2; k < ps.Count; k++)
            {
                string name = ps[k].Name.StartsWith("@") ? ps[k].Name : "@" + ps[k].Name;
                object value = ps[k].Value ?? DBNull.Value;
                if (ps[k].IsOutput)
                {
                    // an output parameter is a session variable of the same name in the statement
                    string arg = "@v" + k;
                    set.Parameters.AddWithValue(arg, value);
                    sets.Append("SET " + name + " = " + arg + "; ");
                    outputs[k] = name;
                }
                else
                    cmd.Parameters.AddWithValue(name, value);
            }
            if (sets.Length > 0)
            {
                set.CommandText = sets.ToString();
                set.ExecuteNonQuery();
            }
            long affected = RunReader(cmd, w, TokenWriter.DoneInProc);
            if (affected >= 0) w.DoneToken(TokenWriter.DoneInProc, TokenWriter.DoneMore | TokenWriter.DoneCount, 0, affected);
            WriteOutputs(ps, outputs, cmd, w);
        }

        /// <summary>RETURNSTATUS 0, then a RETURNVALUE for each output parameter in the type the client declared.</summary>
        void WriteOutputs(List<RpcParam> ps, Dictionary<int, string> outputs, MySqlCommand call, TokenWriter w)
        {
            var values = new Dictionary<int, object>();
            var variables = new List<int>();
            foreach (var o in outputs)
            {
                if (o.Value.StartsWith("@o") || !call.Parameters.Contains(o.Value))
                    variables.Add(o.Key);
                else
                    values[o.Key] = ps[o.Key].Value; // bound to an IN parameter: the value comes back unchanged
            }
            if (variables.Count > 0)
            {
                var select = new List<string>();
                foreach (int k in variables) select.Add(outputs[k]);
                using (var q = new MySqlCommand("SELECT " + string.Join(", ", select), db))
                using (var rd = q.ExecuteReader())
                {
                    rd.Read();
                    for (int i = 0; i < variables.Count; i++)
                        values[variables[i]] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                }
            }

            w.ReturnStatus(0);
            for (int k = 0; k < ps.Count; k++)
            {
                if (!outputs.ContainsKey(k)) continue;
                var p = ps[k];
                w.Byte(0xAC);
                w.UShort(k);
                w.BVarChar(p.Name);
                w.Byte(0x01);
                w.UInt(0);      // user type
                w.UShort(0x01); // flags: nullable
                p.Type.Write(w);
                p.Type.WriteValue(w, values[k]);
            }
        }

        // ---- results ----

        /// <summary>Runs a command, writes every result set (COLMETADATA, ROWs, DONE with count); returns rows affected or -1.</summary>
        long RunReader(MySqlCommand cmd, TokenWriter w, byte doneToken)
        {
            using (var rd = cmd.ExecuteReader())
            {
                do
                {
                    if (rd.FieldCount > 0) WriteResultSet(rd, w, doneToken);
                } while (rd.NextResult());
                return rd.RecordsAffected;
            }
        }

        void WriteResultSet(MySqlDataReader rd, TokenWriter w, byte doneToken)
        {
            int n = rd.FieldCount;
            var schema = rd.GetSchemaTable();
            var types = new TypeInfo[n];
            w.Byte(0x81);
            w.UShort(n);
            for (int i = 0; i < n; i++)
            {
                var row = schema.Rows[i];
                types[i] = ColumnType(rd.GetFieldType(i), rd.GetDataTypeName(i), Int(row["ColumnSize"]), Int(row["NumericPrecision"]), Int(row["NumericScale"]));
                w.UInt(0);      // user type
                w.UShort(0x01); // flags: nullable
                types[i].Write(w);
                string name = rd.GetName(i);
                w.BVarChar(name.Length > 128 ? name.Substring(0, 128) : name);
            }
            long rows = 0;
            while (rd.Read())
            {
                w.Byte(0xD1);
                for (int i = 0; i < n; i++)
                    types[i].WriteValue(w, rd.IsDBNull(i) ? null : rd.GetValue(i));
                rows++;
            }
            w.DoneToken(doneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, TokenWriter.CurCmdSelect, rows);
        }

        static int Int(object v)
        {
            if (v == null || v is DBNull) return 0;
            long l = Convert.ToInt64(v);
            return l > int.MaxValue ? int.MaxValue : (int)l;
        }

        /// <summary>The TDS type of a MariaDB result column.</summary>
        static TypeInfo ColumnType(Type t, string typeName, int size, int precision, int scale)
        {
            if (t == typeof(bool) || (typeName == "BIT" && size <= 1)) return new TypeInfo { Type = TypeInfo.BitN, MaxLength = 1 };
            if (t == typeof(byte)) return new TypeInfo { Type = TypeInfo.IntN, MaxLength = 1 };
            if (t == typeof(sbyte) || t == typeof(short)) return new TypeInfo { Type = TypeInfo.IntN, MaxLength = 2 };
            if (t == typeof(ushort) || t == typeof(int)) return new TypeInfo { Type = TypeInfo.IntN, MaxLength = 4 };
            if (t == typeof(uint) || t == typeof(long) || t == typeof(ulong)) return new TypeInfo { Type = TypeInfo.IntN, MaxLength = 8 };
            if (t == typeof(float)) return new TypeInfo { Type = TypeInfo.FltN, MaxLength = 4 };
            if (t == typeof(double)) return new TypeInfo { Type = TypeInfo.FltN, MaxLength = 8 };
            if (t == typeof(decimal))
            {
                precision = Math.Max(1, Math.Min(precision, 38));
                scale = Math.Max(0, Math.Min(scale, precision));
                return new TypeInfo { Type = TypeInfo.DecimalN, MaxLength = 17, Precision = (byte)precision, Scale = (byte)scale };
            }
            if (t == typeof(DateTime)) return new TypeInfo { Type = TypeInfo.DateTimN, MaxLength = 8 };
            if (t == typeof(Guid)) return new TypeInfo { Type = TypeInfo.Guid, MaxLength = 16 };
            if (t == typeof(byte[]))
                return new TypeInfo { Type = TypeInfo.BigVarBin, MaxLength = size > 0 && size <= 8000 ? size : 0xFFFF };
            return new TypeInfo { Type = TypeInfo.NVarChar, MaxLength = size > 0 && size <= 4000 ? size * 2 : 0xFFFF };
        }

        static void WriteError(TokenWriter w, Exception e)
        {
            var my = e as MySqlException;
            var stub = e as StubException;
            if (my != null) w.Error(my.Number, 1, 16, my.Message);
            else if (stub != null) w.Error(stub.Number, 1, 16, stub.Message);
            else w.Error(50000, 1, 16, "SQL Server stand-in: " + e.Message);
        }
    }

    class StubException : Exception
    {
        public readonly int Number;
        public StubException(int number, string message) : base(message) { Number = number; }
    }
}
