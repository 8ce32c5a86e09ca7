/*
 * Models SQL statements found by a scan: each ScannedSQL records a statement's text, type,
 * position and source, plus its temp tables, bind variables, classification and a selection flag,
 * and ScannedSQLs is a plain list of them. Most properties read and write a private field
 * directly; only TypeString, Description and CorrectOffset derive a value.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class ScannedSQL : UniqueID
    {
        private bool FSelected;
        private int FREF;
        private int FLine;
        private int FColumn;

        public int Offset;
        public int Length;
        public TSQLStatementType Type;
        private string FID;
        private string FSource;

        public string SQLText;
        public string SourceType;
        public string PathOrOwner;
        public string FileOrObject;

        private List<TTempTable> FTempTableList;
        private List<BindVariables> FBindVarList;

        private TClassification FClassification;

        /// <summary>
        /// Overrides the UniqueID member and stores the ID as a string in FID; Description expects
        /// it to parse as an integer.
        /// </summary>
        public override string ID
        {
            get { return FID; }
            set { FID = value; }
        }

        public int Line
        {
            get { return FLine; }
            set { FLine = value; }
        }

        public int Column
        {
            get { return FColumn; }
            set { FColumn = value; }
        }

        public int REF
        {
            get { return FREF; }
            set { FREF = value; }
        }

        public string TypeString
        {
            get { return TSQLSvrCommonString.ToDisplayText(Type); }
        }

        public string Source
        {
            get { return FSource; }
            set { FSource = value; }
        }

        /// <summary>
        /// Numbers from one, so ID "0" gives "SQL 1"; a null or non-integer ID makes int.Parse
        /// throw.
        /// </summary>
        public string Description
        {
            get { return "SQL " + (int.Parse(FID) + 1); }
        }

        /// <summary>
        /// Offset shifted down by one, so Offset 5 yields 4 and Offset 0 yields -1.
        /// </summary>
        public int CorrectOffset
        {
            get { return Offset - 1; }
        }

        public List<TTempTable> TempTableList
        {
            get { return FTempTableList; }
            set { FTempTableList = value; }
        }

        public List<BindVariables> BindVarList
        {
            get { return FBindVarList; }
            set { FBindVarList = value; }
        }

        public bool Selected
        {
            get { return FSelected; }
            set { FSelected = value; }
        }

        public TClassification Classification
        {
            get { return FClassification; }
            set { FClassification = value; }
        }

        /// <summary>
        /// Returns a new ScannedSQL that carries only this ID; its text, position, lists and
        /// selection stay at their defaults.
        /// </summary>
        public ScannedSQL IDCopy()
        {
            var newSQL = new ScannedSQL();
            newSQL.ID = this.ID;
            return newSQL;
        }
    }

    public class ScannedSQLs : List<ScannedSQL>
    {
    }
}
