// Stand-in for SQL Server that forwards to MariaDB: TDS packets, tokens and the encoding of values.
using System;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStub
{
    /// <summary>Reads and writes whole TDS messages, split into packets.</summary>
    class TdsStream
    {
        public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        public const byte StatusEom = 0x01, StatusReset = 0x08, StatusResetSkipTran = 0x10;

        readonly NetworkStream stream;
        readonly int spid;
        public int PacketSize = 4096;

        public TdsStream(NetworkStream stream, int spid)
        {
            this.stream = stream;
            this.spid = spid;
        }

        /// <summary>Reads one message; returns null when the client has closed the connection.</summary>
        public byte[] ReadMessage(out byte type, out byte firstStatus)
        {
            type = 0;
            firstStatus = 0;
            var data = new MemoryStream();
            var header = new byte[8];
            bool first = true;
            while (true)
            {
                if (!ReadExact(header, 8)) return null;
                int length = (header[2] << 8) | header[3];
                var body = new byte[length - 8];
                if (!ReadExact(body, body.Length)) return null;
                data.Write(body, 0, body.Length);
                if (first)
                {
                    type = header[0];
                    firstStatus = header[1];
                    first = false;
                }
                if ((header[1] & StatusEom) != 0) return data.ToArray();
            }
        }

        bool ReadExact(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        public void WriteMessage(byte type, byte[] data)
        {
            int chunk = PacketSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = last ? StatusEom : (byte)0;
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = packetId++;
                packet[7] = 0;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }
    }

    /// <summary>Reads little-endian values from a received message.</summary>
    class TdsReader
    {
        readonly byte[] b;
        public int Pos;

        public TdsReader(byte[] data, int pos = 0)
        {
            b = data;
            Pos = pos;
        }

        public bool AtEnd { get { return Pos >= b.Length; } }
        public byte Peek() { return b[Pos]; }
        public byte Byte() { return b[Pos++]; }
        public ushort UShort() { ushort v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public uint UInt() { uint v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
        public ulong ULong() { ulong v = BitConverter.ToUInt64(b, Pos); Pos += 8; return v; }

        public byte[] Bytes(int n)
        {
            var r = new byte[n];
            Buffer.BlockCopy(b, Pos, r, 0, n);
            Pos += n;
            return r;
        }

        public string Unicode(int chars)
        {
            string s = Encoding.Unicode.GetString(b, Pos, chars * 2);
            Pos += chars * 2;
            return s;
        }

        public string BVarChar() { return Unicode(Byte()); }

        /// <summary>Skips the ALL_HEADERS block in front of SQL batch and RPC requests.</summary>
        public void SkipAllHeaders()
        {
            int total = BitConverter.ToInt32(b, Pos);
            Pos += total;
        }
    }

    /// <summary>Builds a reply message out of tokens.</summary>
    class TokenWriter
    {
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const ushort CurCmdSelect = 0xC1;

        readonly MemoryStream ms = new MemoryStream();

        public byte[] ToArray() { return ms.ToArray(); }
        public long Length { get { return ms.Length; } }

        public void Byte(byte v) { ms.WriteByte(v); }
        public void Bytes(byte[] v) { ms.Write(v, 0, v.Length); }
        public void UShort(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void UInt(uint v) { Bytes(BitConverter.GetBytes(v)); }
        public void Long(long v) { Bytes(BitConverter.GetBytes(v)); }
        public void ULong(ulong v) { Bytes(BitConverter.GetBytes(v)); }
        public void Unicode(string s) { Bytes(Encoding.Unicode.GetBytes(s)); }
        public void BVarChar(string s) { Byte((byte)s.Length); Unicode(s); }
        public void UsVarChar(string s) { UShort(s.Length); Unicode(s); }

        public void DoneToken(byte token, ushort status, ushort curCmd, long count)
        {
            Byte(token);
            UShort(status);
            UShort(curCmd);
            Long(count);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            Byte(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort(1 + 1 + newValue.Length + 1 + oldValue.Length);
            Byte(type);
            Byte((byte)newValue.Length);
            Bytes(newValue);
            Byte((byte)oldValue.Length);
            Bytes(oldValue);
        }

        public void Error(int number, byte state, byte cls, string message)
        {
            if (message.Length > 4000) message = message.Substring(0, 4000);
            const string server = "SqlServerStub";
            Byte(0xAA);
            UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            Int(number);
            Byte(state);
            Byte(cls);
            UsVarChar(message);
            BVarChar(server);
            BVarChar("");
            Int(1);
        }

        public void LoginAck(uint tdsVersion)
        {
            const string prog = "Microsoft SQL Server";
            Byte(0xAD);
            UShort(1 + 4 + 1 + prog.Length * 2 + 4);
            Byte(1); // SQL_TSQL
            Byte((byte)(tdsVersion >> 24));
            Byte((byte)(tdsVersion >> 16));
            Byte((byte)(tdsVersion >> 8));
            Byte((byte)tdsVersion);
            BVarChar(prog);
            Byte(11); Byte(0); Byte(0x0B); Byte(0xB8); // 11.0.3000
        }

        public void ReturnStatus(int value)
        {
            Byte(0x79);
            Int(value);
        }
    }

    /// <summary>A TDS TYPE_INFO, as received from the client or built for a result column.</summary>
    class TypeInfo
    {
        // TDS type codes used here
        public const byte Null = 0x1F, Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A,
            Flt4 = 0x3B, Money = 0x3C, DateTime = 0x3D, Flt8 = 0x3E, Money4 = 0x7A, Int8 = 0x7F,
            Guid = 0x24, IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E,
            DateTimN = 0x6F, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B,
            BigVarBin = 0xA5, BigVarChar = 0xA7, BigBinary = 0xAD, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF,
            Text = 0x23, Image = 0x22, NText = 0x63;

        // SQL_Latin1_General_CP1_CI_AS (code page 1252)
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public byte Type;
        public int MaxLength;   // length byte / ushort / int from TYPE_INFO
        public byte Precision, Scale;
        public byte[] Collation;
        public byte[] Raw;      // the TYPE_INFO bytes as received (echoed in RETURNVALUE)

        public bool IsPlp { get { return MaxLength == 0xFFFF && (Type == BigVarBin || Type == BigVarChar || Type == NVarChar); } }
        bool IsUShortLen { get { return Type == BigVarBin || Type == BigVarChar || Type == BigBinary || Type == BigChar || Type == NVarChar || Type == NChar; } }
        bool IsLongLen { get { return Type == Text || Type == NText || Type == Image; } }
        bool IsUnicode { get { return Type == NVarChar || Type == NChar || Type == NText; } }
        bool IsAnsi { get { return Type == BigVarChar || Type == BigChar || Type == Text; } }

        static int FixedSize(byte t)
        {
            switch (t)
            {
                case Null: return 0;
                case Int1: case Bit: return 1;
                case Int2: return 2;
                case Int4: case DateTim4: case Flt4: case Money4: return 4;
                case Money: case DateTime: case Flt8: case Int8: return 8;
                default: return -1;
            }
        }

        public static TypeInfo Read(TdsReader r)
        {
            int start = r.Pos;
            var ti = new TypeInfo { Type = r.Byte() };
            switch (ti.Type)
            {
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN:
                    ti.MaxLength = r.Byte();
                    break;
                case DecimalN: case NumericN:
                    ti.MaxLength = r.Byte();
                    ti.Precision = r.Byte();
                    ti.Scale = r.Byte();
                    break;
                case DateN:
                    break;
                case TimeN: case DateTime2N: case DateTimeOffsetN:
                    ti.Scale = r.Byte();
                    break;
                case Text: case NText: case Image:
                    ti.MaxLength = r.Int();
                    if (ti.Type != Image) ti.Collation = r.Bytes(5);
                    break;
                default:
                    if (ti.IsUShortLen)
                    {
                        ti.MaxLength = r.UShort();
                        if (ti.Type == BigVarChar || ti.Type == BigChar || ti.Type == NVarChar || ti.Type == NChar)
                            ti.Collation = r.Bytes(5);
                    }
                    else if (FixedSize(ti.Type) < 0)
                        throw new NotSupportedException("TDS type 0x" + ti.Type.ToString("X2") + " is not supported by the stand-in");
                    break;
            }
            int end = r.Pos;
            r.Pos = start;
            ti.Raw = r.Bytes(end - start);
            return ti;
        }

        public void Write(TokenWriter w)
        {
            if (Raw != null) { w.Bytes(Raw); return; }
            w.Byte(Type);
            switch (Type)
            {
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN:
                    w.Byte((byte)MaxLength);
                    break;
                case DecimalN: case NumericN:
                    w.Byte((byte)MaxLength); w.Byte(Precision); w.Byte(Scale);
                    break;
                case TimeN: case DateTime2N: case DateTimeOffsetN:
                    w.Byte(Scale);
                    break;
                case NVarChar: case NChar: case BigVarChar: case BigChar:
                    w.UShort(MaxLength); w.Bytes(Collation ?? DefaultCollation);
                    break;
                case BigVarBin: case BigBinary:
                    w.UShort(MaxLength);
                    break;
            }
        }

        static Encoding Ansi()
        {
            try { return Encoding.GetEncoding(1252); }
            catch (Exception) { return Encoding.GetEncoding(28591); }
        }

        static byte[] ReadPlp(TdsReader r)
        {
            ulong total = r.ULong();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int chunk = r.Int();
                if (chunk == 0) break;
                ms.Write(r.Bytes(chunk), 0, chunk);
            }
            return ms.ToArray();
        }

        static readonly System.DateTime Epoch1900 = new System.DateTime(1900, 1, 1);

        /// <summary>Reads a parameter value (TYPE_VARBYTE) of this type; null for NULL.</summary>
        public object ReadValue(TdsReader r)
        {
            int fixedSize = FixedSize(Type);
            int len;
            byte[] data;
            if (fixedSize >= 0)
                len = fixedSize;
            else if (IsPlp)
            {
                data = ReadPlp(r);
                return data == null ? null : Decode(data, data.Length);
            }
            else if (IsUShortLen)
            {
                len = r.UShort();
                if (len == 0xFFFF) return null;
            }
            else if (IsLongLen)
            {
                len = r.Int();
                if (len == -1) return null;
            }
            else
                len = r.Byte();
            if (len == 0 && fixedSize < 0 && !IsUShortLen && !IsLongLen) return null;
            if (Type == Null) return null;
            data = r.Bytes(len);
            return Decode(data, len);
        }

        object Decode(byte[] d, int len)
        {
            switch (Type)
            {
                case Int1: case Int2: case Int4: case Int8: case IntN:
                    switch (len)
                    {
                        case 1: return d[0];
                        case 2: return BitConverter.ToInt16(d, 0);
                        case 4: return BitConverter.ToInt32(d, 0);
                        default: return BitConverter.ToInt64(d, 0);
                    }
                case Bit: case BitN:
                    return d[0] != 0;
                case Flt4: case Flt8: case FltN:
                    return len == 4 ? (object)BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
                case Money: case Money4: case MoneyN:
                    if (len == 4) return BitConverter.ToInt32(d, 0) / 10000m;
                    long money = ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4);
                    return money / 10000m;
                case DateTime: case DateTim4: case DateTimN:
                    if (len == 4)
                        return Epoch1900.AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
                    return Epoch1900.AddDays(BitConverter.ToInt32(d, 0))
                        .AddTicks((long)Math.Round(BitConverter.ToUInt32(d, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                case DecimalN: case NumericN:
                    {
                        var mag = new byte[len]; // little-endian magnitude plus a zero sign byte
                        Buffer.BlockCopy(d, 1, mag, 0, len - 1);
                        var v = new BigInteger(mag);
                        if (d[0] == 0) v = -v;
                        return (decimal)v / Pow10(Scale);
                    }
                case Guid:
                    return new System.Guid(d);
                case DateN:
                    return new System.DateTime(1, 1, 1).AddDays(Int24(d, 0));
                case TimeN:
                    return new TimeSpan(TimeTicks(d, 0, len));
                case DateTime2N:
                    return new System.DateTime(1, 1, 1).AddDays(Int24(d, len - 3)).AddTicks(TimeTicks(d, 0, len - 3));
                case DateTimeOffsetN:
                    {
                        var utc = new System.DateTime(1, 1, 1).AddDays(Int24(d, len - 5)).AddTicks(TimeTicks(d, 0, len - 5));
                        var offset = TimeSpan.FromMinutes(BitConverter.ToInt16(d, len - 2));
                        return new DateTimeOffset(utc + offset, offset);
                    }
                case NVarChar: case NChar: case NText:
                    return Encoding.Unicode.GetString(d, 0, len);
                case BigVarChar: case BigChar: case Text:
                    return Ansi().GetString(d, 0, len);
                default:
                    return d;
            }
        }

        static int Int24(byte[] d, int at) { return d[at] | (d[at + 1] << 8) | (d[at + 2] << 16); }

        long TimeTicks(byte[] d, int at, int n)
        {
            long v = 0;
            for (int i = n - 1; i >= 0; i--) v = (v << 8) | d[at + i];
            for (int s = Scale; s < 7; s++) v *= 10;
            return v;
        }

        static decimal Pow10(int n)
        {
            decimal p = 1;
            for (int i = 0; i < n; i++) p *= 10;
            return p;
        }

        /// <summary>Writes a value (ROW / RETURNVALUE form) of this type; null or DBNull is NULL.</summary>
        public void WriteValue(TokenWriter w, object v)
        {
            if (v is DBNull) v = null;
            int fixedSize = FixedSize(Type);
            if (v == null)
            {
                if (IsPlp) w.ULong(ulong.MaxValue);
                else if (IsUShortLen) w.UShort(0xFFFF);
                else if (IsLongLen) w.Byte(0); // no text pointer
                else if (fixedSize < 0) w.Byte(0);
                else throw new InvalidOperationException("NULL for a NOT NULL type");
                return;
            }
            byte[] data = Encode(v);
            if (fixedSize >= 0)
                w.Bytes(data);
            else if (IsPlp)
            {
                w.ULong((ulong)data.Length);
                if (data.Length > 0) { w.Int(data.Length); w.Bytes(data); }
                w.Int(0);
            }
            else if (IsUShortLen)
            {
                int n = Math.Min(data.Length, MaxLength);
                w.UShort(n);
                w.Bytes(n == data.Length ? data : Slice(data, n));
            }
            else if (IsLongLen)
            {
                w.Byte(16);
                w.Bytes(new byte[16]); // text pointer
                w.Bytes(new byte[8]);  // timestamp
                w.Int(data.Length);
                w.Bytes(data);
            }
            else
            {
                w.Byte((byte)data.Length);
                w.Bytes(data);
            }
        }

        static byte[] Slice(byte[] d, int n)
        {
            var r = new byte[n];
            Buffer.BlockCopy(d, 0, r, 0, n);
            return r;
        }

        static string AsString(object v)
        {
            var bytes = v as byte[];
            if (bytes != null) return Encoding.UTF8.GetString(bytes);
            if (v is System.DateTime) return ((System.DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff");
            return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        static long AsLong(object v)
        {
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is byte[] || v is string) return Convert.ToInt64(AsString(v), System.Globalization.CultureInfo.InvariantCulture);
            return Convert.ToInt64(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        static decimal AsDecimal(object v)
        {
            if (v is byte[] || v is string) return decimal.Parse(AsString(v), System.Globalization.CultureInfo.InvariantCulture);
            return Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        static double AsDouble(object v)
        {
            if (v is byte[] || v is string) return double.Parse(AsString(v), System.Globalization.CultureInfo.InvariantCulture);
            return Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        static System.DateTime AsDateTime(object v)
        {
            if (v is System.DateTime) return (System.DateTime)v;
            if (v is DateTimeOffset) return ((DateTimeOffset)v).DateTime;
            return System.DateTime.Parse(AsString(v), System.Globalization.CultureInfo.InvariantCulture);
        }

        byte[] Encode(object v)
        {
            switch (Type)
            {
                case Int1: case Int2: case Int4: case Int8: case IntN:
                    {
                        long n = AsLong(v);
                        int size = Type == IntN ? MaxLength : FixedSize(Type);
                        switch (size)
                        {
                            case 1: return new[] { (byte)n };
                            case 2: return BitConverter.GetBytes((short)n);
                            case 4: return BitConverter.GetBytes((int)n);
                            default: return BitConverter.GetBytes(n);
                        }
                    }
                case Bit: case BitN:
                    return new[] { (byte)(AsLong(v) != 0 ? 1 : 0) };
                case Flt4: case Flt8: case FltN:
                    {
                        double f = AsDouble(v);
                        int size = Type == FltN ? MaxLength : FixedSize(Type);
                        return size == 4 ? BitConverter.GetBytes((float)f) : BitConverter.GetBytes(f);
                    }
                case Money: case Money4: case MoneyN:
                    {
                        long m = (long)Math.Round(AsDecimal(v) * 10000m, MidpointRounding.AwayFromZero);
                        int size = Type == MoneyN ? MaxLength : FixedSize(Type);
                        if (size == 4) return BitConverter.GetBytes((int)m);
                        var r = new byte[8];
                        Buffer.BlockCopy(BitConverter.GetBytes((int)(m >> 32)), 0, r, 0, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes((uint)m), 0, r, 4, 4);
                        return r;
                    }
                case DateTime: case DateTim4: case DateTimN:
                    {
                        var dt = AsDateTime(v);
                        int size = Type == DateTimN ? MaxLength : FixedSize(Type);
                        if (size == 4)
                        {
                            var r4 = new byte[4];
                            Buffer.BlockCopy(BitConverter.GetBytes((ushort)(dt.Date - Epoch1900).Days), 0, r4, 0, 2);
                            Buffer.BlockCopy(BitConverter.GetBytes((ushort)Math.Round(dt.TimeOfDay.TotalMinutes)), 0, r4, 2, 2);
                            return r4;
                        }
                        int days = (dt.Date - Epoch1900).Days;
                        long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        var r = new byte[8];
                        Buffer.BlockCopy(BitConverter.GetBytes(days), 0, r, 0, 4);
                        Buffer.BlockCopy(BitConverter.GetBytes((uint)ticks), 0, r, 4, 4);
                        return r;
                    }
                case DecimalN: case NumericN:
                    {
                        decimal d = Math.Round(AsDecimal(v), Math.Min((int)Scale, 28), MidpointRounding.AwayFromZero);
                        int[] bits = decimal.GetBits(d);
                        int scale = (bits[3] >> 16) & 0xFF;
                        var mag = new BigInteger(new byte[] {
                            (byte)bits[0], (byte)(bits[0] >> 8), (byte)(bits[0] >> 16), (byte)(bits[0] >> 24),
                            (byte)bits[1], (byte)(bits[1] >> 8), (byte)(bits[1] >> 16), (byte)(bits[1] >> 24),
                            (byte)bits[2], (byte)(bits[2] >> 8), (byte)(bits[2] >> 16), (byte)(bits[2] >> 24), 0 });
                        mag *= BigInteger.Pow(10, Scale - scale);
                        int size = MaxLength > 0 ? MaxLength : 17;
                        var r = new byte[size];
                        r[0] = (byte)(d < 0 ? 0 : 1);
                        byte[] m = mag.ToByteArray();
                        Buffer.BlockCopy(m, 0, r, 1, Math.Min(m.Length, size - 1));
                        return r;
                    }
                case Guid:
                    return (v is System.Guid ? (System.Guid)v : new System.Guid(AsString(v))).ToByteArray();
                case DateN:
                    {
                        int days = (AsDateTime(v).Date - new System.DateTime(1, 1, 1)).Days;
                        return new[] { (byte)days, (byte)(days >> 8), (byte)(days >> 16) };
                    }
                case DateTime2N:
                    {
                        var dt = AsDateTime(v);
                        byte[] time = TimeBytes(dt.TimeOfDay.Ticks);
                        int days = (dt.Date - new System.DateTime(1, 1, 1)).Days;
                        var r = new byte[time.Length + 3];
                        Buffer.BlockCopy(time, 0, r, 0, time.Length);
                        r[time.Length] = (byte)days; r[time.Length + 1] = (byte)(days >> 8); r[time.Length + 2] = (byte)(days >> 16);
                        return r;
                    }
                case TimeN:
                    return TimeBytes(v is TimeSpan ? ((TimeSpan)v).Ticks : AsDateTime(v).TimeOfDay.Ticks);
                case NVarChar: case NChar: case NText:
                    return Encoding.Unicode.GetBytes(AsString(v));
                case BigVarChar: case BigChar: case Text:
                    return Ansi().GetBytes(AsString(v));
                case BigVarBin: case BigBinary: case Image:
                    return v as byte[] ?? Encoding.UTF8.GetBytes(AsString(v));
                default:
                    throw new NotSupportedException("TDS type 0x" + Type.ToString("X2") + " cannot be returned by the stand-in");
            }
        }

        byte[] TimeBytes(long ticks)
        {
            for (int s = Scale; s < 7; s++) ticks /= 10;
            int n = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
            var r = new byte[n];
            for (int i = 0; i < n; i++) r[i] = (byte)(ticks >> (8 * i));
            return r;
        }
    }
}
