/*
 * Lets the wizard user pick database objects from a tree that loads on demand and collects them in
 * a grid whose rows are keyed by a "Type->Database.Schema.Name" string, then turns those rows into
 * a CommonScanGroup of object scan jobs. Each tree node carries three column values (caption,
 * NodeType, TDBObject), and a node's children are fetched through DBAccessHelper the first time it
 * is expanded. The Add button, double-click and drag-drop all go through AddObject, which focuses
 * each selected node in turn because the selection helpers read trvDatabaseObjects.FocusedNode
 * rather than a parameter. A flag per top-level category records which categories were added, and
 * RemoveFocusedNodeDescendant combines these flags with tree ancestry to drop grid rows that a
 * broader choice now covers. Reading AddGroupJob_DatabaseObject rebuilds ReturnGroup from the
 * rows, optionally following dependencies, and IsDBObjectSelected checks that same group to avoid
 * repeats.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business.DebugLog;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.MessageBox;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;

namespace Torritix.Tuning.SQLSvr.Common
{
    /// <summary>
    /// This user control permits the user to filter by objects on the Database Objects tab
    /// in the Add Job wizard.
    /// </summary>
    public partial class ucAddJobWizardDatabaseObjectsCtrl : ucBaseAddScanJobWizardCtrl
    {
        /// <summary>
        /// Kind stored in tree column C_NodeType of every node appended in this file; the code only
        /// compares and switches on kinds, so each value must stay distinct. Depth per kind:
        /// Databases and the six type categories at level 0, Database and Object at 1,
        /// ObjectsBySchema at 2, Schema at 3, the ...ByDBSchema categories at 4 and
        /// ObjectByDBSchema at 5.
        /// </summary>
        private enum NodeType
        {
            Databases = 0,
            Database = 1,
            ObjectsBySchema = 2,
            Schema = 3,
            InlineFunctions = 5,
            Procedures = 6,
            ScalarFunctions = 8,
            TableFunctions = 9,
            Trigger = 10,
            Views = 11,
            InlineFunctionsByDBSchema = 13,
            ProceduresByDBSchema = 14,
            ScalarFunctionsByDBSchema = 16,
            TableFunctionsByDBSchema = 17,
            TriggerByDBSchema = 18,
            ViewsByDBSchema = 19,
            Object = 20,
            ObjectByDBSchema = 21
        }

        //var database_Dispaly in the Tree , use init, and in assign value to DatabaseStruct.Text,please dont use the struct to initial.
        private struct NodeStruct
        {
            /// <summary>
            /// Caption shown in column C_NodeText; the category helpers match nodes to categories
            /// by comparing this text, so two categories with the same caption could not be told
            /// apart.
            /// </summary>
            public System.String Text;
            public NodeType Kind;
            public NodeStruct(System.String aDBObject, NodeType aNode_Type)
            {
                Text = aDBObject;
                Kind = aNode_Type;
            }
        }

        //One selected row of the grid: Type->Database.Schema.Name
        private class SelectedJob
        {
            /// <summary>
            /// Type after ReBuildString, so a plural category caption it knows becomes singular;
            /// "All" marks a wildcard.
            /// </summary>
            public System.String ObjectType;
            /// <summary>
            /// Database part of the key, or "All" when the selection spans every database.
            /// </summary>
            public System.String ObjectDatabase;
            /// <summary>
            /// Schema part of the key, or "All" when the selection spans every schema of the
            /// database.
            /// </summary>
            public System.String ObjectSchema;
            /// <summary>
            /// Object part of the key, or "All" for a whole category, schema or database.
            /// </summary>
            public System.String ObjetctName;

            //Convert the category text of the tree to the object type text
            public static System.String ReBuildString(System.String strType)
            {
                // Turns a known plural category caption into the singular type name, e.g.
                // "Procedures" gives "Procedure"; "All" and any text not listed come back
                // unchanged.
                switch (strType)
                {
                    case "Inline Functions":
                        return "Inline Function";
                    case "Procedures":
                        return "Procedure";
                    case "Scalar Functions":
                        return "Scalar Function";
                    case "Table Functions":
                        return "Table Function";
                    case "Triggers":
                        return "Trigger";
                    case "Views":
                        return "View";
                    case "All":
                        return "All";
                    default:
                        return strType;
                }
            }

            /// <summary>
            /// With all four parts empty, ToString gives "-&gt;..".
            /// </summary>
            public SelectedJob()
            {
                ObjectType = "";
                ObjectDatabase = "";
                ObjectSchema = "";
                ObjetctName = "";
            }

            /// <summary>
            /// Only the type is normalised through ReBuildString; database, schema and name are
            /// stored as given.
            /// </summary>
            public SelectedJob(System.String strType, System.String strDatabase, System.String strSchema, System.String strName)
            {
                ObjectType = ReBuildString(strType);
                ObjectDatabase = strDatabase;
                ObjectSchema = strSchema;
                ObjetctName = strName;
            }

            public override string ToString()
            {
                // Builds the primary key of tblSelectedObject, e.g. type "Procedure", database
                // "Sales", schema "dbo" and name "GetOrders" give
                // "Procedure->Sales.dbo.GetOrders"; DecodeNameStr and ExtractInfoFromObjectString
                // split this format back on "->" and ".".
                return ObjectType + "->" + ObjectDatabase + "." + ObjectSchema + "." + ObjetctName;
            }
        }

        //Init Values
        private System.String[] ObjectType_Disp =  new System.String[] { "Inline Function",
                                                                         "Procedure",
                                                                         "Scalar Function",
                                                                         "Table Function",
                                                                         "Trigger",
                                                                         "View" };

        //var database_Dispaly in the Tree , use init, and in assign value to DatabaseStruct.Text,please dont use the struct to initial.
        private NodeStruct[] StandardObjectsCategory_DisplayText = new NodeStruct[]
        {
                new NodeStruct(rcCommon.Databases,NodeType.Databases),
                new NodeStruct(rcCommon.InlineFunctions, NodeType.InlineFunctions),
                new NodeStruct(rcCommon.Procedures, NodeType.Procedures),
                new NodeStruct(rcCommon.ScalarFunctions, NodeType.ScalarFunctions),
                new NodeStruct(rcCommon.TableFunctions, NodeType.TableFunctions),
                new NodeStruct(rcCommon.Triggers, NodeType.Trigger),
                new NodeStruct(rcCommon.Views, NodeType.Views),
        };
        /// <summary>
        /// Six type categories appended under each Schema node in this order; GetJobSubType reads
        /// entries 0 to 5 by position, so reordering them changes its mapping.
        /// </summary>
        private NodeStruct[] ObjectBySchemaCategory_Display = new NodeStruct[]
        {
                new NodeStruct(rcCommon.InlineFunctions, NodeType.InlineFunctionsByDBSchema),
                new NodeStruct(rcCommon.Procedures, NodeType.ProceduresByDBSchema),
                new NodeStruct(rcCommon.ScalarFunctions, NodeType.ScalarFunctionsByDBSchema),
                new NodeStruct(rcCommon.TableFunctions,  NodeType.TableFunctionsByDBSchema),
                new NodeStruct(rcCommon.Triggers, NodeType.TriggerByDBSchema),
                new NodeStruct(rcCommon.Views, NodeType.ViewsByDBSchema),
        };

        /// <summary>
        /// Added-flag per entry of StandardObjectsCategory_DisplayText, matched by index; the loops
        /// here stop at that array's length, so only its first seven slots are used.
        /// </summary>
        private System.Boolean[] IsSelectedStandardObjectsCategory_DisplayText = new System.Boolean[9];
        /// <summary>
        /// Scan group built by GetGroupScanJob_SelectedDatabaseObject; the IsDBObjectSelected
        /// overloads search it while it is being filled, and it stays null until the first build.
        /// </summary>
        private CommonScanGroup ReturnGroup;
        
        public ucAddJobWizardDatabaseObjectsCtrl()
        {
            // Builds the controls and the empty tblSelectedObject; the tree gets its roots later,
            // in the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// Returns one ToString per object, in list order; on an exception, a null list for
        /// instance, the error is shown and the list gathered so far, possibly empty, is returned
        /// rather than null.
        /// </summary>
        private List<System.String> ListTDBObjectToStr(List<TDBObject> aList)
        {
            List<System.String> Result = null;
            try
            {
                Result = new List<System.String>();
                foreach (TDBObject sitem in aList)
                {
                    Result.Add(sitem.ToString());
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return Result;
        }

        /// <summary>
        /// Appends the six ...ByDBSchema categories under a Schema node with state image 0. Each
        /// stores a TDBObject whose Name is the caption, which BuildSelectedObjectString later
        /// reads as the object type, and HasChildren is forced on so the node can be expanded
        /// before anything is loaded.
        /// </summary>
        private void AddObjectBySchemaNode(TreeListNode aParentNode)
        {
            int StateImageIndex = 0;
            DevExpress.XtraTreeList.Nodes.TreeListNode aNode;
            foreach (NodeStruct aNodeSruct in ObjectBySchemaCategory_Display)
            {
                TDBObject tmpDataBase = new TDBObject("", "", aNodeSruct.Text);
                aNode = trvDatabaseObjects.AppendNode(new System.Object[] { aNodeSruct.Text, aNodeSruct.Kind, tmpDataBase }, aParentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);
                aNode.HasChildren = true;
            }
        }

        /// <summary>
        /// Appends the seven level-0 categories (parent id -1 puts them at the top) with state
        /// image 0; HasChildren is set so SearchChildNodeFromDB fills each one on its first expand.
        /// </summary>
        private void AddRootNode()
        {
            try
            {
                foreach (NodeStruct aStruct in StandardObjectsCategory_DisplayText)
                {
                    TDBObject tmpDataBase = new TDBObject("", "", aStruct.Text);
                    DevExpress.XtraTreeList.Nodes.TreeListNode aNode = trvDatabaseObjects.AppendNode(new System.Object[] { aStruct.Text, aStruct.Kind, tmpDataBase }, -1, 0, 0, 0);
                    aNode.HasChildren = true;
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Deletes direct children whose caption value is null; it runs just before
        /// SearchChildNodeFromDB in BeforeExpand, and that load only happens when the node has no
        /// children left.
        /// </summary>
        private void RemoveBlankChildNode(TreeListNode aParentNode)
        {
            try
            {
                if (aParentNode.HasChildren == true)
                {
                    for (int i = 0; i < aParentNode.Nodes.Count; i++)
                    {
                        if (aParentNode.Nodes[i].ParentNode == aParentNode && aParentNode.Nodes[i].GetValue(0) == null)
                        {
                            trvDatabaseObjects.DeleteNode(aParentNode.Nodes[i]);
                        }
                    }
                }
            }
            catch (Exception E)
            {

                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        //Node.Type
        private NodeType ToNodeType(TreeListNode aNode)
        {
            // Unboxes column C_NodeType; every AppendNode call in this file stores a NodeType
            // there, and any other value would make the cast throw.
            return (NodeType)aNode.GetValue(C_NodeType);
        }

        //Node.Text
        private System.String ToNodeText(TreeListNode aNode)
        {
            // Caption from column C_NodeText, the basis of every category match by text; throws if
            // the node or its caption is null.
            return aNode.GetValue(C_NodeText).ToString();
        }

        /// <summary>
        /// Get the TDBObject From the aNode's C_NodeData position
        /// </summary>
        /// <param name="aNode">DevExpress.XtraTreeList.Nodes.TreeListNode</param>
        /// <returns>TDBObject</returns>
        private Torritix.Tuning.SQLSvr.Business.Common.TDBObject GetTDBObjectByTreeNode(TreeListNode aNode)
        {
            // Reads the TDBObject stored on this node only; a null value is logged and thrown as
            // InvalidCastException, and a value of another type fails the cast with the same
            // exception type.
            Torritix.Tuning.SQLSvr.Business.Common.TDBObject result = new Torritix.Tuning.SQLSvr.Business.Common.TDBObject("", "", "");
            System.Object tmp = aNode.GetValue(C_NodeData);
            if (tmp != null)
            {
                result = (Torritix.Tuning.SQLSvr.Business.Common.TDBObject)tmp;
            }
            else
            {
                // Logged before throwing; the callers shown here catch the exception and display
                // only E.Message.
                TBaseLogMessage.SendError(LogCategory.Execution, "Torritix.Tuning.SQLSvr.Common.ucAddJobWizardDatabaseObjectsCtrl function 'GetTDBObjectByTreeNode' has Exception");
                throw new System.InvalidCastException("Can not convert the object to TDBObject.");
            }
            return result;
        }

        /// <summary>
        /// Get the TDBObject From the aNode's parent node C_NodeType 
        /// </summary>
        /// <param name="aNode">DevExpress.XtraTreeList.Nodes.TreeListNode</param>
        /// <param name="aNodeType">ucAddJobWizardDatabaseObjectsCtrl.NodeType</param>
        /// <returns>DTBObject</returns>        
        private TDBObject GetTDBObjectByTreeNode(TreeListNode aNode, NodeType aNodeType)
        {
            // Searches upward from aNode, so a Schema node or anything beneath it resolves to its
            // enclosing Database node's TDBObject.
            return GetTDBObjectByTreeNode(aNode, aNodeType, true);
        }

        /// <summary>
        /// Get the TDBObject From the aNode's C_NodeType Value position,may be the aNode's parent C_NodeType
        /// </summary>
        /// <param name="aNode">DevExpress.XtraTreeList.Nodes.TreeListNode</param>
        /// <param name="aNodeType"> ucAddJobWizardDatabaseObjectsCtrl.NodeType</param>
        /// <param name="aSearchParent">
        /// When aSearchParent=True, Search the parent node until the root node find the aNodeType
        /// When aSearchParent=False, just get the aNodeType inside aNode
        /// </param>
        /// <returns>TDBObject</returns>
        private TDBObject GetTDBObjectByTreeNode(TreeListNode aNode, NodeType aNodeType, bool aSearchParent)
        {
            // Walks from aNode toward the root and returns the first TDBObject on a node whose
            // kind equals aNodeType; e.g. from an ObjectByDBSchema leaf at level 5, asking for
            // Database passes the category (4), Schema (3) and ObjectsBySchema (2) nodes and stops
            // at the level-1 Database node. With aSearchParent false the do-while body still runs
            // once, so only aNode itself is checked.
            TDBObject result = new TDBObject("", "", "");
            bool IsFound = false;
            TreeListNode Parent = aNode;
            do
            {
                if (ToNodeType(Parent) == aNodeType)
                {
                    System.Object tmp = Parent.GetValue(C_NodeData);
                    // A matching node without a TDBObject, such as one built with only caption and
                    // kind, is passed over instead of failing the cast.
                    if (tmp is TDBObject)
                    {
                        result = (TDBObject)tmp;
                        IsFound = true;
                        break;
                    }
                }
                Parent = Parent.ParentNode;
            }
            while (Parent != null && aSearchParent != false);
            // Running out of ancestors without a match is treated as an error: it is logged and
            // thrown rather than returning the empty TDBObject.
            if (IsFound == false)
            {
                TBaseLogMessage.SendError(LogCategory.Execution, "Torritix.Tuning.SQLSvr.Common.ucAddJobWizardDatabaseObjectsCtrl function 'GetTDBObjectByTreeNode' has Exception");
                throw new System.InvalidCastException("Can not found TDBObject.");
            }
            return result;
        }

        /// <summary>
        /// Used for using the same Node Type to add child node
        /// </summary>
        /// <param name="aPresentNode">DevExpress.XtraTreeList.Nodes.TreeListNode,this Node must be TreeNode,can not be a node </param>
        /// <param name="aNodeType">ucAddJobWizardDatabaseObjectsCtrl.NodeType</param>
        /// <param name="aList">the the String List for the child node.</param>
        /// <param name="StateImageIndex">the ImageIndex for node when collapse or expand</param>
        private void AddChildNodes(TreeListNode aPresentNode, NodeType aNodeType, System.Collections.Generic.List<System.String> aList, System.Int32 StateImageIndex)
        {
            // Builds each child's TDBObject from a plain name, putting the string in the slot that
            // matches the kind so later lookups read .Database or .Schema from the right field;
            // e.g. schema "dbo" becomes TDBObject("", "dbo", "") and database "Sales" becomes
            // TDBObject("Sales", "", "").
            TDBObject TargetTDBObject;
            TreeListNode aNode;
            foreach (System.String item in aList)
            {
                switch (aNodeType)
                {
                    case NodeType.Schema:
                        TargetTDBObject = new TDBObject("", item, "");
                        break;
                    case NodeType.Object:
                    case NodeType.ObjectByDBSchema:
                        TargetTDBObject = new TDBObject("", "", item);
                        break;
                    case NodeType.Database:
                        TargetTDBObject = new TDBObject(item, "", "");
                        break;
                    default:
                        TargetTDBObject = new TDBObject("", "", item);
                        break;
                }
                aNode = trvDatabaseObjects.AppendNode(new System.Object[] { item, aNodeType, TargetTDBObject }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);
                // Only the container kinds Database, ObjectsBySchema and Schema get children;
                // every other kind is appended as a leaf, which also makes it eligible for the
                // double-click shortcut.
                if (aNodeType == NodeType.Database || aNodeType == NodeType.ObjectsBySchema || aNodeType == NodeType.Schema)
                {
                    aNode.HasChildren = true;
                }
                else
                {
                    aNode.HasChildren = false;
                }
            }
        }

        /// <summary>
        /// Used for using the same Node Type to add child node
        /// </summary>
        /// <param name="aPresentNode">DevExpress.XtraTreeList.Nodes.TreeListNode,this Node must be TreeNode,can not be a node </param>
        /// <param name="aNodeType">ucAddJobWizardDatabaseObjectsCtrl.NodeType</param>
        /// <param name="aList">the the TDBObject list for the child node.</param>
        /// <param name="StateImageIndex">the ImageIndex for node when collapse or expand</param>
        private void AddChildNodes(TreeListNode aPresentNode, NodeType aNodeType, List<TDBObject> aList, System.Int32 StateImageIndex)
        {
            // Stores the TDBObject returned by DBAccessHelper unchanged as node data, so
            // GetAllDiffObjectType can later turn these children into scan jobs directly.
            TreeListNode aNode;
            // ObjectByDBSchema leaves sit under their Schema node and show only item.Name; other
            // kinds show item.ToString().
            if (aNodeType == NodeType.ObjectByDBSchema)
            {
                foreach (Torritix.Tuning.SQLSvr.Business.Common.TDBObject item in aList)
                {
                    aNode = trvDatabaseObjects.AppendNode(new System.Object[] { item.Name, aNodeType, item }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);
                    aNode.HasChildren = false;
                }
            }
            else
            {
                foreach (Torritix.Tuning.SQLSvr.Business.Common.TDBObject item in aList)
                {
                    aNode = trvDatabaseObjects.AppendNode(new System.Object[] { item.ToString(), aNodeType, item }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);
                    if (aNodeType == NodeType.Database || aNodeType == NodeType.ObjectsBySchema || aNodeType == NodeType.Schema)
                    {
                        aNode.HasChildren = true;
                    }
                    else
                    {
                        aNode.HasChildren = false;
                    }
                }

            }
        }

        //Search all child waiting to be added to the TreeNode
        private void SearchChildNodeFromDB(TreeListNode aPresentNode)
        {
            System.String DBName = "";
            System.String SchemaName = "";
            // Image 1 stays in effect for cases that do not choose another, which here is the
            // ObjectsBySchema node appended under a Database.
            System.Int32 StateImageIndex = 1;

            // Load guard: children are fetched only while the node is marked as having children
            // but holds none. A node already filled is left alone, so expanding it again does not
            // query the database; ResetDatabaseObjectCtrl rebuilds the roots, after which loading
            // starts over.
            if (aPresentNode.HasChildren == true && aPresentNode.Nodes.Count == 0)
            {
                switch (ToNodeType(aPresentNode))
                {
                    case NodeType.Databases:/* Databases has 1 children,and I use var to store database*/
                        {
                            // Databases lists the current database first, with a caption formatted
                            // from rcCommon.CurrentDatabase, then the other databases with the
                            // same image.
                            StateImageIndex = 6;
                            TDBObject dbSystem = new TDBObject(DBAccessHelper.CurrentDatabase, "", "");
                            trvDatabaseObjects.AppendNode(new System.Object[] { System.String.Format(rcCommon.CurrentDatabase, DBAccessHelper.CurrentDatabase), 
                                                                                                             NodeType.Database, 
                                                                                                             dbSystem }, 
                                                                                                             aPresentNode.Id, 
                                                                                                             StateImageIndex, 
                                                                                                             StateImageIndex, 
                                                                                                             StateImageIndex).HasChildren = true;

                            List<System.String> Databases = DBAccessHelper.GetDatabases();
                            // Removes the current database from the fetched list so it does not
                            // appear twice; e.g. fetched master, Sales, Test with Sales current
                            // gives Sales first, then master and Test.
                            Databases.Remove(DBAccessHelper.CurrentDatabase);
                            AddChildNodes(aPresentNode, NodeType.Database, Databases, StateImageIndex);
                            break;
                        }

                    // Each level-0 type category lists what the matching DBAccessHelper.GetAll
                    // call returns as Object leaves directly under it, each with that type's image
                    // index.
                    case NodeType.InlineFunctions: /* Inline Functions has 1 children,object present. 3 is object picture*/
                        StateImageIndex = 3;
                        AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllInlineFunctions(), StateImageIndex);
                        break;

                    case NodeType.Procedures:/* Procedures has 1 children,object present. 7 is object picture*/ 
                        StateImageIndex = 7;
                        AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllStoredProcedures(), StateImageIndex);
                        break;

                    case NodeType.ScalarFunctions:/* Scalar Functions has 1 children,object present. 13 is object picture*/
                        StateImageIndex = 13;
                        AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllScalarFunctions(), StateImageIndex);
                        break;

                    case NodeType.TableFunctions:/* Table Functions has 1 children,object present. 14 is object picture*/
                        StateImageIndex = 14;
                        AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllTableFunctions(), StateImageIndex);
                        break;

                    case NodeType.Trigger:/* Triggers has 1 children,object present. 9 is object picture*/
                        StateImageIndex = 9;
                        AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllTriggers(), StateImageIndex);
                        break;

                    case NodeType.Views:/* Views has 1 children,object present. 11 is object picture*/
                        StateImageIndex = 11;
                        AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllViews(), StateImageIndex);
                        break;

                    case NodeType.Database:/*Add Object By Schema node to DB tree*/
                        // A Database node gets a single ObjectsBySchema child holding only caption
                        // and kind and no TDBObject; lookups for Database from lower nodes walk
                        // past it to the Database node.
                        trvDatabaseObjects.AppendNode(new System.Object[] { rcCommon.ObjectBySchema, NodeType.ObjectsBySchema }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex).HasChildren = true;
                        break;

                    case NodeType.ObjectsBySchema:/* schema Picture is 2*/
                        StateImageIndex = 2;
                        // The database name comes from the Database ancestor, since the
                        // ObjectsBySchema node itself carries no TDBObject.
                        DBName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        if (DBName.Equals(DBAccessHelper.CurrentDatabase.ToString()))
                        {
                            // For the current database its current schema is listed first and
                            // removed from the fetched list, as with the Databases case; other
                            // databases list their schemas in the order returned.
                            TDBObject dbSystem = new TDBObject("", DBAccessHelper.CurrentSchema, "");
                            trvDatabaseObjects.AppendNode(new System.Object[] { System.String.Format(rcCommon.CurrentSchema, DBAccessHelper.CurrentSchema), NodeType.Schema, dbSystem }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex).HasChildren = true;

                            List<System.String> Schemas = DBAccessHelper.GetSchemas(DBName);
                            Schemas.Remove(DBAccessHelper.CurrentSchema);
                            AddChildNodes(aPresentNode, NodeType.Schema, Schemas, StateImageIndex);
                        }
                        else
                        {
                            AddChildNodes(aPresentNode, NodeType.Schema, DBAccessHelper.GetSchemas(DBName), StateImageIndex);
                        }

                        break;

                    case NodeType.Schema:
                        // A Schema node expands into its six type categories without querying the
                        // database.
                        AddObjectBySchemaNode(aPresentNode);
                        break;


                    case NodeType.ProceduresByDBSchema:/*Procedures has 1 children(object),and object is not parent,so bool is false,don't forget get the needed master(database/schema)*/
                        StateImageIndex = 7;
                        // Each by-schema category needs both ancestors: the database name from the
                        // level-1 Database node and the schema name from the level-3 Schema node,
                        // e.g. Sales and dbo, before the matching objects are listed as
                        // ObjectByDBSchema leaves.
                        DBName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        SchemaName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetStoredProceduresByDBSchame(DBName, SchemaName), StateImageIndex);
                        break;

                    case NodeType.InlineFunctionsByDBSchema:/*Inline Functions has 1 children(object),and object is not parent,so bool is false,don't forget get the needed master(database/schema)*/
                        StateImageIndex = 3;
                        DBName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        SchemaName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetInlineFunctionByDBSchema(DBName, SchemaName), StateImageIndex);
                        break;

                    case NodeType.ScalarFunctionsByDBSchema:/*Scalar Functions has 1 children(object),and object is not parent,so bool is false,don't forget get the needed master(database/schema)*/
                        StateImageIndex = 13;
                        DBName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        SchemaName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetScalarFunctionsByDBSchema(DBName, SchemaName), StateImageIndex);
                        break;

                    case NodeType.TableFunctionsByDBSchema:/*Table Functions has 1 children(object),and object is not parent,so bool is false,don't forget get the needed master(database/schema)*/
                        StateImageIndex = 14;
                        DBName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        SchemaName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetTableFunctionsByDBSchema(DBName, SchemaName), StateImageIndex);
                        break;

                    case NodeType.TriggerByDBSchema:/*Triggers has 1 children(object),and object is not parent,so bool is false,don't forget get the needed master(database/schema)*/
                        StateImageIndex = 9;
                        DBName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        SchemaName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetTriggersByDBSchema(DBName, SchemaName), StateImageIndex);
                        break;

                    case NodeType.ViewsByDBSchema:/*Views has 1 children(object),and object is not parent,so bool is false,don't forget get the needed master(database/schema)*/
                        StateImageIndex = 11;
                        DBName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        SchemaName = GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetViewsByDBSchema(DBName, SchemaName), StateImageIndex);
                        break;
                }
            }
        }

        //Build _result.Option_Text when someone select some node and click the 'add'
        private void BuildSelectedObjectString(ref SelectedJob _result)
        {
            TDBObject _DB, _DB1, _Schema, TargetTDBObject;

            // Acts on the focused node, not a parameter, which is why AddObject focuses each item
            // before calling it. Each case fills the four parts and uses "All" for every level the
            // node does not pin down; the Databases root has no case, so _result keeps what it
            // held on entry.
            TreeListNode tmpTreeNode = trvDatabaseObjects.FocusedNode;
            try
            {
                switch (ToNodeType(tmpTreeNode))
                {
                    // Object leaf under a level-0 category: the type is the parent category's
                    // caption (its TDBObject.Name), while database, schema and name come from the
                    // leaf's own TDBObject.
                    case NodeType.Object:
                        {
                            _DB = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Object);
                            TDBObject TmpDB_DTBObject = GetTDBObjectByTreeNode(tmpTreeNode.ParentNode);                            
                            _result = new SelectedJob(TmpDB_DTBObject.Name, _DB.Database, _DB.Schema, _DB.Name);
                            break;
                        }

                    // A Database node, or its ObjectsBySchema child, stands for the whole
                    // database, e.g. Sales gives "All->Sales.All.All".
                    case NodeType.Database:
                    case NodeType.ObjectsBySchema:
                        {
                            _DB = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Database);
                            _result = new SelectedJob(strAll, _DB.Database, strAll, strAll);
                            break;
                        }

                    // A Schema node stands for every object in that schema, e.g. dbo in Sales
                    // gives "All->Sales.dbo.All".
                    case NodeType.Schema:
                        {
                            _DB = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Database);
                            _Schema = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Schema);
                            _result = new SelectedJob(strAll, _DB.Database, _Schema.Schema, strAll);
                            break;
                        }
                    // Leaf under a by-schema category: type from the parent category's caption,
                    // database and schema from the ancestors, name from the leaf; under a category
                    // captioned Procedures, GetOrders in Sales.dbo gives
                    // "Procedure->Sales.dbo.GetOrders".
                    case NodeType.ObjectByDBSchema:
                        {
                            _DB1 = GetTDBObjectByTreeNode(tmpTreeNode.ParentNode);
                            _DB = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Database);
                            _Schema = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Schema);
                            TargetTDBObject = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.ObjectByDBSchema);
                            _result = new SelectedJob(_DB1.Name, _DB.Database, _Schema.Schema, TargetTDBObject.Name);
                            break;
                        }
                    // A level-0 type category spans every database and schema, e.g. a category
                    // captioned Views gives "View->All.All.All".
                    case NodeType.InlineFunctions:
                    case NodeType.Procedures:
                    case NodeType.ScalarFunctions:
                    case NodeType.TableFunctions:
                    case NodeType.Trigger:
                    case NodeType.Views:
                        {
                            TargetTDBObject = GetTDBObjectByTreeNode(tmpTreeNode);
                            _result = new SelectedJob(TargetTDBObject.Name, strAll, strAll, strAll);
                            break;
                        }
                    // A by-schema category spans one schema, e.g. Views under Sales.dbo gives
                    // "View->Sales.dbo.All".
                    case NodeType.InlineFunctionsByDBSchema:
                    case NodeType.ProceduresByDBSchema:
                    case NodeType.ScalarFunctionsByDBSchema:
                    case NodeType.TableFunctionsByDBSchema:
                    case NodeType.TriggerByDBSchema:
                    case NodeType.ViewsByDBSchema:
                        {
                            TargetTDBObject = GetTDBObjectByTreeNode(tmpTreeNode);
                            _DB1 = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Database);
                            _Schema = GetTDBObjectByTreeNode(tmpTreeNode, NodeType.Schema);
                            _result = new SelectedJob(TargetTDBObject.Name, _DB1.Database, _Schema.Schema, strAll);
                            break;
                        }
                }
            }
            catch (Exception E)
            {
                // A failed lookup shows the message and leaves _result as it was on entry.
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }

        }

        //Extract DB.Schema.Type from the string aName
        private void DecodeNameStr(System.String aObject, ref System.String aType, ref System.String aDB, ref System.String aSchema, ref System.String aName)
        {
            // Splits a key built by SelectedJob.ToString into its parts:
            // "Procedure->Sales.dbo.GetOrders" splits on "->" and "." into Procedure, Sales, dbo
            // and GetOrders. A string without any "." leaves all four ref arguments untouched.
            String[] res = null;
            int fieldIndex = aObject.IndexOf(".");
            if (fieldIndex != -1)
            {
                string[] aSeparator = new string[] { strPointer, "." };
                res = aObject.Split(aSeparator, System.StringSplitOptions.None);
                aType = res[0];
                aDB = res[1];
                aSchema = res[2];
                aName = res[3];
            }
        }

        //Build _result.Option_Text when someone select some node and click the 'add'
        private void AddObject(TreeListMultiSelection SelectedNodes)
        {
            // Adds one grid row per eligible selected node, removing rows that the new, broader
            // row covers; any failure stops the loop and shows the message.
            try
            {
                SelectedJob _result = null;
                foreach (TreeListNode item in SelectedNodes)
                {
                    // IsStandardObjectCategorySelected, RemoveFocusedNodeDescendant,
                    // BuildSelectedObjectString and the ancestor and category checks all read
                    // FocusedNode, so focusing the item is what makes them act on it.
                    trvDatabaseObjects.FocusedNode = item;
                    // The Databases root cannot be added as a row, so it is skipped.
                    if (ToNodeType(item) == NodeType.Databases)
                        continue;
                    // A level-0 type category replaces anything chosen beneath it, then its own
                    // row is added, e.g. "Procedure->All.All.All".
                    if (IsStandardObjectCategorySelected())
                    {
                        // The flag is set before RemoveFocusedNodeDescendant because by-schema
                        // categories reuse the same rcCommon captions: with the Procedures flag
                        // on, rows for any by-schema Procedures node (level 4) or a procedure
                        // under one (level 5) match by caption and are removed.
                        UpdateSelectedObjectsFlag(trvDatabaseObjects.FocusedNode, true);
                        RemoveFocusedNodeDescendant();
                        BuildSelectedObjectString(ref _result);
                        if (_result != null)
                        {
                            // SelectedObject is the primary key, so Rows.Contains is a key lookup;
                            // skipping an existing key keeps Rows.Add from throwing
                            // ConstraintException.
                            if (!DatabaseObjectDataSet.Tables[0].Rows.Contains(_result.ToString()))
                            {
                                BuildSelectedObjectString(ref _result);
                                // Values follow the column order SelectedObject,
                                // IncludeDependents, Node, Database, Schema, ObjectName,
                                // ObjectType; the TreeListNode itself is stored so removal and
                                // ancestry checks can relate rows to tree positions.
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Add(new System.Object[] { _result.ToString(), false, trvDatabaseObjects.FocusedNode, _result.ObjectDatabase, _result.ObjectSchema, _result.ObjetctName, _result.ObjectType });
                            }
                        }
                    }
                    else if (!IsSelectedNodeBelongsSelectedStandardObjectCategory() && !IsSelectedParentNodeBelongsToSelectedStandardObjectCategory() && !IsFocusedNodeAncestorHasAlreadySelected())
                    {
                        // Reached for nodes below the top level only when no flagged category
                        // covers them, by their own caption or their parent's, and neither parent
                        // nor grandparent row is in the grid; e.g. with "All->Sales.dbo.All"
                        // present, a procedure leaf under that schema has the Schema node as
                        // grandparent and is skipped.
                        BuildSelectedObjectString(ref _result);
                        if (!DatabaseObjectDataSet.Tables[0].Rows.Contains(_result.ToString()))
                        {
                            // Rows for nodes beneath this one are dropped before the broader row
                            // goes in, e.g. adding a Schema removes earlier rows for its
                            // categories and objects.
                            RemoveFocusedNodeDescendant();
                            BuildSelectedObjectString(ref _result);
                            if (!DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Contains(_result.ToString()))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Add(new System.Object[] { _result.ToString(), false, trvDatabaseObjects.FocusedNode, _result.ObjectDatabase, _result.ObjectSchema, _result.ObjetctName, _result.ObjectType });
                            }
                        }
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Add the string to the grid,and they're all ObjectBySchema NodeType,because ObjectBySchema is the max range
        /// </summary>
        /// <param name="aString"></param>
        private void AddDatabaseObjectToTable(System.String aString)
        {
            // Adds a row with the key, IncludeDependents false and a NodeStruct in the Node
            // column, leaving Database, Schema, ObjectName and ObjectType unset; there is no
            // Contains check, so an existing key makes Rows.Add throw ConstraintException to the
            // caller.
            DataRow dr = DatabaseObjectDataSet.Tables[0].NewRow();
            dr["SelectedObject"] = aString;
            dr["IncludeDependents"] = false;
            dr["Node"] = new NodeStruct("", NodeType.ObjectByDBSchema);
            DatabaseObjectDataSet.Tables[0].Rows.Add(dr);
            grdSelectedObject.Refresh();
        }

        /// <summary>
        /// Used for return the database and object information 
        /// </summary>
        /// <param name="aObjectString">Type->DBName.SchemaName.ObjectName</param>
        /// <param name="ObjectString_Database"></param>
        /// <param name="ObjectString_Schema"></param>
        /// <param name="ObjectString_ObjectType"></param>
        /// <param name="ObjectString_ObjectName"></param>
        private void ExtractInfoFromObjectString(System.String aObjectString, ref System.String ObjectString_Database, ref System.String ObjectString_Schema, ref System.String ObjectString_ObjectType, ref System.String ObjectString_ObjectName)
        {
            // Same split as DecodeNameStr but without the "." test, then
            // TDBAccessHelper.UnBracketString on each non-empty part except the type; a string
            // with fewer than three separators leaves res shorter than four and the indexing
            // throws IndexOutOfRangeException.
            String[] res = null;
            string splitChar = ".";
            string[] aSeparator = new string[] { strPointer, splitChar };

            res = aObjectString.Split(aSeparator, System.StringSplitOptions.None);
            ObjectString_ObjectType = res[0];
            ObjectString_Database = res[1];
            ObjectString_Schema = res[2];
            ObjectString_ObjectName = res[3];

            if (ObjectString_Database != string.Empty)
            {
                ObjectString_Database = TDBAccessHelper.UnBracketString(ObjectString_Database);
            }

            if (ObjectString_Schema != string.Empty)
            {
                ObjectString_Schema = TDBAccessHelper.UnBracketString(ObjectString_Schema);
            }

            if (ObjectString_ObjectName != string.Empty)
            {
                ObjectString_ObjectName = TDBAccessHelper.UnBracketString(ObjectString_ObjectName);
            }
        }

        //used for add database object to _result
        private void ForSummaryString(string aString, ref string aJobType, ref string aJob)
        {
            System.String DatabaseName = "";
            System.String SchemaName = "";
            System.String ObjectName = "";
            System.String ObjectType = "";
            ExtractInfoFromObjectString(aString, ref DatabaseName, ref SchemaName, ref ObjectType, ref ObjectName);
            // Formats a summary line from a key, e.g. "Procedure->Sales.dbo.GetOrders" gives
            // "Database=Sales; Schema=dbo; Object Type=Procedure; Object Name=GetOrders;", with
            // the job type fixed to "Database Object".
            aJob = System.String.Format("Database={0}; Schema={1}; Object Type={2}; Object Name={3};", DatabaseName, SchemaName, ObjectType, ObjectName);
            aJobType = "Database Object";
        }

        //used for add database object to summary
        private void ForSummaryString(SelectedJob aSelectJob, ref System.String aJobType, ref System.String aJob)
        {
            // Same summary format built from an existing SelectedJob, so its parts are used as
            // stored with no unbracketing.
            aJob = System.String.Format("Database={0}; Schema={1}; Object Type={2}; Object Name={3};", aSelectJob.ObjectDatabase, aSelectJob.ObjectSchema, aSelectJob.ObjectType, aSelectJob.ObjetctName);
            aJobType = "Database Object";
        }

        //when grid's count==0,than remove not enable
        private void UpdateButtonEnableStatus()
        {
            // Decides on the row count alone, whereas DisableButtonRemove also needs a focused and
            // selected row.
            try
            {
                if (DatabaseObjectDataSet.Tables["tblSelectedObject"] != null)
                {
                    if (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count > 0)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;

                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        //Parse the aStr to aSelectedJob,fore remove function
        private void DecodeStrToSelectedJob(System.String aStr, ref SelectedJob aSelectedJob)
        {
            System.String DatabaseName = "";
            System.String SchemaName = "";
            System.String ObjectName = "";
            System.String Objecttype = "";
            // A key without "." leaves the four locals empty, giving a SelectedJob of empty
            // strings, since ReBuildString returns "" unchanged.
            DecodeNameStr(aStr, ref Objecttype, ref DatabaseName, ref SchemaName, ref ObjectName);
            // The type goes through ReBuildString again, which leaves singular names and "All" as
            // they are.
            aSelectedJob = new SelectedJob(Objecttype, DatabaseName, SchemaName, ObjectName);
        }

        //Change SelectedStandardObjectsCategory_DisplayText index f  alse ,when the node is staydard objectcategory and remove the node
        private void UpdateSelectedObjectsFlag(TreeListNode aNode, System.Boolean aIsSelected)
        {
            try
            {
                // Matches by caption alone, so a node whose caption equals a category's text
                // updates that category's flag whatever its level; the first match wins, and index
                // 0 is the Databases category.
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    if (ToNodeText(aNode) == StandardObjectsCategory_DisplayText[i].Text)
                    {
                        IsSelectedStandardObjectsCategory_DisplayText[i] = aIsSelected;
                        break;
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        //remove current node sub node,check if one of node's decendant node be selected! if decendant node has be selected,just delete the node from gridview!

        private void RemoveFocusedNodeDescendant()
        {
            try
            {

                // Rows added by this control are in Added state, and DataRow.Delete on such a row
                // removes it from Rows at once; decrementing both the count and i makes the loop
                // re-examine the row that moved into the freed index. Rows whose Node reads as ""
                // and level-0 rows are never removed here.
                int SelectedObjectCount = DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count;
                for (int i = 0; i < SelectedObjectCount; i++)
                {
                    if (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"].ToString() != "" &&
                        ((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).Level != 0)
                    {
                        // Level 1 rows, a Database or an Object leaf, go when the focused node is
                        // one of their ancestors, e.g. an Object leaf when its own level-0
                        // category is added.
                        if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).Level == 1)
                        {
                            if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).HasAsParent(trvDatabaseObjects.FocusedNode))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i].Delete();
                                SelectedObjectCount--;
                                i--;
                            }
                        }
                        else if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).Level == 2)
                        {
                            // An ObjectsBySchema row goes when it lies under the focused node or a
                            // flagged category covers it by its own caption or its parent's.
                            if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                IsSelectedParentNodeBelongsToSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]) ||
                                IsSelectedNodeBelongsSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i].Delete();
                                SelectedObjectCount--;
                                i--;
                            }
                        }
                        else if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).Level == 3)
                        {
                            // A Schema row goes when the focused node is among its ancestors, e.g.
                            // its Database node being added, or when a flagged category covers it
                            // by caption.
                            if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).ParentNode.HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                ((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                IsSelectedParentNodeBelongsToSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]) ||
                                IsSelectedNodeBelongsSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i].Delete();
                                SelectedObjectCount--;
                                i--;
                            }
                        }
                        else if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).Level == 4)
                        {
                            // A by-schema category row also goes when its own caption matches a
                            // flagged root category, which is how adding the root Procedures
                            // category clears the by-schema Procedures rows of every schema.
                            if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).ParentNode.ParentNode.HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                ((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).ParentNode.HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                ((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                IsSelectedParentNodeBelongsToSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]) ||
                                IsSelectedNodeBelongsSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i].Delete();
                                SelectedObjectCount--;
                                i--;
                            }
                        }
                        else if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).Level == 5)
                        {
                            // An object row at level 5 goes when any ancestor is the focused node
                            // or its parent's caption is a flagged category, e.g. a procedure row
                            // under a by-schema Procedures node after the root Procedures category
                            // is added.
                            if (((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).ParentNode.ParentNode.ParentNode.HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                ((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).ParentNode.ParentNode.HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                ((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).ParentNode.HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                ((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]).HasAsParent(trvDatabaseObjects.FocusedNode) ||
                                IsSelectedParentNodeBelongsToSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]) ||
                                IsSelectedNodeBelongsSelectedStandardObjectCategory((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"]))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i].Delete();
                                SelectedObjectCount--;
                                i--;
                            }
                        }
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Used for Get Job SubType from the Object Type
        /// </summary>
        /// <param name="aType"></param>
        /// <returns></returns>
        private TCommonScanJobSubType GetDBObjScanJobSubType(TObjectType aType)
        {
            // Maps an object type to the scan-job subtype: CLR, extended and replication-filter
            // variants fold into their plain counterparts, Schema maps to Database, and any type
            // not listed stays All, which AppendDBObjScanJob takes as a reason not to append.
            TCommonScanJobSubType SubType = TCommonScanJobSubType.All;
            switch (aType)
            {
                case TObjectType.Schema:
                    SubType = TCommonScanJobSubType.Database;
                    break;
                case TObjectType.ScalarFunction:
                    SubType = TCommonScanJobSubType.ScalarFunction;
                    break;
                case TObjectType.InLineFunction:
                    SubType = TCommonScanJobSubType.InlineFunction;
                    break;
                case TObjectType.StoredProcedure:
                case TObjectType.ExtendedStoredProcedure:
                    SubType = TCommonScanJobSubType.StoreProc;
                    break;
                case TObjectType.TableFunction:
                    SubType = TCommonScanJobSubType.TableFunction;
                    break;
                case TObjectType.Trigger:
                    SubType = TCommonScanJobSubType.Trigger;
                    break;
                case TObjectType.View:
                    SubType = TCommonScanJobSubType.View;
                    break;
                case TObjectType.CLRStoredProcedure:
                case TObjectType.ReplicationFilterProcedure:
                    SubType = TCommonScanJobSubType.StoreProc;
                    break;
                case TObjectType.CLRScalarFunction:
                    SubType = TCommonScanJobSubType.ScalarFunction;
                    break;
                case TObjectType.CLRTableFunction:
                    SubType = TCommonScanJobSubType.TableFunction;
                    break;
                case TObjectType.CLRTrigger:
                    SubType = TCommonScanJobSubType.Trigger;
                    break;
            }
            return SubType;
        }

        //use this fun to convent string to TScanJobSubType
        private TCommonScanJobSubType GetJobSubType(System.String aObjectType)
        {
            // "All" gives All and the exact lowercase "database" gives None; otherwise the text is
            // compared case-insensitively with the ToString of ObjectBySchemaCategory_Display
            // entries 0 to 5, mapped in that order to InlineFunction, StoreProc, ScalarFunction,
            // TableFunction, Trigger and View. No match gives All, and so does a null argument,
            // after ToUpper throws and the error is shown.
            TCommonScanJobSubType result = (TCommonScanJobSubType)(TCommonScanJobSubType.All);
            try
            {
                if (aObjectType == strAll)
                {
                    return TCommonScanJobSubType.All;
                }
                if (aObjectType == "database")
                {
                    return TCommonScanJobSubType.None;
                }

                if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[0].ToString().ToUpper())
                {
                    return TCommonScanJobSubType.InlineFunction;
                }
                else if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[1].ToString().ToUpper())
                {
                    return TCommonScanJobSubType.StoreProc;
                }
                else if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[2].ToString().ToUpper())
                {
                    return TCommonScanJobSubType.ScalarFunction;
                }
                else if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[3].ToString().ToUpper())
                {
                    return TCommonScanJobSubType.TableFunction;
                }
                else if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[4].ToString().ToUpper())
                {
                    return TCommonScanJobSubType.Trigger;
                }
                else if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[5].ToString().ToUpper())
                {
                    return TCommonScanJobSubType.View;
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return result;
        }

        /// <summary>
        /// True when the focused node's parent carries the caption of a flagged category, e.g. a
        /// leaf whose parent is the added root Procedures category or a by-schema category with
        /// that same caption.
        /// </summary>
        private System.Boolean IsSelectedParentNodeBelongsToSelectedStandardObjectCategory()
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    if (ToNodeText(trvDatabaseObjects.FocusedNode.ParentNode) == StandardObjectsCategory_DisplayText[i].Text &&
                        IsSelectedStandardObjectsCategory_DisplayText[i] == true)
                    {
                        return true;
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }
        /// <summary>
        /// Same test for a given node; RemoveFocusedNodeDescendant calls it only for rows at level
        /// 2 or deeper, whose parent exists.
        /// </summary>
        private System.Boolean IsSelectedParentNodeBelongsToSelectedStandardObjectCategory(DevExpress.XtraTreeList.Nodes.TreeListNode aSelectedNode)
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    if (ToNodeText(aSelectedNode.ParentNode) == StandardObjectsCategory_DisplayText[i].Text &&
                        IsSelectedStandardObjectsCategory_DisplayText[i] == true)
                    {
                        return true;
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        /// <summary>
        /// True when the node's own caption is that of a flagged category, which also holds for a
        /// level-4 by-schema category sharing the caption.
        /// </summary>
        private System.Boolean IsSelectedNodeBelongsSelectedStandardObjectCategory(DevExpress.XtraTreeList.Nodes.TreeListNode aSelectedNode)
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    if (ToNodeText(aSelectedNode) == StandardObjectsCategory_DisplayText[i].Text &&
                    IsSelectedStandardObjectsCategory_DisplayText[i] == true)
                    {
                        return true;
                    }
                }

            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        /// <summary>
        /// Same test on the focused node; AddObject uses it to refuse a by-schema category already
        /// covered by its flagged root category.
        /// </summary>
        private System.Boolean IsSelectedNodeBelongsSelectedStandardObjectCategory()
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    if (ToNodeText(trvDatabaseObjects.FocusedNode) == StandardObjectsCategory_DisplayText[i].Text &&
                        IsSelectedStandardObjectsCategory_DisplayText[i] == true)
                    {
                        return true;
                    }
                }

            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        /// <summary>
        /// True for a focused level-0 node whose caption is one of the seven category captions,
        /// flag or not; AddObject skips Databases before calling, so there it singles out the six
        /// type categories.
        /// </summary>
        private System.Boolean IsStandardObjectCategorySelected()
        {
            try
            {
                if (trvDatabaseObjects.FocusedNode.Level == 0)
                {
                    for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                    {
                        if (ToNodeText(trvDatabaseObjects.FocusedNode) == StandardObjectsCategory_DisplayText[i].Text)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        // check the node's ancestor has selected or not
        private System.Boolean IsFocusedNodeAncestorHasAlreadySelected()
        {
            try
            {
                // Looks only two levels up, e.g. for a Schema node at level 3, its ObjectsBySchema
                // and Database rows.
                if (IsFocusedNodeParentAlreadySelected() || IsFocusedNodeParentParentAlreadySelected())
                {
                    return true;
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        //if current node's parent has selected return true
        private System.Boolean IsFocusedNodeParentAlreadySelected()
        {
            try
            {
                for (int i = 0; i < DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count; i++)
                {
                    // Rows without a tree node read as "" and are skipped before the cast; the
                    // test compares the stored TreeListNode with the parent by reference.
                    if (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"].ToString() != "" &&
                        (DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"] == trvDatabaseObjects.FocusedNode.ParentNode)
                    {
                        return true;
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        //if curren node's parent'parent has selected return true
        private System.Boolean IsFocusedNodeParentParentAlreadySelected()
        {
            try
            {
                for (int i = 0; i < DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count; i++)
                {
                    // For a level-1 node the grandparent is null, and no stored node equals null,
                    // so the result is false.
                    if (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"].ToString() != "" &&
                        (DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"] == trvDatabaseObjects.FocusedNode.ParentNode.ParentNode)
                    {
                        return true;
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        //Check if aSchema.aName had be add to aJobSubType or not
        private System.Boolean IsDBObjectSelected(System.String aDependedSchema, TCommonScanJobSubType aAssignJobSubType, System.String aDependedObjectName)
        {
            // Matches schema, subtype and name but not database; a null ReturnGroup means nothing
            // is selected yet.
            System.Boolean Result = false;
            try
            {
                if (ReturnGroup != null)
                {
                    for (int i = 0; i < ReturnGroup.CommonScanJobs.Count; i++)
                    {
                        if (ReturnGroup.CommonScanJobs[i].PathORSchema == aDependedSchema &&
                            ReturnGroup.CommonScanJobs[i].JobSubType == aAssignJobSubType &&
                            ReturnGroup.CommonScanJobs[i].Name == aDependedObjectName)
                        {
                            Result = true;
                            break;
                        }
                    }
                }

            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            return Result;
        }

        //Check if aDatabase.aSchema.aName had be add to aJobSubType or not
        private System.Boolean IsDBObjectSelected(System.String aDependedDatabase, System.String aDependedSchema, TCommonScanJobSubType aAssignJobSubType, System.String aDependedObjectName)
        {
            // Full match including the database; AppendDependentObjectScanJob uses it to keep an
            // object and its dependents from being added to ReturnGroup twice.
            if (ReturnGroup != null)
            {
                for (int i = 0; i < ReturnGroup.CommonScanJobs.Count; i++)
                {
                    if (ReturnGroup.CommonScanJobs[i].DatabaseName == aDependedDatabase &&
                        ReturnGroup.CommonScanJobs[i].PathORSchema == aDependedSchema &&
                        ReturnGroup.CommonScanJobs[i].JobSubType == aAssignJobSubType &&
                        ReturnGroup.CommonScanJobs[i].Name == aDependedObjectName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Grid layout file name shared by SaveLayout, LoadLayout and the static
        /// ResetDefaultLayout.
        /// </summary>
        private static System.String fileucSelectedObject = "ucSelectedObject.xml";
        /// <summary>
        /// Middle part of the connection chooser's layout file name, placed after the CurrentModule
        /// name.
        /// </summary>
        private static readonly TSqlsvrCommon.TLayoutsSubName FCurrentSubModule = TSqlsvrCommon.TLayoutsSubName.DatabaseObjects;
        /// <summary>
        /// To show or hide the choose connection
        /// </summary>
        /// <param name="abol">true to show the choose connection</param>
        public void SetChooseConnectionVisible(bool abol)
        {
            lblConnection.Visible = abol;
            lblConnection.Enabled = abol;
            ucChooseConnection.Visible = abol;
            ucChooseConnection.Enabled = abol;
            // With the chooser shown, tree and grid start 26 pixels lower (y 42 instead of 16) and
            // are 33 pixels shorter (267 instead of 300), so their bottom edges land at 309 rather
            // than 316.
            if (abol == true)
            {
                grdSelectedObject.Location = new System.Drawing.Point(273, 42);
                grdSelectedObject.Size = new System.Drawing.Size(225, 267);
                trvDatabaseObjects.Location = new System.Drawing.Point(16, 42);
                trvDatabaseObjects.Size = new System.Drawing.Size(220, 267);
            }
            else
            {
                grdSelectedObject.Location = new System.Drawing.Point(273, 16);
                grdSelectedObject.Size = new System.Drawing.Size(225, 300);
                trvDatabaseObjects.Location = new System.Drawing.Point(16, 16);
                trvDatabaseObjects.Size = new System.Drawing.Size(220, 300);
            }
        }

        private void ucChooseConnection_OnSelectedGroupChanged()
        {
            this.Cursor = Cursors.WaitCursor;
            frmAddCommonScanJobWizard ancestorForm = this.ParentForm as frmAddCommonScanJobWizard;
            if (ancestorForm != null)
            {
                // The chosen connection value is passed to the owning wizard as text; when the
                // control sits on any other form, only the cursor changes.
                ancestorForm.SetAddJobConnectionProfile(this.ucChooseConnection.ConnectionEditor.EditValue.ToString());
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// called by filter. to add filter string to ObjectDataset
        /// </summary>
        /// <param name="aDatabase"></param>
        /// <param name="aUser"></param>
        /// <param name="aObjectType"></param>
        /// <param name="aSelectedDBObjectsName"></param>
        public void AddObject_CalledByFilterForm(string aDatabase, string aUser, string aObjectType, StringCollection aSelectedDBObjectsName)
        {
            try
            {
                string _result = "";
                foreach (string item in aSelectedDBObjectsName)
                {
                    // Uses the same key format as SelectedJob.ToString, e.g. type "View", database
                    // "Sales", user "dbo" and item "vOrders" give "View->Sales.dbo.vOrders"; keys
                    // already present are skipped.
                    _result = aObjectType + this.strPointer + aDatabase + "." + aUser + "." + item;
                    if (!DatabaseObjectDataSet.Tables[0].Rows.Contains(_result))
                    {
                        // No tree node is stored, so these rows' Node value reads as "" through
                        // ToString and every tree-based check and removal passes them over.
                        this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Add(new object[] { _result, false, null, aDatabase, aUser, item, aObjectType });
                    }
                }
                this.grdSelectedObject.Refresh();
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// used by filter,choose database show or hide with the filter form
        /// </summary>
        /// <param name="aIsVisible"></param>
        public void IsLblSelectConnectionVisible(bool aIsVisible)
        {
            lblSelectCaptured.Visible = aIsVisible;
            lblSelectCaptured.Enabled = aIsVisible;
        }

        /// <summary>
        /// used by database filter, to reset the Database Tree
        /// </summary>
        public void ResetDatabaseObjectCtrl()
        {
            // Does nothing before Load has built the roots; otherwise it empties the tree and
            // every grid row and rebuilds only the seven roots, so children are fetched again on
            // the next expand.
            if (trvDatabaseObjects.Nodes.Count > 0)
            {
                trvDatabaseObjects.Nodes.Clear();
                DatabaseObjectDataSet.Clear();
                AddRootNode();
            }
        }
        /// <summary>
        /// to enable or disable this user control's contrals,just used for Pending...
        /// </summary>
        /// <param name="aIsEnable"></param>
        public void EnableUserControl(bool aIsEnable)
        {
            // Toggles the top-level children only, then forces the connection chooser, its label
            // and lblSelectCaptured back on and recomputes Add and Remove from the current tree
            // and grid selection.
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Enabled = aIsEnable;
            }
            lblConnection.Enabled = true;
            ucChooseConnection.Enabled = true;
            lblSelectCaptured.Enabled = true;
            DisableButtonInFirstNode();
            DisableButtonRemove();
        }

        /// <summary>
        /// Disable the "Add" button when only the Databases node is selected
        /// </summary>
        public void DisableButtonInFirstNode()
        {
            // Add is enabled for any selection except exactly one node captioned like the
            // Databases category; with several nodes selected, Databases among them, Add stays on
            // and AddObject skips that node.
            if (trvDatabaseObjects.Nodes != null && trvDatabaseObjects.Nodes.Count > 0)
            {
                TreeListMultiSelection selection = trvDatabaseObjects.Selection;
                btnAdd.Enabled = true;
                if (selection != null)
                {
                    if (selection.Count == 1)
                    {
                        TreeListNode firstNode = selection[0];
                        if (ToNodeText(firstNode) == StandardObjectsCategory_DisplayText[0].Text)
                        {
                            btnAdd.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disable the "Remove" button if there are no rows selected in the Selected Objects Grid
        /// </summary>
        public void DisableButtonRemove()
        {
            btnRemove.Enabled = false;
            // Remove needs a focused data row (the grid view uses negative handles for non-data
            // rows) and at least one selected row.
            if (gridViewSelectedObject.FocusedRowHandle >= 0 && gridViewSelectedObject.SelectedRowsCount > 0)
            {
                btnRemove.Enabled = true;
            }
        }

        private void ucAddJobWizardDatabaseObjectsCtrl_Load(object sender, System.EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            // Only the seven root nodes are built at load; the database is not queried until a
            // node is expanded.
            AddRootNode();
            Endisable();
        }
        /// <summary>
        /// Set default endisable status for the ucAddJobWizardDatabaseObjectsCtrl
        /// </summary>
        public void Endisable()
        {
            tableLayoutPanel1.Enabled = true;
            panelControl3.Enabled = true;
            this.ucChooseConnection.Enabled = true;
        }

        private void trvDatabaseObjects_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // Double-click adds only leaves, which here are the Object and ObjectByDBSchema
                // kinds, the only ones appended with HasChildren false.
                if (trvDatabaseObjects.FocusedNode != null && btnAdd.Enabled && !trvDatabaseObjects.FocusedNode.HasChildren)
                {
                    btnAdd.PerformClick();
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        private void trvDatabaseObjects_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            try
            {
                // Add and Remove are off while children load; the finally block re-evaluates Add
                // only, and Remove returns through the grid's selection handler.
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                // The expanding node becomes the only selected and focused node, so a following
                // Add acts on it.
                trvDatabaseObjects.Selection.Clear();
                trvDatabaseObjects.SetFocusedNode(e.Node);
                e.Node.Selected = true;
                RemoveBlankChildNode(e.Node);
                SearchChildNodeFromDB(e.Node);
            }
            catch (Torritix.Tuning.SQLSvr.ConnectionPoolWrapper.ConnException ex)
            {
                // A ConnException with CancelledCheckProfile blocks the expand silently; any other
                // ConnException lets the node expand with whatever children were appended before
                // it.
                if (ex.CancelledCheckProfile)
                {
                    e.CanExpand = false;
                }
            }
            catch (Exception ex)
            {
                // Any other failure cancels the expand and shows the message; if no child was
                // appended, Nodes.Count is still 0 and the next expand tries the load again.
                e.CanExpand = false;
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            finally
            {
                DisableButtonInFirstNode();
                this.Cursor = Cursors.Default;
            }
        }

        private void trvDatabaseObjects_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // The collapsing node becomes the only selected and focused node, as in BeforeExpand.
            trvDatabaseObjects.Selection.Clear();
            trvDatabaseObjects.SetFocusedNode(e.Node);
            e.Node.Selected = true;
        }

        private void trvDatabaseObjects_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }

        private void trvDatabaseObjects_SelectionChanged(object sender, System.EventArgs e)
        {
            DisableButtonInFirstNode();
        }

        private void trvDatabaseObjects_AfterExpand(object sender, NodeEventArgs e)
        {
            try
            {
                // Levels 0, 2 and 4 hold the category nodes (root categories, ObjectsBySchema and
                // the by-schema categories), which switch to state image 1 while expanded and back
                // to 0 in AfterCollapse; other levels keep the image they were appended with.
                if (e.Node.Level == 0 || e.Node.Level == 2 || e.Node.Level == 4)
                {
                    e.Node.StateImageIndex = 1;
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        private void trvDatabaseObjects_AfterCollapse(object sender, NodeEventArgs e)
        {
            try
            {
                if (e.Node.Level == 0 || e.Node.Level == 2 || e.Node.Level == 4)
                {
                    e.Node.StateImageIndex = 0;
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        private void trvDatabaseObjects_DragDrop(object sender, DragEventArgs e)
        {
            // Suppress the default of showing a drag-and-drop operation.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Holds the tree's Selection object as read when a drag leaves the tree;
        /// grdSelectedObject_DragDrop hands it to AddObject.
        /// </summary>
        TreeListMultiSelection selectedNodes;
        private void trvDatabaseObjects_DragLeave(object sender, System.EventArgs e)
        {
            // this sets the Cursor for the panel the user is dragging over
            this.Cursor = Cursors.Arrow;
            // Remember which rows were selected.
            selectedNodes = trvDatabaseObjects.Selection;
        }

        private void grdSelectedObject_DragEnter(object sender, DragEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            // Accepting the drag as Copy lets the drop reach the grid; the dragged data itself is
            // never read, the remembered tree selection is used instead.
            e.Effect = DragDropEffects.Copy;
            this.Cursor = Cursors.Default;
        }

        private void grdSelectedObject_DragDrop(object sender, DragEventArgs e)
        {
            AddObject(selectedNodes);
        }
        private void gridViewSelectedObject_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = gridViewSelectedObject.CalcHitInfo(new Point(e.X, e.Y));
            // A double-click on a row area, not a column header, acts like Remove when that button
            // is enabled.
            if (!hi.InColumn && hi.InRow && e.Clicks == 2 && btnRemove.Enabled)
            {
                btnRemove.PerformClick();
            }
        }
        private void gridViewSelectedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DisableButtonRemove();
        }

        //Open the "Add Database Objects" dialog
        private void btbBrowse_Click(object sender, System.EventArgs e)
        {
            this.Cursor = this.Cursor = Cursors.WaitCursor;
            try
            {
                // The dialog opens only when DBAccessHelper.CheckConnection returns true; it
                // receives this control, the shared DBAccessHelper and the current module for its
                // layouts.
                if (DBAccessHelper.CheckConnection())
                {
                    frmAddDatabaseObjects frmAdd = new frmAddDatabaseObjects(this, DBAccessHelper);
                    frmAdd.CurrentModule = FCurrentModule;
                    frmAdd.ShowDialog();
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }

            this.Cursor = this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Add the selected objects to  Selected Objects
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            TreeListMultiSelection selection = trvDatabaseObjects.Selection;
            // Uses the tree's current multi-selection, the same path drag-drop takes with its
            // remembered selection.
            AddObject(selection);
        }
        /// <summary>
        /// Remove the selection row(s) from the Selected Object grid
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            SelectedJob _result = null;
            try
            {
                // Nothing is removed unless a data row is focused; for each selected row that came
                // from the tree, UpdateSelectedObjectsFlag clears the flag of the category with
                // the same caption, so that category can be added again and stops blocking its
                // children.
                if (gridViewSelectedObject.FocusedRowHandle >= 0)
                {
                    int[] aSelectedRows = gridViewSelectedObject.GetSelectedRows();
                    for (int i = 0; i < gridViewSelectedObject.SelectedRowsCount; i++)
                    {
                        // aSelectedRows holds grid row handles, used here as indexes into
                        // tblSelectedObject's Rows.
                        if (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[aSelectedRows[i]]["Node"].ToString() != "")
                        {
                            UpdateSelectedObjectsFlag((DevExpress.XtraTreeList.Nodes.TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[aSelectedRows[i]]["Node"], false);
                            DecodeStrToSelectedJob(DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[aSelectedRows[i]][0].ToString(), ref _result);
                        }
                        else if (DatabaseObjectDataSet.Tables[0].Rows[aSelectedRows[i]] != null)
                        {
                            DecodeStrToSelectedJob(DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[aSelectedRows[i]][0].ToString(), ref _result);
                        }
                    }
                    // Deleting through the view removes the rows from the bound tblSelectedObject.
                    gridViewSelectedObject.DeleteSelectedRows();
                }
                grdSelectedObject.Focus();
                if (gridViewSelectedObject.FocusedRowHandle >= 0)
                {
                    // Selecting the newly focused row raises the grid's SelectionChanged, which
                    // lets DisableButtonRemove keep Remove enabled for the next click.
                    gridViewSelectedObject.SelectRow(gridViewSelectedObject.FocusedRowHandle);
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, "Error", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Property for getting whether any Common Scan Jobss are selected.  This is used by the "Add Job Wizard" dialog to determine if the
        /// dialog has satisfied the requirement that one or more objects are selected.
        /// </summary>
        public bool IsCommonScanJobSelected
        {
            get
            {
                // Counts grid rows, not the scan jobs they expand to.
                return DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count > 0;
            }
        }

        /// <summary>
        /// Used for create the ObjectDataset string to xml
        /// </summary>
        public CommonScanGroup AddGroupJob_DatabaseObject
        {
            get
            {
                // Each read rebuilds ReturnGroup from the grid and may query the database, so
                // repeated reads repeat that work.
                return GetGroupScanJob_SelectedDatabaseObject();
            }
        }

        private CommonScanGroup GetGroupScanJob_SelectedDatabaseObject()
        {
            // A fresh group per call; IsDBObjectSelected checks this same instance while it is
            // being filled.
            ReturnGroup = new CommonScanGroup();

            try
            {
                if (DatabaseObjectDataSet.Tables["tblSelectedObject"] != null)
                {
                    if (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count > 0)
                    {
                        for (int i = 0; i < DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count; i++)
                        {
                            DataRow dr = DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i];

                            string strSchema = dr["Schema"].ToString();
                            string strObjectType = dr["ObjectType"].ToString();
                            string strObjectName = dr["ObjectName"].ToString();
                            string strDatabase = dr["Database"].ToString();
                            // The cast needs a bool; every add path shown stores false, and a
                            // failing cast ends the loop through the catch below.
                            bool strIncludeDependent = (bool)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["IncludeDependents"];
                            // This area handle different situations according to strIncludeDependent value
                            if (strIncludeDependent == true)
                            {
                                // With database "All", only a row whose schema and name are "All"
                                // and whose type is real, e.g. "Procedure->All.All.All", yields
                                // jobs, through GetAllDiffObjectType; dependents are not followed
                                // for it, and other rows with database "All" add nothing.
                                if (strDatabase == strAll)
                                {
                                    if (strSchema == strAll && strObjectName == strAll && strObjectType != strAll)
                                    {
                                        GetAllDiffObjectType(strObjectType);
                                    }
                                }
                                else
                                {
                                    // Built before the branches but used only for a single named
                                    // object.
                                    TDBObject dtbObject = new TDBObject(strDatabase, strSchema, strObjectName, StringToObjType(strObjectType));
                                    if (strSchema == strAll && strObjectName == strAll)
                                    {
                                        // Whole database, e.g. "All->Sales.All.All": every object
                                        // DBAccessHelper.GetObjects returns for Sales, each with
                                        // its dependents.
                                        List<TDBObject> SchemaObjects = DBAccessHelper.GetObjects(strDatabase);
                                        foreach (TDBObject item in SchemaObjects)
                                        {
                                            AppendDependentObjectScanJob(item);
                                        }
                                    }
                                    else
                                        if (strSchema != strAll && strObjectName == strAll)
                                        {
                                            // One schema narrowed by the row's type string, e.g.
                                            // "View->Sales.dbo.All".
                                            List<TDBObject> SchemaObjects = DBAccessHelper.GetObjects(strDatabase, strSchema, strObjectType);
                                            foreach (TDBObject item in SchemaObjects)
                                            {
                                                AppendDependentObjectScanJob(item);
                                            }
                                        }
                                        else
                                            if (StringToObjType(strObjectType) != TObjectType.None)
                                            {
                                                // A single object, e.g.
                                                // "Procedure->Sales.dbo.GetOrders", added only when
                                                // its type parses in StringToObjType.
                                                AppendDependentObjectScanJob(dtbObject);
                                            }
                                }
                            }
                            else
                                if (strDatabase == strAll)
                                {
                                    if (strSchema == strAll && strObjectName == strAll && strObjectType != strAll)
                                    {
                                        // Same handling as the dependent branch: a type across
                                        // every database comes from the tree or a full query.
                                        GetAllDiffObjectType(strObjectType);
                                    }
                                }
                                else
                                {
                                    if (strSchema == strAll && strObjectName == strAll)
                                    {
                                        List<TDBObject> SchemaObjects = DBAccessHelper.GetObjects(strDatabase);
                                        foreach (TDBObject item in SchemaObjects)
                                        {
                                            // Without dependents, each object is appended directly
                                            // through AppendDBObjScanJob.
                                            AppendDBObjScanJob(item);
                                        }
                                    }
                                    else if (strSchema != strAll && strObjectName == strAll)
                                    {
                                        List<TDBObject> SchemaObjects = DBAccessHelper.GetObjects(strDatabase, strSchema, strObjectType);
                                        foreach (TDBObject item in SchemaObjects)
                                        {
                                            AppendDBObjScanJob(item);
                                        }

                                    }
                                    else if (StringToObjType(strObjectType) != TObjectType.None)
                                    {
                                        // E.g. "Procedure->Sales.dbo.GetOrders" becomes one job
                                        // with JobSubType StoreProc, PathORSchema dbo, Name
                                        // GetOrders and DatabaseName Sales.
                                        AppendDBObjScanJob(new TDBObject(strDatabase, strSchema, strObjectName, StringToObjType(strObjectType)));
                                    }
                                }

                        }
                    }
                }
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
            // After an error the message is shown and the jobs gathered before it are returned.
            return ReturnGroup;
        }

        private void AppendDependentObjectScanJob(TDBObject aObj)
        {
            // Adds aObj unless a job with the same database, schema, subtype and name exists, then
            // adds each entry of its dependent list the same way.
            if (!IsDBObjectSelected(aObj.Database, aObj.Schema, GetDBObjScanJobSubType(aObj.Type), aObj.Name))
            {
                AppendDBObjScanJob(aObj);
            }

            List<TDBObject> Dependents = DBAccessHelper.GetDependentObjects(aObj);

            foreach (TDBObject item in Dependents)
            {
                if (!IsDBObjectSelected(item.Database, item.Schema, GetDBObjScanJobSubType(item.Type), item.Name))
                {
                    AppendDBObjScanJob(item);
                }

                // Only views and TableInView entries are followed further: if P's list holds view
                // V and V's list holds view W, the group gets P, V, W and W's list. Entries with
                // no scan subtype, such as TableInView, are never appended themselves but are
                // still followed.
                if (item.Type == TObjectType.View || item.Type == TObjectType.TableInView)
                {
                    AppendDependentObjectScanJob(item);
                }

            }
        }

        /// <summary>
        /// Used for the object Dataset to lista
        /// </summary>
        /// <param name="aObject">TDBObject</param>
        private void AppendDBObjScanJob(TDBObject aObject)
        {
            // Objects whose type has no scan subtype (the All result, e.g. None or TableInView)
            // are skipped silently.
            TCommonScanJobSubType _subType = GetDBObjScanJobSubType(aObject.Type);
            if (_subType != TCommonScanJobSubType.All)
            {
                CommonScanJob Job = new CommonScanJob();
                Job.JobType = TCommonScanJobType.Object;
                Job.JobSubType = _subType;
                // JobID -1, an empty ParsingSchema and EliminSQL 0 are the same for every job
                // built here; the database goes into both ParsingDatabase and DatabaseName.
                Job.JobID = -1;
                Job.ParsingSchema = string.Empty;
                Job.PathORSchema = aObject.Schema; // Used to be Path_Or_Schema property
                Job.Name = aObject.Name;
                Job.EliminSQL = 0;
                Job.ParsingDatabase = aObject.Database;// Used to be Path_Or_Schema property
                Job.DatabaseName = aObject.Database;
                ReturnGroup.CommonScanJobs.Add(Job);
            }
        }

        private TObjectType StringToObjType(System.String aObjectType)
        {
            TObjectType Result = TObjectType.None;
            // Matches exact, case-sensitive singular names from ObjectType_Disp, the forms
            // ReBuildString produces from its listed plural inputs; "All" and any other text give
            // None.
            if (ObjectType_Disp[0] == aObjectType)
            {
                Result = TObjectType.InLineFunction;
            }
            else if (ObjectType_Disp[1] == aObjectType)
            {
                Result = TObjectType.StoredProcedure;
            }
            else if (ObjectType_Disp[2] == aObjectType)
            {
                Result = TObjectType.ScalarFunction;
            }
            else if (ObjectType_Disp[3] == aObjectType)
            {
                Result = TObjectType.TableFunction;
            }
            else if (ObjectType_Disp[4] == aObjectType)
            {
                Result = TObjectType.Trigger;
            }
            else if (ObjectType_Disp[5] == aObjectType)
            {
                Result = TObjectType.View;
            }
            return Result;
        }


        private void GetAllDiffObjectType(System.String aObjectType)
        {
            // Looks for a grid row holding a level-0 category node whose caption, after
            // ReBuildString, equals aObjectType; if that category's children are loaded, their
            // stored TDBObjects become jobs without a query, otherwise the list comes from the
            // matching DBAccessHelper.GetAll call.
            bool IsFound = false;
            TreeListNode SelectedNode = null;
            foreach (DataRow item in DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows)
            {
                // item[Node] indexes by the designer's Node DataColumn field, and the as-cast
                // leaves null for rows without a tree node.
                SelectedNode = item[Node] as TreeListNode;
                if (SelectedNode != null && SelectedNode.Level == 0 && SelectedJob.ReBuildString(ToNodeText(SelectedNode)) == aObjectType)
                {
                    if (SelectedNode.HasChildren && SelectedNode.Nodes.Count > 0)
                    {
                        IsFound = true;
                    }
                    // The search stops at the first matching category row, loaded or not.
                    break;
                }
            }
            if (IsFound == true)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode item in SelectedNode.Nodes)
                {
                    TDBObject NodeData = GetTDBObjectByTreeNode(item);
                    AppendDBObjScanJob(NodeData);
                }
            }
            else
            {
                List<TDBObject> AllObjectType = new List<TDBObject>();
                // A type outside ObjectType_Disp leaves the list empty and adds nothing.
                if (ObjectType_Disp[0].ToString() == aObjectType)
                {
                    AllObjectType = DBAccessHelper.GetAllInlineFunctions();
                }
                else if (ObjectType_Disp[1].ToString() == aObjectType)
                {
                    AllObjectType = DBAccessHelper.GetAllStoredProcedures();
                }
                else if (ObjectType_Disp[2].ToString() == aObjectType)
                {
                    AllObjectType = DBAccessHelper.GetAllScalarFunctions();
                }
                else if (ObjectType_Disp[3].ToString() == aObjectType)
                {
                    AllObjectType = DBAccessHelper.GetAllTableFunctions();
                }
                else if (ObjectType_Disp[4].ToString() == aObjectType)
                {
                    AllObjectType = DBAccessHelper.GetAllTriggers();
                }
                else if (ObjectType_Disp[5].ToString() == aObjectType)
                {
                    AllObjectType = DBAccessHelper.GetAllViews();
                }
                foreach (Torritix.Tuning.SQLSvr.Business.Common.TDBObject item in AllObjectType)
                {
                    AppendDBObjScanJob(item);
                }
            }
        }

        /// <summary>
        /// save Layout
        /// </summary>
        public void SaveLayout()
        {
            // Saves only the selected-objects grid layout, under fileucSelectedObject.
            SaveLoadLayout.SaveGridView(gridViewSelectedObject, fileucSelectedObject);
        }

        /// <summary>
        /// load Layout
        /// </summary>
        public void LoadLayout()
        {
            System.Resources.ResourceManager resource = new System.Resources.ResourceManager("Torritix.Tuning.SQLSvr.Common.rcLayouts", System.Reflection.Assembly.GetExecutingAssembly());
            // Passes a ResourceManager over this assembly's rcLayouts resources together with the
            // file name to SaveLoadLayout.LoadGridView.
            SaveLoadLayout.LoadGridView(resource, gridViewSelectedObject, fileucSelectedObject);
        }


        /// <summary>
        /// Save layout by the module name, except the module name is None.
        /// </summary>
        [Category("Layout")]
        [Description("Save layout by the module name, except the module name is None.")]
        [Browsable(true)]
        [DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
        public TSqlsvrCommon.Layouts CurrentModule
        {
            get
            {
                return this.FCurrentModule;
            }
            set
            {
                FCurrentModule = value;
                // Connection layout settings are applied only at run time, not in the designer.
                if (!DesignMode)
                {
                    if (FCurrentModule != TSqlsvrCommon.Layouts.None)
                    {
                        // The file name is the module name, then "DatabaseObjects" from
                        // FCurrentSubModule, then "ChooseConnection.xml"; ResetDefaultLayout
                        // deletes the same name.
                        ucChooseConnection.ConnectionLayout.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml";
                    }
                    else
                    {
                        // Module None turns the chooser's layout use off and clears its file name.
                        ucChooseConnection.ConnectionLayout.UseLayout = false;
                        ucChooseConnection.ConnectionLayout.LayoutFileName = String.Empty;
                    }
                }
            }
        }

        private SQLSvr.Common.TSqlsvrCommon.Layouts FCurrentModule;

        /// <summary>
        /// Reset filter form's default layout
        /// </summary>     
        public static Boolean ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
        {
            // Deletes the chooser layout under the same name CurrentModule builds and the grid
            // layout file, then returns what frmAddDatabaseObjects.ResetDefaultLayout reports for
            // the module.
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml");
            SaveLoadLayout.DeleteLayout(fileucSelectedObject);
            return frmAddDatabaseObjects.ResetDefaultLayout(aModule);
        }
    }
}
