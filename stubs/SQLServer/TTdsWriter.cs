// Stand-in for Microsoft SQL Server, which can't be had here: the TDS token stream of a server reply (MS-TDS 2.2.7),
// the tokens SqlClient reads: ENVCHANGE, LOGINACK, ERROR, COLMETADATA, ROW, RETURNSTATUS and the DONE family, with the
// column types the stand-in sends (INT, BIGINT, BIT, FLOAT, DATETIME, NVARCHAR(4000), VARBINARY(8000)).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SQLServerStandIn
{
    internal sealed class TTdsWriter
    {
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        /// <summary>Latin1_General_CI_AS: LCID 0x0409 with the case-insensitive flag, sort id 0 (a Windows collation).</summary>
        private static readonly byte[] FCollation = { 0x09, 0x04, 0xD0, 0x00, 0x00 };
        private readonly MemoryStream FData = new MemoryStream();

        public byte[] ToArray() { return FData.ToArray(); }
        public bool IsEmpty { get { return FData.Length == 0; } }

        private void Byte(int aValue) { FData.WriteByte((byte)aValue); }
        private void UShort(int aValue) { Byte(aValue); Byte(aValue >> 8); }
        private void Int(int aValue) { UShort(aValue); UShort(aValue >> 16); }
        private void Long(long aValue) { Int((int)aValue); Int((int)(aValue >> 32)); }
        private void Bytes(byte[] aValue) { FData.Write(aValue, 0, aValue.Length); }
        private void BVarChar(string aText) { Byte(aText.Length); Bytes(Encoding.Unicode.GetBytes(aText)); }
        private void USVarChar(string aText) { UShort(aText.Length); Bytes(Encoding.Unicode.GetBytes(aText)); }

        /// <summary>A token whose body is preceded by its USHORT length.</summary>
        private void Sized(int aToken, Action<TTdsWriter> aBody)
        {
            TTdsWriter body = new TTdsWriter();
            aBody(body);
            byte[] data = body.ToArray();
            Byte(aToken);
            UShort(data.Length);
            Bytes(data);
        }

        public void EnvChange(int aType, string aNew, string aOld)
        {
            Sized(0xE3, w => { w.Byte(aType); w.BVarChar(aNew); w.BVarChar(aOld); });
        }

        public void EnvCollation()
        {
            Sized(0xE3, w => { w.Byte(7); w.Byte(FCollation.Length); w.Bytes(FCollation); w.Byte(0); });
        }

        /// <summary>The acknowledgement of a RESETCONNECTION request (ENVCHANGE type 18, no values).</summary>
        public void EnvResetAck()
        {
            Sized(0xE3, w => { w.Byte(18); w.Byte(0); w.Byte(0); });
        }

        /// <summary>LOGINACK for TDS 7.4 with the server's version (major, minor, build).</summary>
        public void LoginAck(string aProgram, int aMajor, int aMinor, int aBuild)
        {
            Sized(0xAD, w =>
            {
                w.Byte(1);
                // The TDS version here is always 7.4, whatever version the client's LOGIN7 asked
                // for, while SQL Server answers with the version both sides agree on.
                w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                w.BVarChar(aProgram);
                w.Byte(aMajor); w.Byte(aMinor); w.Byte(aBuild >> 8); w.Byte(aBuild);
            });
        }

        public void Error(int aNumber, int aClass, string aMessage, string aServer)
        {
            Sized(0xAA, w =>
            {
                w.Int(aNumber); w.Byte(1); w.Byte(aClass);
                w.USVarChar(aMessage.Length > 4000 ? aMessage.Substring(0, 4000) : aMessage);
                // The procedure name is always empty and the line number always 1, while SQL
                // Server gives the procedure and line the error came from.
                w.BVarChar(aServer); w.BVarChar(""); w.Int(1);
            });
        }

        public void Done(int aToken, int aStatus, long aRows)
        {
            // CurCmd is always 0xC1 here, the SELECT token, for every statement; SQL Server
            // reports the command that actually ran.
            Byte(aToken); UShort(aStatus); UShort(0xC1); Long(aRows);
        }

        public void ReturnStatus(int aValue) { Byte(0x79); Int(aValue); }

        /// <summary>COLMETADATA and the ROW tokens of a result; each column's type is chosen from its values.</summary>
        public void Result(TResult aResult)
        {
            Byte(0x81);
            UShort(aResult.Names.Count);
            for (int i = 0; i < aResult.Names.Count; i++)
            {
                Int(0);
                UShort(0x0001 | 0x0008); // nullable, updatable unknown
                switch (aResult.Types[i])
                {
                    case TColumnType.Int: Byte(0x26); Byte(4); break;
                    case TColumnType.BigInt: Byte(0x26); Byte(8); break;
                    case TColumnType.Bit: Byte(0x68); Byte(1); break;
                    case TColumnType.Float: Byte(0x6D); Byte(8); break;
                    case TColumnType.DateTime: Byte(0x6F); Byte(8); break;
                    case TColumnType.Binary: Byte(0xA5); UShort(8000); break;
                    default: Byte(0xE7); UShort(8000); Bytes(FCollation); break;
                }
                BVarChar(aResult.Names[i]);
            }
            foreach (object[] row in aResult.Rows)
            {
                Byte(0xD1);
                for (int i = 0; i < row.Length; i++)
                    Value(aResult.Types[i], row[i]);
            }
        }

        private void Value(TColumnType aType, object aValue)
        {
            bool isNull = aValue == null || aValue is DBNull;
            switch (aType)
            {
                case TColumnType.Int: if (isNull) Byte(0); else { Byte(4); Int(Convert.ToInt32(aValue)); } break;
                case TColumnType.BigInt: if (isNull) Byte(0); else { Byte(8); Long(Convert.ToInt64(aValue)); } break;
                case TColumnType.Bit: if (isNull) Byte(0); else { Byte(1); Byte(Convert.ToInt64(aValue) != 0 ? 1 : 0); } break;
                case TColumnType.Float:
                    if (isNull) Byte(0); else { Byte(8); Long(BitConverter.DoubleToInt64Bits(Convert.ToDouble(aValue))); }
                    break;
                case TColumnType.DateTime:
                    if (isNull) Byte(0);
                    else
                    {
                        DateTime time = (DateTime)aValue;
                        Byte(8);
                        Int((int)(time.Date - new DateTime(1900, 1, 1)).TotalDays);
                        Int((int)Math.Round(time.TimeOfDay.TotalMilliseconds * 3 / 10));
                    }
                    break;
                case TColumnType.Binary:
                    if (isNull) UShort(0xFFFF);
                    else { byte[] data = (byte[])aValue; int n = Math.Min(data.Length, 8000); UShort(n); FData.Write(data, 0, n); }
                    break;
                default:
                    if (isNull) UShort(0xFFFF);
                    else
                    {
                        string text = Convert.ToString(aValue, System.Globalization.CultureInfo.InvariantCulture);
                        // Text longer than 4000 characters, and binary values longer than 8000
                        // bytes, are cut off here, while SQL Server sends the whole value.
                        if (text.Length > 4000) text = text.Substring(0, 4000);
                        UShort(text.Length * 2);
                        Bytes(Encoding.Unicode.GetBytes(text));
                    }
                    break;
            }
        }
    }

    internal enum TColumnType { NVarChar, Int, BigInt, Bit, Float, DateTime, Binary }

    /// <summary>A result set: column names, their types and the rows.</summary>
    internal sealed class TResult
    {
        public readonly List<string> Names = new List<string>();
        public readonly List<TColumnType> Types = new List<TColumnType>();
        public readonly List<object[]> Rows = new List<object[]>();
    }
}
