using System;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class ScanCriteria
    {
        public ScanType Type;
        public string FileName;
        public string DBObjType;
        public string DBObjSchema;
        public string DBObjName;
        public string Text;
        public string DBName;

        /// <summary>
        /// None of the factory methods set Options, so it stays null until the caller assigns a
        /// ScanOptions.
        /// </summary>
        public ScanOptions Options;

        // factory method
        public static ScanCriteria NewClipboard()
        {
            ScanCriteria _result = new ScanCriteria();
            _result.Type = ScanType.Clipboard;
            return _result;
        }
        public static ScanCriteria NewFile(string aFN)
        {
            ScanCriteria _result = new ScanCriteria();
            _result.Type = ScanType.File;
            _result.FileName = aFN;
            return _result;
        }
        /// <summary>
        /// DBName sits apart from the schema and name, so the object can be looked up in a database
        /// other than the current one.
        /// </summary>
        public static ScanCriteria NewDBObject(string aType, string aSchema, string aName, string aDBName)
        {
            ScanCriteria _result = new ScanCriteria();
            _result.Type = ScanType.DBObject;
            _result.DBObjType = aType;
            _result.DBObjSchema = aSchema;
            _result.DBObjName = aName;
            _result.DBName = aDBName;
            return _result;
        }
    }

    public class ScanOptions
    {
        public bool SkipComment;    // Skip over comments in SQL Text
        public bool SkipTables;     // Skip over tables names in SQL Text
        public bool MatchKeyWord;   // Match only SQL keywords when parsing
        public int NumOfSkipChar;   // Number of Characters in SQL token line to skip
        public string ContinChar;   // Continuation character
        public bool SkipDual;       // Skip statements on DUAL (the Oracle scanner's option)

        /// <summary>
        /// The defaults turn off every skip and match rule, so the SQL text is parsed as it stands.
        /// </summary>
        public ScanOptions()
        {
            SkipComment = false;
            SkipTables = false;
            MatchKeyWord = false;
            NumOfSkipChar = 0;
            ContinChar = String.Empty;
        }
    }
}
