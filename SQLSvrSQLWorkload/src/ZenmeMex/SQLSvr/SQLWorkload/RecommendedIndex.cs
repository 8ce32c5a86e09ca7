/*
 * Wraps a TIndexObject as a recommended index. Many properties read or write straight through to
 * that object, its options or its table object, next to the index's own SQL count, length, offset,
 * share of total SQL, and linked SQLs and SQL IDs. DropScript decides whether IndexScript and
 * ConstructIndexScriptWithOtherIndexName build a deletion script or a creation script. For
 * creation, the name from ConstructIdxName is filtered to letters, digits and underscores and set
 * on a clone of the index object, which TIndexObject's static builder then renders.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class RecommendedIndex : UniqueID, IUpdate<RecommendedIndex>
   {
      private string FID;
      public override string ID
      {
         get { return FID; }
	      set { FID = value; }
      }

      private int FNumSQL;
      public int NumSQL
      {
         get { return FNumSQL; }
         set { FNumSQL = value; }
      }

      private int FLength;
      public int Length
      {
         get { return FLength; }
         set { FLength = value; }
      }

      private int FOffset;
      public int Offset
      {
         get { return FOffset; }
         set { FOffset = value; }
      }

      private double FNumOfTotalSQLPercent;
      public double NumOfTotalSQLPercent
      {
         get { return FNumOfTotalSQLPercent; }
         set { FNumOfTotalSQLPercent = value; }
      }

      /// <summary>
      /// Both constructors create this object, and the pass-through properties dereference it
      /// without a null check, so assigning null through IndexObject makes them throw.
      /// </summary>
      private TIndexObject FIndexObject;

      public TIndexObject IndexObject
      {
         get { return FIndexObject; }
         set { FIndexObject = value; }
      }

      public TIndexType Type
      {
         get { return FIndexObject.Type; }
      }
      
      public string Name
      {
         get { return FIndexObject.Name; }
         set { FIndexObject.Name = value; }
      }

      public string Schema
      {
         get { return FIndexObject.Schema; }
         set { FIndexObject.Schema = value; }
      }

      public string TableName
      {
         get { return FIndexObject.TableObject.Name; }
      }

      public string TableSchema
      {
         get { return FIndexObject.TableObject.Schema; }
      }

      public string FileGroup
      {
         get { return FIndexObject.Options.FileGroup; }
         set { FIndexObject.Options.FileGroup = value; }
      }

      /// <summary>
      /// The columns come from the table object's Columns list, and the list itself is returned, so
      /// changes made to it alter the table object.
      /// </summary>
      public List<TIndexColumn> Columns
      {
         get { return FIndexObject.TableObject.Columns; }
      }

      public bool DropScript
      {
         get { return FIndexObject.DropScript; }
         set { FIndexObject.DropScript = value; }
      }

      public int ExtraScriptLengthOfLinebreak;
      
      public string IndexScript
      {
         // Both branches pass aNoNewLine false and aFormatted true; only the creation branch runs
         // the generated name through the regex filter.
         get { return DropScript ? ConstructIndexDeletionScript(false, true) : ConstructIndexCreationScript(false, true); }
      }

      public string DropScriptString
      {
         get
         {
            string result = String.Empty;

            if (DropScript)
            {
               result = "Yes";
            }
            else
            {
               result = "No";
            }

            return result;
         }
      }

      public string TableSchemaDotTableName
      {
         get { return TableSchema + "." + TableName; }
      }

      public string SchemaDotIndexName
      {
         get { return Schema + "." + Name; }
      }
      
      public WorkloadSQLs SQLs;
      public List<string> SQLIDs;

      /// <summary>
      /// Builds the index object and empty SQL and ID lists up front so the pass-through members
      /// work at once; the overload below does the same after setting ID.
      /// </summary>
      public RecommendedIndex()
      {
         FIndexObject = new TIndexObject();
         SQLs = new WorkloadSQLs();
         SQLIDs = new List<string>();
      }

      public RecommendedIndex(string aID)
      {
         this.ID = aID;
         FIndexObject = new TIndexObject();
         SQLs = new WorkloadSQLs();
         SQLIDs = new List<string>();
      }

      /// <summary>
      /// The copy carries only ID, with a fresh, empty index object and fresh lists.
      /// </summary>
      public RecommendedIndex IDCopy()
      {
         var temp = new RecommendedIndex();
         temp.ID = this.ID;
         return temp;
      }

      public void Update(RecommendedIndex aIndex)
      {
      }

      public string ColumnsString
      {
         get
         {
            string result = "";
            // When HasElement reports no columns the result stays empty; otherwise columns are
            // listed in order with DESC added to descending ones, so A ascending and B descending
            // give A and B DESC, joined by ConcatElement with a comma and a space.
            if (TCommon.HasElement(Columns))
            {
               List<string> temp = new List<string>();
               foreach (TIndexColumn tempColumn in Columns)
               {
                  if (tempColumn.Order == TColumnOrder.Desc)
                  {
                     temp.Add(tempColumn.Name + " DESC");
                  }
                  else
                  {
                     temp.Add(tempColumn.Name);
                  }
               }
               result = SQLWorkloadString.ConcatElement(temp, ", ");
            }
            return result;
         }
      }

      public string ColumnsStringWithRTFFormat
      {
         get
         {
            string result = "";
            if (TCommon.HasElement(Columns))
            {
               List<string> temp = new List<string>();
               foreach (TIndexColumn tempColumn in Columns)
               {
                  if (tempColumn.Order == TColumnOrder.Desc)
                  {
                     temp.Add(tempColumn.Name + " DESC");
                  }
                  else
                  {
                     temp.Add(tempColumn.Name);
                  }
               }
               // Same entries as ColumnsString, but joined with the RTF \par control word so that
               // each column after the first starts a new paragraph.
               result = SQLWorkloadString.ConcatElement(temp, ",\\par  ");
            }
            return result;
         }
      }

      public string IndexTypeString
      {
	      get
	      {
            string result = TSQLSvrCommonString.ToDisplayText(Type);

            return result;
	      }
      }

      public string ConstructIdxName()
      {
         string result = string.Empty;

         // Spaces in Name become underscores before quoting, and Replace throws if Name is null.
         result += TDBAccessHelper.QuotationAndBracketString(Name.Replace(' ', '_'));

         // Strips double and single quotes, parentheses, pipes and leftover spaces; square
         // brackets and other characters stay, and the creation overload filters those.
         result = result.Replace("\"", "").Replace("(", "").Replace(")", "").Replace("|", "").Replace("'", "").Replace(" ", "");

         return result;
      }

      public bool IsReferenceToSameTable(RecommendedIndex aComapre)
      {
         bool result = false;

         return result;
      }

      public string ConstructIndexDeletionScript(string aIndexName, bool aNoNewLine, bool aFormatted)
      {
         var result = new StringBuilder();

         return result.ToString();
      }

      public string ConstructIndexDeletionScript(bool aNoNewLine, bool aFormatted)
      {
         // The name from ConstructIdxName is passed as is, without the regex filter that the
         // creation overload applies.
         return ConstructIndexDeletionScript(ConstructIdxName(), aNoNewLine, aFormatted);
      }

      public string ConstructIndexCreationScript(string aIndexName, bool aNoNewLine, bool aFormatted)
      {
         // The name is set on the object that Clone returns, not on FIndexObject itself, before
         // the static builder renders it.
         TIndexObject temp = FIndexObject.Clone();

         temp.Name = aIndexName;

         return TIndexObject.ConstructIndexCreationScript(temp, aNoNewLine, aFormatted);
      }

      public string ConstructIndexCreationScript(bool aNoNewLine, bool aFormatted)
      {
         string idxName = ConstructIdxName();
         // Drops every character outside A-Z, a-z, 0-9 and underscore, so [ix_Orders] becomes
         // ix_Orders and ix-1 becomes ix1.
         System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9_]");
         idxName = rgx.Replace(idxName, "");
         return ConstructIndexCreationScript(idxName, aNoNewLine, aFormatted);
      }

      public string ConstructIndexScriptWithOtherIndexName(string aIndexName)
      {
         // The caller's name is used exactly as given, with neither ConstructIdxName nor the regex
         // filter applied.
         return DropScript ? ConstructIndexDeletionScript(aIndexName, false, true) : ConstructIndexCreationScript(aIndexName, false, true);
      }
   }
}
