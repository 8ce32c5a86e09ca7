/*
 * Saves and restores a grid view's column layout, with sorting and grouping kept separately for
 * each set of columns. TMultiversionLayout copies per-column visibility, position, width and
 * filter from the view, writes and reads everything as XML, and pushes it back onto the view.
 * Sorting and grouping live in LayoutColumnOtherSetting records keyed by the names of the columns
 * that are visible or can be shown. When the current key's sort or group columns change, other
 * keys sharing an affected column receive the new lists.
 */
namespace ZenmeMex.Common
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.IO;
   using System.Text;
   using System.Windows.Forms;
   using System.Xml;
   using DevExpress.Data;
   using DevExpress.XtraEditors;
   using DevExpress.XtraGrid;
   using DevExpress.XtraGrid.Controls;
   using DevExpress.XtraGrid.Drawing;
   using DevExpress.XtraGrid.Views.Base;
   using DevExpress.XtraGrid.Views.Base.ViewInfo;
   using DevExpress.XtraGrid.Views.Grid.Drawing;
   using DevExpress.XtraGrid.Views.Grid.Handler;
   using DevExpress.XtraGrid.Columns;
   using DevExpress.XtraGrid.Views.Grid;
   using DevExpress.XtraGrid.Views.Grid.ViewInfo;
   using DevExpress.XtraPrinting;
   using DevExpress.XtraPrintingLinks;
   using DevExpress.XtraGrid.Registrator;

   /// <summary>
   /// Holds the layout state for one GridView in three parts: per-column values, sort and group
   /// records by classification key, and the record captured last. Construct it with the view, fill
   /// it from the view or from XML, then apply it with UpdateViewFromLayout.
   /// </summary>
   public class TMultiversionLayout
   {
      #region Private Variables

      /// <summary>
      /// The grid that UpdateLayoutFromView and UpdateViewFromLayout read and write; of the helpers
      /// only GetClassificationKey checks it for null.
      /// </summary>
      private GridView FView = null;
      /// <summary>
      /// Per-column values addressed by name; entries are added or updated from the view but never
      /// removed, so a column that leaves the showable set keeps its last saved values.
      /// </summary>
      private LayoutColumnCollection FLayoutColumns = null;
      /// <summary>
      /// Sort and group records by classification key; Dictionary.Add throws ArgumentException for
      /// a key already present, which matters in FillFromXML and in the final Add of
      /// UpdateLayoutFromView.
      /// </summary>
      private Dictionary<string, LayoutColumnOtherSetting> FLayoutColumnOtherSettings = null;
      /// <summary>
      /// Record from the last UpdateLayoutFromView or from the ViewSettings section;
      /// UpdateViewFromLayout compares the current key with its ClassKey and falls back to it when
      /// the key is unknown.
      /// </summary>
      private LayoutColumnOtherSetting FLastUpdatedLayoutColumnOtherSetting = null;
      /// <summary>
      /// Wraps each column name on both sides, so showable columns A and B give the key |A||B|.
      /// </summary>
      private const string C_IDs_Separate = "|";

      #endregion Private Variables

      #region Private Const

      /// <summary>
      /// Written as the LayoutVersion attribute of the root element by ToXML.
      /// </summary>
      private const float C_LayoutVersion = 1.0F;
      /// <summary>
      /// Element names of the document ToXML writes: a MultiversionLayout root holding ViewSettings
      /// (with the last-updated record), Columns and LayoutColumnOtherSettings; FillFromXML looks
      /// for the same names.
      /// </summary>
      private const string C_XML_MultiversionLayout = "MultiversionLayout";
      private const string C_XML_LayoutVersion = "LayoutVersion";
      private const string C_XML_ViewSettings = "ViewSettings";
      private const string C_XML_LastUpdatedLayoutColumnOtherSetting = "LastUpdatedLayoutColumnOtherSetting";
      private const string C_XML_Columns = "Columns";
      private const string C_XML_Column = "Column";
      private const string C_XML_LayoutColumnOtherSettings = "LayoutColumnOtherSettings";

      #endregion Private Const

      #region Public Properties

      public LayoutColumnOtherSetting LastUpdatedLayoutColumnOtherSetting
      {
         get { return this.FLastUpdatedLayoutColumnOtherSetting; }
      }

      public Dictionary<string, LayoutColumnOtherSetting> LayoutColumnOtherSettings
      {
         get { return this.FLayoutColumnOtherSettings; }
      }

      public LayoutColumnCollection LayoutColumns
      {
         get { return this.FLayoutColumns; }
      }


      public GridView View
      {
         get { return this.FView; }
      }

      #endregion Public Properties

      #region Public Function

      /// <summary>
      /// Init runs here, so all three properties are non-null from the start; the last-updated
      /// record begins with an empty ClassKey.
      /// </summary>
      public TMultiversionLayout(GridView aView)
      {
         this.FView = aView;
         this.Init();
      }

      #endregion Public Function

      #region Private Functions

      /// <summary>
      /// FillFromXML also calls this first, so reading XML discards earlier state, and any section
      /// absent from the XML stays empty.
      /// </summary>
      private void Init()
      {
         this.FLayoutColumns = new LayoutColumnCollection();
         this.FLayoutColumnOtherSettings = new Dictionary<string, LayoutColumnOtherSetting>();
         this.FLastUpdatedLayoutColumnOtherSetting = new LayoutColumnOtherSetting();
      }

      /// <summary>
      /// A column counts when it is visible, or when it is hidden but both allowed to be shown and
      /// listed in the customization form. A hidden column with ShowInCustomizationForm false is
      /// left out of keys, column values and sort and group records.
      /// </summary>
      private bool IsAllowVisibleColumn(GridColumn aColumn)
      {
         bool result = false;
         if (aColumn.Visible || ((!aColumn.Visible) && aColumn.OptionsColumn.AllowShowHide && aColumn.OptionsColumn.ShowInCustomizationForm)) 
         {
            result = true;
         }
         return result;
      }

      /// <summary>
      /// Joins the counted columns in View.Columns order, so the same set in a different order
      /// gives a different key. With visible A, hidden-but-showable B and hidden non-showable C,
      /// the key is |A||B|. The result is an empty string when there is no view or no counted
      /// column.
      /// </summary>
      private string GetClassificationKey()
      {
         string classificationKey = string.Empty;
         if (this.FView != null)
         {
            StringBuilder classificationKeyGenerator = new StringBuilder();
            foreach (GridColumn column in this.FView.Columns)
            {
               if (this.IsAllowVisibleColumn(column))
               {
                  classificationKeyGenerator.Append(C_IDs_Separate);
                  classificationKeyGenerator.Append(column.Name);
                  classificationKeyGenerator.Append(C_IDs_Separate);
               }
            }
            classificationKey = classificationKeyGenerator.ToString();
         }
         return classificationKey;
      }

      /// <summary>
      /// Snapshots the current key plus the counted columns of SortedColumns and GroupedColumns, in
      /// those collections' order, keeping only the name, index and sort order of each.
      /// </summary>
      private LayoutColumnOtherSetting CreateCurrentClassificationColumn()
      {            
         LayoutColumnOtherSetting currentClassificationColumn = new LayoutColumnOtherSetting();
         currentClassificationColumn.ClassKey = this.GetClassificationKey();
         foreach (GridColumn column in this.FView.SortedColumns)
         {
            if (this.IsAllowVisibleColumn(column))
            {
               currentClassificationColumn.AddSortColumn(column);
            }
         }
               
         foreach (GridColumn column in this.FView.GroupedColumns)
         {
            if (this.IsAllowVisibleColumn(column))
            {
               currentClassificationColumn.AddGroupColumn(column);
            }
         }

         return currentClassificationColumn;
      }

      /// <summary>
      /// Serializes one column as a separate document string holding name, visibility, visible
      /// index, width and filter; ToXML embeds it with WriteRaw, and ColumnFromXML reads the same
      /// five elements back.
      /// </summary>
      private string ColumnToXML(LayoutColumn column)
      {
         StringBuilder result = new StringBuilder();
         using (XmlWriter writer = XmlWriter.Create(result, TXMLOperator.InterWriteSettings))
         {
            writer.WriteStartDocument();
            writer.WriteStartElement(C_XML_Column);
            TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_ColumnName, column.Name, true);
            // bool.ToString gives True or False, which bool.Parse in ColumnFromXML accepts.
            TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_Visible, column.Visible.ToString(), true);
            TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_VisibleIndex, column.VisibleIndex.ToString(), true);
            TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_Width, column.Width.ToString(), true);
            TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_FilterString, column.FilterString, true);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
         }
         return result.ToString();
      }

      /// <summary>
      /// Moves to the Column element, then reads to the end of the string, taking each recognized
      /// child and ignoring the rest. Missing elements leave the defaults: -1 for indexes and
      /// width, false, and empty strings. If no Column element is found, an all-default column is
      /// returned.
      /// </summary>
      private LayoutColumn ColumnFromXML(string aXML)
      {
         LayoutColumn newLayoutColumn = new LayoutColumn();
         using (StringReader stringReader = new StringReader(aXML))
         {
            using (XmlReader reader = XmlReader.Create(stringReader))
            {
               if (TXMLOperator.gotoNode(reader, C_XML_Column))
               {
                  do
                  {
                     reader.MoveToContent();
                     if (reader.NodeType == XmlNodeType.Element)
                     {
                        if (reader.IsStartElement(LayoutColumn.C_XML_ColumnName))
                        {
                           newLayoutColumn.Name = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement(LayoutColumn.C_XML_Visible))
                        {
                           newLayoutColumn.Visible = bool.Parse(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement(LayoutColumn.C_XML_VisibleIndex))
                        {
                           // Parsed as short, so a stored visible index outside the short range
                           // throws OverflowException; malformed numbers or booleans throw
                           // FormatException.
                           newLayoutColumn.VisibleIndex = short.Parse(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement(LayoutColumn.C_XML_Width))
                        {
                           newLayoutColumn.Width = int.Parse(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement(LayoutColumn.C_XML_FilterString))
                        {
                           newLayoutColumn.FilterString = TXMLOperator.readNodeValue(reader);
                        }
                     }
                  } while (reader.Read());
               }
            }
         }
         return newLayoutColumn;
      }

      /// <summary>
      /// Finds the stored column by name or appends a new one, then copies visibility, visible
      /// index and filter text.
      /// </summary>
      private void UpdateLayoutColumn(GridColumn aOriginalColumn)
      {
         LayoutColumn updateLayoutColumn = null;
         updateLayoutColumn = this.FLayoutColumns.GetColumnByName(aOriginalColumn.Name);
         if (updateLayoutColumn == null)
         {
            updateLayoutColumn = new LayoutColumn();
            updateLayoutColumn.Name = aOriginalColumn.Name;
            this.FLayoutColumns.Add(updateLayoutColumn);
         }
         updateLayoutColumn.Visible = aOriginalColumn.Visible;
         updateLayoutColumn.VisibleIndex = aOriginalColumn.VisibleIndex;
         updateLayoutColumn.FilterString = aOriginalColumn.FilterInfo.FilterString;
         // Visible columns store VisibleWidth, the width on screen, and hidden ones store their
         // Width property.
         if (aOriginalColumn.Visible)
            updateLayoutColumn.Width = aOriginalColumn.VisibleWidth;
         else
            updateLayoutColumn.Width = aOriginalColumn.Width;
      }

      /// <summary>
      /// Names with no matching grid column are skipped.
      /// </summary>
      private void UpdateGridColumn(LayoutColumn layoutColumn)
      {
         GridColumn originalColumn = this.FView.Columns.ColumnByName(layoutColumn.Name);
         if (originalColumn != null)
         {
            originalColumn.Visible = layoutColumn.Visible;
            originalColumn.VisibleIndex = layoutColumn.VisibleIndex;
            originalColumn.Width = layoutColumn.Width;
            // An empty stored filter leaves the column's current filter in place rather than
            // clearing it.
            if (!string.IsNullOrEmpty(layoutColumn.FilterString))
            {
               originalColumn.FilterInfo = new ColumnFilterInfo(layoutColumn.FilterString);
            }
         }
      }

      /// <summary>
      /// Wrapping the name in separators avoids partial matches: A becomes |A|, which is found in
      /// |B||A| but not in |AB|.
      /// </summary>
      private bool IsColumnInClassificationKey(string aClassificationKey, string aColumnName)
      {
         bool result = false;
         aColumnName = C_IDs_Separate + aColumnName + C_IDs_Separate;
         if (aClassificationKey.Contains(aColumnName))
         {
            result = true;
         }

         return result;
      }

      #endregion Private Functions

      #region Public Functions

      /// <summary>
      /// Scans the whole reader for the three section elements in any order, and each section loop
      /// reads until that section's end element. Because Init runs first, sections not present come
      /// back empty.
      /// </summary>
      public void FillFromXML(XmlReader aReader)
      {
         this.Init();

         // Name matches start and end tags alike; each inner loop breaks on its end tag, and this
         // Read moves past it.
         while (aReader.Read() == true)
         {
            if (aReader.Name.Equals(C_XML_ViewSettings))
            {
               do
               {
                  aReader.MoveToContent();

                  if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == C_XML_ViewSettings)
                  {
                     break;
                  }
                  else if (aReader.IsStartElement(C_XML_LastUpdatedLayoutColumnOtherSetting))
                  {
                     // Replaces the empty record made by Init.
                     this.FLastUpdatedLayoutColumnOtherSetting = new LayoutColumnOtherSetting(aReader);
                  }
               } while (aReader.Read());
            }
            else if (aReader.Name.Equals(C_XML_Columns))
            {
               // A Columns section replaces the column list instead of adding to it, so the last
               // Columns section wins.
               this.FLayoutColumns = new LayoutColumnCollection();
               do
               {
                  aReader.MoveToContent();

                  if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == C_XML_Columns)
                  {
                     break;
                  }
                  else if (aReader.IsStartElement(C_XML_Column))
                  {
                     // The string that readNodeTreeString returns for this Column element is
                     // parsed by ColumnFromXML with its own reader.
                     LayoutColumn newLayoutColumn = this.ColumnFromXML(TXMLOperator.readNodeTreeString(aReader));

                     this.FLayoutColumns.Add(newLayoutColumn);
                  }
               } while (aReader.Read());
            }
            else if (aReader.Name.Equals(C_XML_LayoutColumnOtherSettings))
            {
               this.FLayoutColumnOtherSettings = new Dictionary<string, LayoutColumnOtherSetting>();
               do
               {
                  aReader.MoveToContent();

                  if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == C_XML_LayoutColumnOtherSettings)
                  {
                     break;
                  }
                  else if (aReader.IsStartElement(LayoutColumnOtherSetting.C_XML_LayoutColumnOtherSetting))
                  {
                     LayoutColumnOtherSetting newLayoutColumnOtherSetting = new LayoutColumnOtherSetting(aReader);
                     // Two records with the same ClassificationKey make Add throw
                     // ArgumentException.
                     this.LayoutColumnOtherSettings.Add(newLayoutColumnOtherSetting.ClassKey, newLayoutColumnOtherSetting);
                  }
               } while (aReader.Read());
            }
         }
      }

      /// <summary>
      /// Writes the root with its version attribute, then the last-updated record, every stored
      /// column and every keyed record. Nested parts come from their own writers and go in through
      /// WriteRaw, so they are inserted as written, without escaping.
      /// </summary>
      public string ToXML()
      {
         StringBuilder result = new StringBuilder();
         using (XmlWriter writer = XmlWriter.Create(result, TXMLOperator.InterWriteSettings))
         {
            writer.WriteStartDocument();
            writer.WriteStartElement(C_XML_MultiversionLayout);
            writer.WriteAttributeString(C_XML_LayoutVersion, C_LayoutVersion.ToString());
            writer.WriteStartElement(C_XML_ViewSettings);
            writer.WriteStartElement(C_XML_LastUpdatedLayoutColumnOtherSetting);
            writer.WriteRaw(this.FLastUpdatedLayoutColumnOtherSetting.ToXML());
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement(C_XML_Columns);            
            foreach (LayoutColumn column in this.FLayoutColumns)
            {
               // Every stored column is written, including ones that no longer count toward the
               // key.
               writer.WriteRaw(this.ColumnToXML(column));
            }
            writer.WriteEndElement();
            writer.WriteStartElement(C_XML_LayoutColumnOtherSettings);
            foreach (KeyValuePair<string, LayoutColumnOtherSetting> OtherSettingpair in this.FLayoutColumnOtherSettings)
            {
               writer.WriteRaw(OtherSettingpair.Value.ToXML());
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
         }
         return result.ToString();
      }

      /// <summary>
      /// Copies the view into the layout and merges the current sort and group state into the keyed
      /// records. For a key seen before, a change in the sorted or grouped column names is pushed
      /// to every other key that shares one of the changed columns. A new key is only stored.
      /// </summary>
      public void UpdateLayoutFromView()
      {
         //更新Layout数据
         foreach (GridColumn column in this.FView.Columns)
         {
            if (this.IsAllowVisibleColumn(column))
            {
               this.UpdateLayoutColumn(column);
            }
         }
         
         //整理Layout中其他设定的数据
         LayoutColumnOtherSetting currentClassificationColumn = this.CreateCurrentClassificationColumn();
         // The snapshot becomes the last-updated record whether or not its key was stored before.
         this.FLastUpdatedLayoutColumnOtherSetting = currentClassificationColumn;

         List<string> masterChangedSortingColumnNames = null;
         List<string> masterChangedGroupingColumnNames = null;

         // For a known key, the Update calls replace the stored lists with the snapshot's. They
         // return the union of old and new names when the name sequences differ, or null when they
         // match.
         if (this.LayoutColumnOtherSettings.ContainsKey(currentClassificationColumn.ClassKey))
         {
            LayoutColumnOtherSetting tempLayoutColumnOtherSetting = this.LayoutColumnOtherSettings[currentClassificationColumn.ClassKey];
            masterChangedSortingColumnNames = tempLayoutColumnOtherSetting.UpdateSortingColumns(currentClassificationColumn.SortingColumns);
            masterChangedGroupingColumnNames = tempLayoutColumnOtherSetting.UpdateGroupingColumns(currentClassificationColumn.GroupingColumns);
         }

         // Removing the current key first keeps it out of the propagation loops and lets the final
         // Add succeed, since Add throws on an existing key.
         this.LayoutColumnOtherSettings.Remove(currentClassificationColumn.ClassKey);
         // Example: the current key's sorting changes from [A] to [B], giving changed names A and
         // B. A stored key |A||C| contains |A| and gets the list [B], while |C||D| is untouched.
         // The inner break stops after the first matching name per key. Only the lists inside the
         // values change, so enumerating Keys stays valid.
         if (masterChangedSortingColumnNames != null)
         {
            foreach (string tempClassificationKey in this.LayoutColumnOtherSettings.Keys)
            {
               foreach (string tempSortingColumnName in masterChangedSortingColumnNames)
               {
                  if (this.IsColumnInClassificationKey(tempClassificationKey, tempSortingColumnName))
                  {
                     this.LayoutColumnOtherSettings[tempClassificationKey].SortingColumns.Clear();
                     // AddRange copies references, so the affected records share the same
                     // LayoutColumn objects as the current snapshot.
                     this.LayoutColumnOtherSettings[tempClassificationKey].SortingColumns.AddRange(currentClassificationColumn.SortingColumns);
                     break;
                  }
               }
            }
         }

         // Grouping propagates by the same rules as sorting.
         if (masterChangedGroupingColumnNames != null)
         {
            foreach (string tempClassificationKey in this.LayoutColumnOtherSettings.Keys)
            {
               foreach (string tempGroupingColumnName in masterChangedGroupingColumnNames)
               {
                  if (this.IsColumnInClassificationKey(tempClassificationKey, tempGroupingColumnName))
                  {
                     this.LayoutColumnOtherSettings[tempClassificationKey].GroupingColumns.Clear();
                     this.LayoutColumnOtherSettings[tempClassificationKey].GroupingColumns.AddRange(currentClassificationColumn.GroupingColumns);
                     break;
                  }
               }
            }
         }
         this.LayoutColumnOtherSettings.Add(currentClassificationColumn.ClassKey, currentClassificationColumn);
      }

      /// <summary>
      /// Applies the stored column values to the view, then restores sorting and grouping only when
      /// the view's key differs from the last-updated record's; with the same key, the view's
      /// current sorting and grouping are kept.
      /// </summary>
      public void UpdateViewFromLayout()
      {
         foreach (LayoutColumn layoutColumn in this.LayoutColumns)
         {
            this.UpdateGridColumn(layoutColumn);
         }

         // The key is computed after the column values are applied, so a column the layout made
         // visible counts toward it.
         string currentClassificationKey = this.GetClassificationKey();
         if (currentClassificationKey != this.LastUpdatedLayoutColumnOtherSetting.ClassKey)
         {
            LayoutColumnOtherSetting updatingLayoutColumnOtherSetting = null;
            if (this.LayoutColumnOtherSettings.ContainsKey(currentClassificationKey))
            {
               updatingLayoutColumnOtherSetting = this.LayoutColumnOtherSettings[currentClassificationKey];
            }
            else
            {
               // For a key never stored, the last-updated record's lists are used; right after
               // construction with no XML that record is empty, so sorting and grouping end up
               // cleared.
               updatingLayoutColumnOtherSetting = this.LastUpdatedLayoutColumnOtherSetting;
            }
            // Clearing first makes columns absent from the chosen record end up neither sorted nor
            // grouped.
            this.FView.ClearSorting();
            this.FView.ClearGrouping();

            foreach (LayoutColumn sortingColumn in updatingLayoutColumnOtherSetting.SortingColumns)
            {
               GridColumn originalColumn = this.FView.Columns.ColumnByName(sortingColumn.Name);
               // Stored names without a grid column are skipped.
               if (originalColumn != null)
               {
                  originalColumn.SortIndex = sortingColumn.SortIndex;
                  originalColumn.SortOrder = sortingColumn.SortOrder;
               }
            }
            foreach (LayoutColumn groupingColumn in updatingLayoutColumnOtherSetting.GroupingColumns)
            {
               GridColumn originalColumn = this.FView.Columns.ColumnByName(groupingColumn.Name);
               if (originalColumn != null)
               {
                  originalColumn.GroupIndex = groupingColumn.GroupIndex;
                  originalColumn.SortOrder = groupingColumn.SortOrder;
               }
            }
            // Re-snapshots what the view now holds and stores it under the current key, adding or
            // replacing through the indexer; the last-updated record is not changed here.
            updatingLayoutColumnOtherSetting = this.CreateCurrentClassificationColumn();
            this.LayoutColumnOtherSettings[currentClassificationKey] = updatingLayoutColumnOtherSetting;
         }
      }

      #endregion Public Functions
   }

   /// <summary>
   /// Sort and group columns recorded for one classification key. It is stored as a
   /// LayoutColumnOtherSetting element holding a ClassificationKey, a SortInfo list of Sort
   /// elements and a GroupInfo list of Group elements.
   /// </summary>
   [DebuggerDisplay("LayoutColumnOtherSetting: ClassKey: {ClassKey}, SortingCount: {SortingColumns.Count}, GroupingCount: {GroupingColumns.Count}")]
   public class LayoutColumnOtherSetting
   {
      #region Private Variables

      private string FClassKey = string.Empty;
      /// <summary>
      /// UpdateSortingColumns and UpdateGroupingColumns replace both lists wholesale, so a list
      /// reference taken earlier can stop reflecting this record.
      /// </summary>
      private LayoutColumnCollection FSortingColumns = new LayoutColumnCollection();
      private LayoutColumnCollection FGroupingColumns = new LayoutColumnCollection();

      #endregion Private Variables

      #region Private Consts

      public const string C_XML_LayoutColumnOtherSetting = "LayoutColumnOtherSetting";
      private const string C_XML_ClassificationKey = "ClassificationKey";
      private const string C_XML_Group = "Group";
      private const string C_XML_Sort = "Sort";

      #endregion Private Consts

      public string ClassKey
      {
         get { return this.FClassKey; }
         set { this.FClassKey = value; }
      }

      public LayoutColumnCollection SortingColumns
      {
         get { return this.FSortingColumns; }
      }

      public LayoutColumnCollection GroupingColumns
      {
         get { return this.FGroupingColumns; }
      }

      #region Public Functions

      public LayoutColumnOtherSetting()
      {
      }

      /// <summary>
      /// Reads a record starting from the reader's current position, as FillfromXML does.
      /// </summary>
      public LayoutColumnOtherSetting(XmlReader aReader)
      {
         this.FillfromXML(aReader);
      }

      #endregion Public Functions

      /// <summary>
      /// Reads one Group element's name, group index and sort order up to its end element, and
      /// returns null when gotoNode finds no Group element. int.Parse and Enum.Parse throw on text
      /// that is not a number or a ColumnSortOrder name.
      /// </summary>
      private LayoutColumn ReadGroup(XmlReader reader)
      {
         LayoutColumn newLayoutColumn = null;
         if (TXMLOperator.gotoNode(reader, C_XML_Group))
         {
            newLayoutColumn = new LayoutColumn();
            do
            {
               reader.MoveToContent();

               if (reader.NodeType == XmlNodeType.EndElement && reader.Name == C_XML_Group)
               {
                  break;
               }
               else if (reader.IsStartElement(LayoutColumn.C_XML_ColumnName))
               {
                  newLayoutColumn.Name = TXMLOperator.readNodeValue(reader);
               }
               else if (reader.IsStartElement(LayoutColumn.C_XML_GroupIndex))
               {
                  newLayoutColumn.GroupIndex = int.Parse(TXMLOperator.readNodeValue(reader));
               }
               else if (reader.IsStartElement(LayoutColumn.C_XML_SortOrder))
               {
                  object enumObj = Enum.Parse(typeof(ColumnSortOrder), TXMLOperator.readNodeValue(reader));
                  newLayoutColumn.SortOrder = (ColumnSortOrder)enumObj;
               }
            } while (reader.Read());
         }

         return newLayoutColumn;
      }

      /// <summary>
      /// Sort counterpart of ReadGroup, reading a sort index in place of a group index.
      /// </summary>
      private LayoutColumn ReadSort(XmlReader reader)
      {
         LayoutColumn newLayoutColumn = null;
         if (TXMLOperator.gotoNode(reader, C_XML_Sort))
         {
            newLayoutColumn = new LayoutColumn();
            do
            {
               reader.MoveToContent();

               if (reader.NodeType == XmlNodeType.EndElement && reader.Name == C_XML_Sort)
               {
                  break;
               }
               else if (reader.IsStartElement(LayoutColumn.C_XML_ColumnName))
               {
                  newLayoutColumn.Name = TXMLOperator.readNodeValue(reader);
               }
               else if (reader.IsStartElement(LayoutColumn.C_XML_SortIndex))
               {
                  newLayoutColumn.SortIndex = int.Parse(TXMLOperator.readNodeValue(reader));
               }
               else if (reader.IsStartElement(LayoutColumn.C_XML_SortOrder))
               {
                  object enumObj = Enum.Parse(typeof(ColumnSortOrder), TXMLOperator.readNodeValue(reader));
                  newLayoutColumn.SortOrder = (ColumnSortOrder)enumObj;
               }
            } while (reader.Read());
         }

         return newLayoutColumn;
      }

      /// <summary>
      /// Adds to the existing lists instead of clearing them, so calling it on a filled record
      /// appends. The SortInfo and GroupInfo wrappers match no branch and are passed over, and
      /// reading stops at this record's end element.
      /// </summary>
      public void FillfromXML(XmlReader aReader)
      {
         if (TXMLOperator.gotoNode(aReader, C_XML_LayoutColumnOtherSetting))
         {
            do
            {
               aReader.MoveToContent();

               if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == C_XML_LayoutColumnOtherSetting)
               {
                  break;
               }
               else if (aReader.NodeType == XmlNodeType.Element)
               {
                  if (aReader.IsStartElement(C_XML_ClassificationKey))
                  {
                     this.FClassKey = TXMLOperator.readNodeValue(aReader);
                  }
                  else if (aReader.IsStartElement(C_XML_Sort))
                  {
                     this.FSortingColumns.Add(this.ReadSort(aReader));
                  }
                  else if (aReader.IsStartElement(C_XML_Group))
                  {
                     this.FGroupingColumns.Add(this.ReadGroup(aReader));
                  }
               }
            } while (aReader.Read());
         }
      }

      /// <summary>
      /// Sort orders are written by enum name, such as Ascending, which Enum.Parse in ReadSort and
      /// ReadGroup turns back into the value; items keep their list order.
      /// </summary>
      public string ToXML()
      {
         StringBuilder result = new StringBuilder();
         using (XmlWriter writer = XmlWriter.Create(result, TXMLOperator.InterWriteSettings))
         {
            writer.WriteStartDocument();
            writer.WriteStartElement(C_XML_LayoutColumnOtherSetting);
            TXMLOperator.WriteNode(writer, C_XML_ClassificationKey, this.ClassKey, true);

            writer.WriteStartElement("SortInfo");
            foreach (LayoutColumn item in this.SortingColumns)
            {
               writer.WriteStartElement(C_XML_Sort);
               TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_ColumnName, item.Name, true);
               TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_SortIndex, item.SortIndex.ToString(), true);
               TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_SortOrder, Enum.GetName(typeof(ColumnSortOrder), item.SortOrder), true);
               writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("GroupInfo");
            foreach (LayoutColumn item in this.GroupingColumns)
            {
               writer.WriteStartElement(C_XML_Group);
               TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_ColumnName, item.Name, true);
               TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_GroupIndex, item.GroupIndex.ToString(), true);
               TXMLOperator.WriteNode(writer, LayoutColumn.C_XML_SortOrder, Enum.GetName(typeof(ColumnSortOrder), item.SortOrder), true);
               writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
         }
         return result.ToString();
      }

      /// <summary>
      /// Only name, SortIndex and SortOrder are recorded; width, visibility and filter keep their
      /// defaults.
      /// </summary>
      public void AddSortColumn(GridColumn aOriginalColumn)
      {
         LayoutColumn sortColumn = null;
         sortColumn = new LayoutColumn();
         sortColumn.Name = aOriginalColumn.Name;
         sortColumn.SortIndex = aOriginalColumn.SortIndex;
         sortColumn.SortOrder = aOriginalColumn.SortOrder;
         this.FSortingColumns.Add(sortColumn);
      }

      /// <summary>
      /// Group entries record name, GroupIndex and SortOrder.
      /// </summary>
      public void AddGroupColumn(GridColumn aOriginalColumn)
      {
         LayoutColumn groupColumn = new LayoutColumn();
         groupColumn.Name = aOriginalColumn.Name;
         groupColumn.GroupIndex = aOriginalColumn.GroupIndex;
         groupColumn.SortOrder = aOriginalColumn.SortOrder;
         this.FGroupingColumns.Add(groupColumn);
      }

      /// <summary>
      /// 取得更改后Sorting的按照ColumnName分组的集合，方便Mater控制去更新其他Detail的数据
      /// </summary>
      public List<string> UpdateSortingColumns(LayoutColumnCollection aNewSortingColumns)
      {
         // Compares names position by position only, so index or order changes alone count as
         // equal. [A,B] to [B,A] returns A and B, and [A] to [A,C] returns A and C, while [A]
         // ascending to [A] descending returns null. The stored list becomes the argument in every
         // case.
         List<string> masterChangedSortingColumnNames = null;
         bool isEquals = false;
         if (aNewSortingColumns.Count == this.SortingColumns.Count)
         {
            isEquals = true;

            for (int i = 0; i < aNewSortingColumns.Count; i++)
            {
               if (aNewSortingColumns[i].Name != this.SortingColumns[i].Name)
               {
                  isEquals = false;
                  break;
               }
            }
         }
         if (isEquals == false)
         {
            masterChangedSortingColumnNames = new List<string>();
            foreach (LayoutColumn tempLayoutColumn in this.SortingColumns)
            {
               masterChangedSortingColumnNames.Add(tempLayoutColumn.Name);
            }
            foreach (LayoutColumn newLayoutColumn in aNewSortingColumns)
            {
               if (!masterChangedSortingColumnNames.Contains(newLayoutColumn.Name))
               {
                  masterChangedSortingColumnNames.Add(newLayoutColumn.Name);
               }
            }
         }
         // The caller's collection instance is kept, not copied, so later changes to it show up
         // here.
         this.FSortingColumns = aNewSortingColumns;
         return masterChangedSortingColumnNames;
      }

      public List<string> UpdateGroupingColumns(LayoutColumnCollection aNewGroupingColumns)
      {
         // Grouping counterpart of UpdateSortingColumns, with the same comparison and result.
         List<string> masterChangedGroupingColumnNames = null;
         bool isEquals = false;
         if (aNewGroupingColumns.Count == this.GroupingColumns.Count)
         {
            isEquals = true;

            for (int i = 0; i < aNewGroupingColumns.Count; i++)
            {
               if (aNewGroupingColumns[i].Name != this.GroupingColumns[i].Name)
               {
                  isEquals = false;
                  break;
               }
            }
         }
         if (isEquals == false)
         {
            masterChangedGroupingColumnNames = new List<string>();
            foreach (LayoutColumn tempLayoutColumn in this.GroupingColumns)
            {
               masterChangedGroupingColumnNames.Add(tempLayoutColumn.Name);
            }
            foreach (LayoutColumn newLayoutColumn in aNewGroupingColumns)
            {
               if (!masterChangedGroupingColumnNames.Contains(newLayoutColumn.Name))
               {
                  masterChangedGroupingColumnNames.Add(newLayoutColumn.Name);
               }
            }
         }
         this.FGroupingColumns = aNewGroupingColumns;

         return masterChangedGroupingColumnNames;
      }
   }

   [DebuggerDisplay("LayoutColumnCollection: Count: {Count}")]
   public class LayoutColumnCollection : List<LayoutColumn>
   {
      /// <summary>
      /// Linear search returning the first entry whose Name equals the argument by case-sensitive
      /// ordinal comparison, or null when none does.
      /// </summary>
      public LayoutColumn GetColumnByName(string aColumnName)
      {
         foreach (LayoutColumn tempColumn in this)
         {
            if (tempColumn.Name == aColumnName)
            {
               return tempColumn;
            }
         }
         return null;
      }
   }

   /// <summary>
   /// Value holder used both for per-column layout values and for sort and group entries, each use
   /// filling only its own fields; -1, None, false and empty strings are the unset defaults.
   /// </summary>
   [DebuggerDisplay("LayoutColumn: Name: {Name}, Visible: {Visible}")]
   public class LayoutColumn
   {
      #region Private Variables

      private string FName = string.Empty;
      private bool FVisible = false;
      private int FVisibleIndex = -1;
      private int FWidth = -1;
      private string FFilterString = string.Empty;
      private int FGroupIndex = -1;
      private int FSortIndex = -1;
      private ColumnSortOrder FSortOrder = ColumnSortOrder.None;

      #endregion Private Variables

      #region Public Consts

      /// <summary>
      /// Readers match these element names exactly, so renaming one makes XML written under the old
      /// name load without that value.
      /// </summary>
      public const string C_XML_ColumnName = "ColumnName";
      public const string C_XML_Visible = "Visible";
      public const string C_XML_VisibleIndex = "VisibleIndex";
      public const string C_XML_Width = "Width";
      public const string C_XML_FilterString = "FilterString";
      public const string C_XML_GroupIndex = "GroupIndex";
      public const string C_XML_SortIndex = "SortIndex";
      public const string C_XML_SortOrder = "SortOrder";

      #endregion Public Consts

      public string Name
      {
         get { return this.FName; }
         set { this.FName = value; }
      }

      public bool Visible
      {
         get { return this.FVisible; }
         set { this.FVisible = value; }
      }

      public int Width
      {
         get { return this.FWidth; }
         set { this.FWidth = value; }
      }
      

      public string FilterString
      {
         get { return this.FFilterString; }
         set { this.FFilterString = value; }
      }

      public int VisibleIndex
      {
         get { return this.FVisibleIndex; }
         set { this.FVisibleIndex = value; }
      }

      public int GroupIndex
      {
         get { return this.FGroupIndex; }
         set { this.FGroupIndex = value; }
      }
      public int SortIndex
      {
         get { return this.FSortIndex; }
         set { this.FSortIndex = value; }
      }

      public ColumnSortOrder SortOrder
      {
         get { return this.FSortOrder; }
         set { this.FSortOrder = value; }
      }
   }
}
