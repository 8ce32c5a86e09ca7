/*
 * Describes one SQL statement found by a scan. It holds the statement's position, text, statement
 * type, where it came from, the temp tables and bind variables tied to it, and whether the user
 * has selected it. ScannedSQLs is the list these records are gathered into.
 */
using System;
using System.Collections.Generic;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Business.Common;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class ScannedSQL : UniqueID
    {
        string FID;
        public override string ID
        {
            get { return FID; }
            set { FID = value; }
        }
        int FLine;
        public int Line
        {
            get { return FLine; }
            set { FLine = value; }
        }
        int FColumn;
        public int Column
        {
            get { return FColumn; }
            set { FColumn = value; }
        }
        int FREF;
        public int REF
        {
            get { return FREF; }
            set { FREF = value; }
        }
        public int Offset;
        public int Length;
        public TSQLStatementType Type;
        public string TypeString
        {
            get
            {
                // Converts the Type enum into display text each time this is read, so it always
                // matches the current Type.
                return TSQLSvrCommonString.ToDisplayText(Type);
            }
        }
        string FSource; // used to save the file name or other source, if any
        public string Source
        {
            get
            {
                return FSource;
            }

            set
            {
                FSource = value;
            }
        }
        public string SQLText;
        public string SourceType;
        public string PathOrOwner;
        public string FileOrObject;
        /// <summary>
        /// The label is one-based while the ID is zero-based: an ID of "0" gives "SQL 1". int.Parse
        /// throws if ID is null or not an integer.
        /// </summary>
        public string Description { get { return "SQL " + (int.Parse(FID) + 1).ToString(); } }
        /// <summary>
        /// Shifts the one-based Offset to zero-based: an Offset of 5 gives 4.
        /// </summary>
        public int CorrectOffset { get { return Offset - 1; } }

        List<TTempTable> FTempTableList;
        public List<TTempTable> TempTableList
        {
            get { return FTempTableList; }
            set { FTempTableList = value; }
        }

        List<BindVariables> FBindVarList;
        public List<BindVariables> BindVarList
        {
            get { return FBindVarList; }
            set { FBindVarList = value; }
        }

        bool FSelected;
        public bool Selected
        {
            get { return FSelected; }
            set { FSelected = value; }
        }

        TClassification FClassification;
        public TClassification Classification
        {
            get { return FClassification; }
            set { FClassification = value; }
        }

        /// <summary>
        /// Only ID is copied into the new object. Every other field keeps its default: null lists,
        /// zero positions and Selected false.
        /// </summary>
        public ScannedSQL IDCopy()
        {
            return new ScannedSQL { ID = this.ID };
        }
    }

    public class ScannedSQLs : System.Collections.Generic.List<ScannedSQL>
    {
    }
}
