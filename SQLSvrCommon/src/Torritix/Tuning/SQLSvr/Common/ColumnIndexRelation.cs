/*
 * Describes one table column by name and data type, together with every index that contains it and
 * the column's position in each, where position 1 means the first key column. Callers add
 * memberships through NewIndexRelation. The IsIndexed and IsLeading flags, the font color and the
 * tooltip title and text are all derived from that list. The title and text are cached until the
 * next relation is added. A second group of members checks the data type against fixed lists of
 * types that may not be index keys or included columns, and builds a constraint message when one
 * applies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenmeMex.SQLSvr.Common
{
    public class ColumnIndexRelation
    {
        #region constant
        /// <summary>
        /// The {0} slot receives either " and included" or an empty string, giving "This column can
        /// not be indexed and included:" or "This column can not be indexed:".
        /// </summary>
        private const string Const_ConstraintTitle = "This column can not be indexed{0}:";
        private const string Const_ConstraintText = "Its data type is {0}";
        #endregion

        #region private fields
        private string FDisplayedTitle;
        private string FDisplayedText;

        private string FDisplayedConstraintTitle;
        private string FDisplayedConstraintText;
        private List<IndexRelation> IndexRelations;

        private string FColumnName;
        private string FDataType;

        #endregion

        #region public property
        public string ColumnName
        {
            get { return FColumnName; }
        }

        public string DataType
        {
            get { return FDataType; }
        }

        /// <summary>
        /// Red marks a leading column, blue a column that is indexed only at later positions, and
        /// black a column in no index.
        /// </summary>
        public Color DisplayFontColor
        {
            get 
            {
                Color aColor = Color.Black;
                if (IsIndexed)
                {
                    aColor =  (IsLeading ? Color.Red : Color.Blue);
                }
                else
                {
                    aColor = Color.Black;
                }
                return aColor; 
            }
        }

        /// <summary>
        /// return true if the column is indexed.
        /// </summary>
        public bool IsIndexed
        {
            get
            {
                return IndexRelations != null && IndexRelations.Count > 0;
            }
        }
        /// <summary>
        /// returen true if the column is indexed and is a leading column.
        /// </summary>
        public bool IsLeading
        {
            get
            {
                // Returns true as soon as any one relation has position 1, so a column that leads
                // one index and is second in another still counts as leading.
                if (IsIndexed)
                {
                    foreach (IndexRelation relation in IndexRelations)
                    {
                        if (relation.IsLeading)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #endregion

        #region constructor
        public ColumnIndexRelation(string aColumnName, string aDataType)
        {
            FColumnName = aColumnName;
            FDataType = aDataType;
        }

        public void NewIndexRelation(string aIndexName, int aPosition)
        {
            // The list is created only for the first relation, which keeps IsIndexed false for
            // columns never added to an index. Adding the same index name twice keeps both
            // entries.
            IndexRelations = IndexRelations ?? new List<IndexRelation>();
            IndexRelations.Add(new IndexRelation(aIndexName, aPosition));
            // Clearing the cached tooltip strings makes the next read of DisplayedTitle or
            // DisplayedText rebuild them with the new index included.
            FDisplayedText = null;
            FDisplayedTitle = null;
        }
        #endregion

        /// <summary>
        /// One index membership of the column: the index name and the column's place among that
        /// index's key columns.
        /// </summary>
        private class IndexRelation
        {
            private int Position;
            public string IndexName;
            public bool IsLeading
            {
                get
                {
                    return Position == 1;
                }
            }
            public IndexRelation(string aIndexName, int aPosition)
            {
                IndexName = aIndexName;
                Position = aPosition;
            }
        }

        #region public functions drive at tooltip
        public string DisplayedTitle
        {
            get
            {
                // Stays null for a column in no index; otherwise it is cached until
                // NewIndexRelation clears it.
                if (FDisplayedTitle == null && IsIndexed)
                {
                    FDisplayedTitle = IsLeading ? "Leading column - included in existing index(es):" : "Included in existing index(es):";
                }
                return FDisplayedTitle;
            }
        }

        public string DisplayedText
        {
            get
            {
                if (FDisplayedText == null && IsIndexed)
                {
                    // Index names are joined with "\n" in insertion order, so relations IX_A then
                    // IX_B give "IX_A\nIX_B". The first += on the null field yields just the name,
                    // because concatenation treats a null string as empty.
                    bool lyFirstTime = true;
                    foreach (IndexRelation indexRelation in IndexRelations)
                    {
                        if (!lyFirstTime)
                        {
                            FDisplayedText += "\n";
                        }
                        FDisplayedText += indexRelation.IndexName;
                        lyFirstTime = false;
                    }
                }
                return FDisplayedText;
            }
        }

        public string DisplayedConstraintTitle
        {
            get
            {
                if (FDisplayedConstraintTitle == null)
                {
                    // Every type in the include list is also in the index list, so an
                    // un-includable column is always un-indexable and only these two branches can
                    // apply. For any other type the title stays null and is recomputed on each
                    // read.
                    if (CanNotBeIndexColumn && CanNotBeIncludedColumn)
                    {
                        FDisplayedConstraintTitle = string.Format(Const_ConstraintTitle, " and included");
                    }
                    else if (CanNotBeIndexColumn)
                    {
                        FDisplayedConstraintTitle = string.Format(Const_ConstraintTitle, "");
                    }
                }
                return FDisplayedConstraintTitle;
            }
        }

        public string DisplayedContraintText
        {
            get
            {
                if (FDisplayedConstraintText == null)
                {
                    if (CanNotBeIncludedColumn || CanNotBeIndexColumn)
                    {
                        // For a column of type xml this gives "Its data type is xml". The data
                        // type never changes after construction, so this cache needs no reset.
                        FDisplayedConstraintText = string.Format(Const_ConstraintText, FDataType);
                    }
                }
                return FDisplayedConstraintText;
            }

        }

        public bool NeedToShowConstraint
        {
            get
            {
                return CanNotBeIncludedColumn || CanNotBeIndexColumn;
            }
        }

        #endregion


        #region consrtaint
        /// <summary>
        /// Entries are lower case and are matched by whole-string equality after the column's type
        /// is lowered. "NVARCHAR(MAX)" matches, but "nvarchar(50)" or a type with extra spaces does
        /// not.
        /// </summary>
        static string[] DataTypesNotAllowedToBeIndexColumn = new string[] {  "text", "ntext", "image", "varchar(max)",
                                                                            "nvarchar(max)", "varbinary(max)", "xml" };
        static string[] DataTypesNotAllowedToBeIncludedColumn = new string[] { "text", "ntext", "image" };

        public bool CanNotBeIndexColumn
        {
            get { return UnableToBeIndexColumn(); }
        }
        public bool CanNotBeIncludedColumn
        {
            get { return UnableTobeIncludedColumn(); }
        }
        private bool UnableToBeIndexColumn()
        {
            bool lyUnableToBeIndexColumn = false;
            // A null data type makes ToLower throw, so both constraint checks and every property
            // built on them need a non-null type.
            string lytypeLower = FDataType.ToLower();
            for (int i = 0; i < DataTypesNotAllowedToBeIndexColumn.Length; i++)
            {
                if (lytypeLower == DataTypesNotAllowedToBeIndexColumn[i])
                {
                    lyUnableToBeIndexColumn = true;
                    break;
                }
            }
            return lyUnableToBeIndexColumn;
        }
        private bool UnableTobeIncludedColumn()
        {
            bool lyUnableToBeIncludedColumn = false;
            string lytypeLower = FDataType.ToLower();
            for (int i = 0; i < DataTypesNotAllowedToBeIncludedColumn.Length; i++)
            {
                if (lytypeLower == DataTypesNotAllowedToBeIncludedColumn[i])
                {
                    lyUnableToBeIncludedColumn = true;
                    break;
                }
            }
            return lyUnableToBeIncludedColumn;
        }


        #endregion
    }
}
