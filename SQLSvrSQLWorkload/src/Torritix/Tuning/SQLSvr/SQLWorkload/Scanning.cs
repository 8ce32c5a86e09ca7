/*
 * Describes what a scan reads and how. ScanCriteria names the source, which is the clipboard, a
 * file or a database object, and ScanOptions holds settings for reading the text.
 */
using System;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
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

        public ScanOptions Options;

        /// <summary>
        /// None of these factories set Options, so it stays null until the caller assigns it.
        /// </summary>
        public static ScanCriteria NewClipboard() { var res = new ScanCriteria(); res.Type = ScanType.Clipboard; return res; }
        public static ScanCriteria NewFile(string aFN) { var res = new ScanCriteria(); res.Type = ScanType.File; res.FileName = aFN; return res; }
        /// <summary>
        /// Only this factory sets DBName; clipboard and file criteria leave it null.
        /// </summary>
        public static ScanCriteria NewDBObject(string aType, string aSchema, string aName, string aDBName)
        {
            var res = new ScanCriteria();
            res.Type = ScanType.DBObject;
            res.DBObjType = aType;
            res.DBObjSchema = aSchema;
            res.DBObjName = aName;
            res.DBName = aDBName;
            return res;
        }
    }

    public class ScanOptions
    {
        public bool SkipComment;
        public bool SkipTables;
        public bool MatchKeyWord;
        public int NumOfSkipChar;
        public string ContinChar;

        /// <summary>
        /// Every option starts off and ContinChar starts empty, so a new instance changes nothing
        /// until fields are set.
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
