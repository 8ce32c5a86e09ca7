/*
 * Turns XML text for one piece of best-practice advice into a TBestPractice object with read-only
 * fields and two script sets. TBestPractice.FillDatafromXML walks the elements with a forward-only
 * XmlReader. It reads the attributes of the Advice element and the text of the title and
 * description elements. When it meets ExecuteScripts or UndoScripts, it takes that element's
 * subtree as a string and hands it to a TBestPracticeScript constructor, which parses it again in
 * the same style for Execute and Comment elements. All element and attribute names come from
 * C_BestPractice and match case-sensitively.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZenmeMex.Common;
using System.IO;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Value type: the ExecuteScripts and UndoScripts getters return copies, so changing Comment on
    /// a returned value leaves the stored one untouched, while the Executes list reference is
    /// shared between copies.
    /// </summary>
    public struct TBestPracticeScript
    {
        /// <summary>
        /// Can be null when built by the two-argument constructor with null; FillDatafromXML
        /// creates the list at the first Execute element it meets.
        /// </summary>
        public List<string> Executes;
        public string Comment;

        public TBestPracticeScript(List<string> aExecutes, string aComment)
        {
            Executes = aExecutes;
            Comment = aComment;
        }

        /// <summary>
        /// Starts from an empty list and an empty comment, so elements missing from the XML leave
        /// those defaults.
        /// </summary>
        public TBestPracticeScript(string aXML)
        {
            Executes = new List<string>();
            Comment = String.Empty;
            FillDatafromXML(aXML);
        }

        /// <summary>
        /// Each Execute element appends one entry in document order, so calling this again on a
        /// filled value adds to the existing list, while a later Comment element overwrites an
        /// earlier one.
        /// </summary>
        public void FillDatafromXML(string aXML)
        {
            using (StringReader lStringReader = new StringReader(aXML))
            using (XmlReader lXmlReader = XmlReader.Create(lStringReader))
            {
                // MoveToContent puts the reader on the root element, and the do-while checks that
                // node before calling Read, so a root named Execute or Comment is picked up too.
                lXmlReader.MoveToContent();
                do
                {
                    if (lXmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (lXmlReader.Name == C_BestPractice.Execute)
                        {
                            if (Executes == null)
                                Executes = new List<string>();
                            Executes.Add(TXMLOperator.readNodeValue(lXmlReader));
                        }                        
                        else if (lXmlReader.Name == C_BestPractice.Comment)
                            Comment = TXMLOperator.readNodeValue(lXmlReader);
                    }
                } while (lXmlReader.Read());

            }
        }
    }

    /// <summary>
    /// TBestPractice
    /// </summary>
    public class TBestPractice 
    {
        private string FTitle;

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get { return FTitle; }
        }

        private string FDesc;

        /// <summary>
        /// Desc
        /// </summary>
        public string Desc
        {
            get { return FDesc; }
        }

        /// <summary>
        /// ID, HelpID and Rank stay 0 until an Advice element is parsed.
        /// </summary>
        private int FID;

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return FID; }
        }

        private int FHelpID;

        /// <summary>
        /// HelpID
        /// </summary>
        public int HelpID
        {
            get { return FHelpID; }
        }

        private int FRank;

        /// <summary>
        /// Rank
        /// </summary>
        public int Rank
        {
            get { return FRank; }
        }

        private TBestPracticeType FType;

        /// <summary>
        /// Type
        /// </summary>
        public TBestPracticeType Type
        {
            get { return FType; }
        }

        private TBestPracticeSubType FSubType;

        /// <summary>
        /// SubType
        /// </summary>
        public TBestPracticeSubType SubType
        {
            get { return FSubType; }
        }

        private string FCategory;

        private List<string> FExplanations;

        private string FChildren;

        private string FDbObjects;

        private string FExclusions;

        private TBestPracticeScript FExecuteScripts;

        /// <summary>
        /// Execute Scripts
        /// </summary>
        public TBestPracticeScript ExecuteScripts
        {
            get { return FExecuteScripts; }
            set { FExecuteScripts = value; }
        }

        private TBestPracticeScript FUndoScripts;

        /// <summary>
        /// Undo Scripts
        /// </summary>
        public TBestPracticeScript UndoScripts
        {
            get { return FUndoScripts; }
            set { FUndoScripts = value; }
        }

        /// <summary>
        /// TBestPractice
        /// </summary>
        public TBestPractice()
        {
            // Defaults used when the XML has no matching element: empty strings, NotAssigned
            // types, and script values whose Executes list is null.
            FTitle = String.Empty;
            FDesc = String.Empty;
            FType = TBestPracticeType.NotAssigned;
            FSubType = TBestPracticeSubType.NotAssigned;
            FExplanations = new List<string>();
            FExecuteScripts = new TBestPracticeScript(null, String.Empty);
            FUndoScripts = new TBestPracticeScript(null, String.Empty);  
        }

        /// <summary>
        /// this() runs first, so the defaults are in place before parsing and remain for any
        /// element the XML lacks.
        /// </summary>
        public TBestPractice(string aXML) : this()
        {
            FillDatafromXML(aXML);
        }

        /// <summary>
        /// Exact, case-sensitive match: "text" is lower case while the others are capitalized, and
        /// "SqlRewrite" maps to SQLRewrite; any other value, including the null from a missing
        /// attribute, gives NotAssigned.
        /// </summary>
        private TBestPracticeType TranslateToType(string aType)
        {
            TBestPracticeType lRslt = TBestPracticeType.NotAssigned;
            switch (aType)
            {
                case "text":
                    lRslt = TBestPracticeType.Text;
                    break;
                case "DDL":                    
                    lRslt = TBestPracticeType.DDL;
                    break;
                case "Group":
                    lRslt = TBestPracticeType.Group;
                    break;
                case "SqlRewrite":
                    lRslt = TBestPracticeType.SQLRewrite;
                    break;
            }
            return lRslt;
        }

        /// <summary>
        /// Same scheme for the subtype, including the single space: "ALTER TABLE" maps to
        /// AlterTable, while "alter table" or a missing attribute gives NotAssigned.
        /// </summary>
        private TBestPracticeSubType TranslateToSubType(string aType)
        {
            TBestPracticeSubType lRslt = TBestPracticeSubType.NotAssigned;
            switch (aType)
            {
                case "CREATE INDEX":
                    lRslt = TBestPracticeSubType.CreateIndex;
                    break;
                case "ALTER TABLE":
                    lRslt = TBestPracticeSubType.AlterTable;
                    break;
                case "ALTER SESSION":
                    lRslt = TBestPracticeSubType.AlterSession;
                    break;
            }
            return lRslt;
        }

        /// <summary>
        /// Fields are set only for elements that appear; a repeated element overwrites the value
        /// taken from the earlier one.
        /// </summary>
        public void FillDatafromXML(string aXML)
        {
            string lAttr="";
            using (StringReader lStringReader = new StringReader(aXML))
            using (XmlReader lXmlReader = XmlReader.Create(lStringReader))
            {
                lXmlReader.MoveToContent();
                do
                {
                    // Only element nodes are inspected; text, end elements and whitespace pass
                    // straight on to the next Read.
                    if (lXmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (lXmlReader.Name == C_BestPractice.ExecuteScripts)
                        {                            
                            // The subtree string is parsed from scratch by the script constructor,
                            // replacing any earlier execute scripts rather than adding to them.
                            FExecuteScripts = new TBestPracticeScript(TXMLOperator.readNodeTreeString(lXmlReader));
                        }
                        else if (lXmlReader.Name == C_BestPractice.UndoScripts)
                        {
                            FUndoScripts = new TBestPracticeScript(TXMLOperator.readNodeTreeString(lXmlReader));
                        }                        
                        else if (lXmlReader.Name == C_BestPractice.Advice)
                        {
                            // Attributes are read while the reader sits on the Advice element
                            // itself; type and subtype go through the two translators above.
                            lAttr = lXmlReader.GetAttribute(C_BestPractice.Advice_type);
                            FType = TranslateToType(lAttr);
                            lAttr = lXmlReader.GetAttribute(C_BestPractice.Advice_subtype);
                            FSubType = TranslateToSubType(lAttr);
                            // GetAttribute returns null for a missing attribute, and Int32.Parse
                            // throws on null or non-numeric text, so id, help_id and rank must all
                            // be present as integers or the whole parse stops with an exception.
                            FID = Int32.Parse(lXmlReader.GetAttribute(C_BestPractice.Advice_id));
                            FHelpID = Int32.Parse(lXmlReader.GetAttribute(C_BestPractice.Advice_help_id));
                            FRank = Int32.Parse(lXmlReader.GetAttribute(C_BestPractice.Advice_rank));
                            // Category is kept as read, and is null when the attribute is absent.
                            FCategory = lXmlReader.GetAttribute(C_BestPractice.Advice_category);
                        }
                        else if (lXmlReader.Name == C_BestPractice.Title_h)
                            FTitle = TXMLOperator.readNodeValue(lXmlReader);
                        else if (lXmlReader.Name == C_BestPractice.Description_h)
                            FDesc = TXMLOperator.readNodeValue(lXmlReader);
                    }
                } while (lXmlReader.Read());

            }
        }
    }

    /// <summary>
    /// C_BestPractice
    /// </summary>
    public static class C_BestPractice
    {
        /// <summary>
        /// BestPractice
        /// </summary>
        public static string BestPractice { get { return "BestPractice"; } }
        /// <summary>
        /// Advice
        /// </summary>
        public static string Advice { get { return "Advice"; } }        
        /// <summary>
        /// Title_h
        /// </summary>
        public static string Title_h{ get { return "Title_h"; } }
        /// <summary>
        /// Description_h
        /// </summary>
        public static string Description_h { get { return "Description_h"; } }
        /// <summary>
        /// Explanations
        /// </summary>
        public static string Explanations { get { return "Explanations"; } }
        /// <summary>
        /// Children
        /// </summary>
        public static string Children { get { return "Children"; } }
        /// <summary>
        /// DbObjects
        /// </summary>
        public static string DbObjects { get { return "DbObjects"; } }
        /// <summary>
        /// Exclusions
        /// </summary>
        public static string Exclusions { get { return "Exclusions"; } }
        /// <summary>
        /// Scripts
        /// </summary>
        public static string Scripts { get { return "Scripts"; } }
        /// <summary>
        /// ExecuteScripts
        /// </summary>
        public static string ExecuteScripts { get { return "ExecuteScripts"; } }
        /// <summary>
        /// Execute
        /// </summary>
        public static string Execute { get { return "Execute"; } }
        /// <summary>
        /// Comment
        /// </summary>
        public static string Comment { get { return "Comment"; } }
        /// <summary>
        /// UndoScripts
        /// </summary>
        public static string UndoScripts { get { return "UndoScripts"; } }
        /// <summary>
        /// Advice id attribute
        /// </summary>
        public static string Advice_id { get { return "id"; } }
        /// <summary>
        /// Advice help_id attribute
        /// </summary>
        public static string Advice_help_id { get { return "help_id"; } }
        /// <summary>
        /// Advice rank attribute
        /// </summary>
        public static string Advice_rank { get { return "rank"; } }
        /// <summary>
        /// Advice type attribute
        /// </summary>
        public static string Advice_type { get { return "type"; } }
        /// <summary>
        /// Advice subtype attribute
        /// </summary>
        public static string Advice_subtype { get { return "subtype"; } }
        /// <summary>
        /// Advice category attribute
        /// </summary>
        public static string Advice_category { get { return "category"; } }
    }
}
