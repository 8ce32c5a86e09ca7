// Written for the build: no copy came with the source. The syntax languages the editors share: one SQL language per
// database type (built once, then shared) and the XML language used when an editor sets LoadXMLLanguage.
using System.Collections.Generic;
using System.Drawing;
using ActiproSoftware.SyntaxEditor;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public static class SharedSyntaxLanguage
    {
        /// <summary>
        /// Common SQL keywords with one space between each, split on single spaces in Get.
        /// </summary>
        private const string SQLWords = "ADD ALL ALTER AND ANY AS ASC BEGIN BETWEEN BY CASE CHECK COLUMN COMMIT CONSTRAINT CREATE CROSS DECLARE DEFAULT DELETE DESC DISTINCT DROP ELSE END EXCEPT EXEC EXECUTE EXISTS FETCH FOR FOREIGN FROM FULL FUNCTION GROUP HAVING IN INDEX INNER INSERT INTERSECT INTO IS JOIN KEY LEFT LIKE MERGE NOT NULL ON OR ORDER OUTER PRIMARY PROCEDURE REFERENCES RETURN RIGHT ROLLBACK SELECT SET TABLE THEN TOP TRUNCATE UNION UNIQUE UPDATE USING VALUES VIEW WHEN WHERE WITH";
        /// <summary>
        /// The leading space keeps words apart when appended: WITH followed by this text gives WITH
        /// CONNECT, not WITHCONNECT.
        /// </summary>
        private const string OracleWords = " CONNECT DECODE DUAL LEVEL MINUS NVL PRIOR ROWNUM START SYSDATE";
        private const string SQLServerWords = " NOLOCK OPTION OUTPUT PIVOT TRAN TRANSACTION";
        /// <summary>
        /// One language per database type, built on first request and reused; all access goes
        /// through the lock in Get.
        /// </summary>
        private static readonly Dictionary<TDatabaseType, SyntaxLanguage> FLanguages = new Dictionary<TDatabaseType, SyntaxLanguage>();
        private static SyntaxLanguage FXMLLanguage;

        public static SyntaxLanguage Get(TDatabaseType aDatabaseType)
        {
            // The lock covers both the lookup and the insert, so two callers never build separate
            // languages for the same type.
            lock (FLanguages)
            {
                SyntaxLanguage lLanguage;
                if (!FLanguages.TryGetValue(aDatabaseType, out lLanguage))
                {
                    // Database types other than Oracle and SQL_Server get only the common words.
                    string lWords = SQLWords + (aDatabaseType == TDatabaseType.Oracle ? OracleWords : aDatabaseType == TDatabaseType.SQL_Server ? SQLServerWords : string.Empty);
                    // The key comes from the enum name, so TDatabaseType.Oracle gives SQL_Oracle.
                    lLanguage = NewLanguage("SQL_" + aDatabaseType, lWords.Split(' '));
                    FLanguages[aDatabaseType] = lLanguage;
                }
                return lLanguage;
            }
        }

        public static SyntaxLanguage LoadXMLLanguage()
        {
            // Built on the first call, and the same object is returned afterwards; it has no
            // reserved words, only the shared styles.
            return FXMLLanguage ?? (FXMLLanguage = NewLanguage("XML", new string[0]));
        }

        private static SyntaxLanguage NewLanguage(string aKey, string[] aWords)
        {
            var lLanguage = new SyntaxLanguage(aKey);
            lLanguage.ReservedWords.UnionWith(aWords);
            AddStyle(lLanguage, "ReservedWordToken", Color.Blue);
            AddStyle(lLanguage, "StringDefaultToken", Color.Red);
            AddStyle(lLanguage, "NumberToken", Color.DarkCyan);
            AddStyle(lLanguage, "LineCommentDefaultToken", Color.Green);
            AddStyle(lLanguage, "MultiLineCommentDefaultToken", Color.Green);
            return lLanguage;
        }

        private static void AddStyle(SyntaxLanguage aLanguage, string aKey, Color aForeColor)
        {
            // Setting by key replaces any style already stored under that key; only the foreground
            // is set, with Color.Empty as the background.
            aLanguage.HighlightingStyles[aKey] = new HighlightingStyle(aKey, aKey, aForeColor, Color.Empty);
        }
    }
}
