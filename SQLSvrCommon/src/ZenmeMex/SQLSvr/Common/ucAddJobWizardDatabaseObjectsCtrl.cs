using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections.Specialized;
using ZenmeMex.SQLSvr.Business.Common;

#region Use DevExpress Library

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;

#endregion

using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;
using ConnPooling = ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Common
{
    using MessageBox = ZenmeMex.MessageBox.ShowMessage;

    #region Class Declarations

    public partial class ucAddJobWizardDatabaseObjectsCtrl : ZenmeMex.SQLSvr.Common.ucBaseAddScanJobWizardCtrl
    {
        #region " Definition Type "

        /// <summary>
        /// Kind stored in each tree node's second cell; SearchChildNodeFromDB,
        /// BuildSelectedObjectString, AddChildNodes and GetTDBObjectByTreeNode all switch or match
        /// on it, so a new kind needs a case in each place that should handle it.
        /// </summary>
        private enum NodeType
        {
            /// <summary>
            /// Databases is a root; Database is one database under it; ObjectsBySchema is the
            /// single folder appended under each database; Schema is one schema inside that folder.
            /// </summary>
            Databases,
            Database,
            ObjectsBySchema,
            Schema,

            /// <summary>
            /// Root categories that list every object of one kind over the whole connection, filled
            /// from the DBAccessHelper.GetAll... calls when first expanded.
            /// </summary>
            InlineFunctions,
            Procedures,
            ScalarFunctions,
            TableFunctions,
            Trigger,
            Views,

            /// <summary>
            /// Category folders repeated under every Schema node; their children are limited to the
            /// database and schema found by climbing the tree from the folder.
            /// </summary>
            InlineFunctionsByDBSchema,
            ProceduresByDBSchema,
            ScalarFunctionsByDBSchema,
            TableFunctionsByDBSchema,
            TriggerByDBSchema,
            ViewsByDBSchema,

            /// <summary>
            /// Leaf under a root category; its TDBObject carries only a name, with empty database
            /// and schema.
            /// </summary>
            Object,
            /// <summary>
            /// Leaf under a per-schema folder; its TDBObject is the object returned by
            /// DBAccessHelper, so it carries database, schema and name.
            /// </summary>
            ObjectByDBSchema
        }
        
        /// <summary>
        /// Pairs a display text with a NodeType for the two category tables; the two fields become
        /// the first two cells of each category node that is appended.
        /// </summary>
        private struct NodeStruct
        {
            public string Text;
            public ucAddJobWizardDatabaseObjectsCtrl.NodeType Kind;

            public NodeStruct(string aDBObject, ucAddJobWizardDatabaseObjectsCtrl.NodeType aNode_Type)
            {
                this.Text = aDBObject;
                this.Kind = aNode_Type;
            }
        }
        
        /// <summary>
        /// One grid row's identity split into type, database, schema and name; ToString joins them
        /// into the string used as the primary key of tblSelectedObject.
        /// </summary>
        private class SelectedJob
        {
            #region " Member(s) declarations "
            public string ObjectType;
            public string ObjectDatabase;
            public string ObjectSchema;
            public string ObjetctName;

            #endregion

            #region " Constructor(s) "
            public SelectedJob()
            {
                this.ObjectType = "";
                this.ObjectDatabase = "";
                this.ObjectSchema = "";
                this.ObjetctName = "";
            }

            /// <summary>
            /// Only the type is normalised through ReBuildString; database, schema and name are
            /// kept as given, so callers pass "All" themselves for the parts a row leaves open.
            /// </summary>
            public SelectedJob(string strType, string strDatabase, string strSchema, string strName)
            {
                this.ObjectType = ReBuildString(strType);
                this.ObjectDatabase = strDatabase;
                this.ObjectSchema = strSchema;
                this.ObjetctName = strName;
            }

            #endregion

            #region " Public Method(s) "

            /// <summary>
            /// Builds the row key; e.g. type "Procedure", database "Sales", schema "dbo" and name
            /// "GetOrders" give "Procedure-&gt;Sales.dbo.GetOrders", which DecodeNameStr splits
            /// back on "-&gt;" and ".".
            /// </summary>
            public override string ToString()
            {
                return (this.ObjectType + "->" + this.ObjectDatabase + "." + this.ObjectSchema + "." + this.ObjetctName);
            }

            /// <summary>
            /// Turns a plural category text into the singular form that StringToObjType and
            /// GetAllDiffObjectType compare with ObjectType_Disp; e.g. "Views" becomes "View" and
            /// "Triggers" becomes "Trigger".
            /// </summary>
            public static string ReBuildString(string strType)
            {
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

                    // Any other text, including a category text that matches none of these
                    // literals or a type that is already singular, is returned unchanged.
                    default:
                        return strType;
                }
            }

            #endregion
        }
        #endregion

        #region " Theme Declarations "

        // Constants.
        private const int C_NodeText = 0;
        /// <summary>
        /// Cell indices of the tree columns: text at C_NodeText (0) in DatabaseObject, NodeType at
        /// 1 in Node_Type and the TDBObject at 2 in TDBobj, matching the order of every object
        /// array passed to AppendNode.
        /// </summary>
        private const int C_NodeType = 1;
        private const int C_NodeData = 2;
        /// <summary>
        /// File name under which SaveLayout stores the grid layout, LoadLayout reads it and
        /// ResetDefaultLayout deletes it.
        /// </summary>
        private static string fileucSelectedObject = "ucSelectedObject.xml";
        /// <summary>
        /// Sub-module part of the connection layout file name, built the same way in CurrentModule
        /// and ResetDefaultLayout so both refer to one file.
        /// </summary>
        private static readonly TSqlsvrCommon.TLayoutsSubName FCurrentSubModule = TSqlsvrCommon.TLayoutsSubName.DatabaseObjects;

        /// <summary>
        /// Separator between the type and the dotted database.schema.name part of a row key;
        /// DecodeNameStr splits on it together with ".".
        /// </summary>
        private string strPointer = "->";
        /// <summary>
        /// Marker for an open key part meaning every database, schema, type or name;
        /// GetGroupScanJob_SelectedDatabaseObject decides how many objects a row stands for by
        /// testing parts against it.
        /// </summary>
        private string strAll = "All";

        /// <summary>
        /// Singular type names in the order StringToObjType and GetAllDiffObjectType test them; a
        /// row's type must equal one of these exactly, as produced by ReBuildString, to map to a
        /// TObjectType or a GetAll... query.
        /// </summary>
        private string[] ObjectType_Disp = 
            {
                "Inline Function",
                "Procedure",
                "Scalar Function",
                "Table Function",
                "Trigger",
                "View",
            };

        /// <summary>
        /// The seven root nodes in display order with Databases first; DisableButtonInFirstNode
        /// relies on index 0 being Databases, and IsSelectedStandardObjectsCategory_DisplayText is
        /// indexed in step with this array.
        /// </summary>
        private NodeStruct[] StandardObjectsCategory_DisplayText = 
            {
                new NodeStruct(rcCommon.Databases, NodeType.Databases),
                new NodeStruct(rcCommon.InlineFunctions, NodeType.InlineFunctions),
                new NodeStruct(rcCommon.Procedures,NodeType.Procedures),
                new NodeStruct(rcCommon.ScalarFunctions, NodeType.ScalarFunctions),
                new NodeStruct(rcCommon.TableFunctions, NodeType.TableFunctions), 
                new NodeStruct(rcCommon.Triggers, NodeType.Trigger), 
                new NodeStruct(rcCommon.Views,NodeType.Views),
            };

        /// <summary>
        /// The six folders appended under every Schema node, in the order AddObjectBySchemaNode
        /// adds them.
        /// </summary>
        private NodeStruct[] ObjectBySchemaCategory_Display = 
            {
                new NodeStruct(rcCommon.InlineFunctions, NodeType.InlineFunctionsByDBSchema),
                new NodeStruct(rcCommon.Procedures,NodeType.ProceduresByDBSchema),
                new NodeStruct(rcCommon.ScalarFunctions, NodeType.ScalarFunctionsByDBSchema),
                new NodeStruct(rcCommon.TableFunctions, NodeType.TableFunctionsByDBSchema),
                new NodeStruct(rcCommon.Triggers, NodeType.TriggerByDBSchema), 
                new NodeStruct(rcCommon.Views, NodeType.ViewsByDBSchema),
            };

        /// <summary>
        /// Per-root flags at the same index as StandardObjectsCategory_DisplayText: set to true
        /// when AddObject lists that whole root category, and back to false when btnRemove_Click
        /// removes that category's row.
        /// </summary>
        private bool[] IsSelectedStandardObjectsCategory_DisplayText = new bool[9];

        #endregion
        

        #region " Constructor(s) and Destructor "

        #region " Constructor(s) "

        public ucAddJobWizardDatabaseObjectsCtrl():base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #endregion

        #region " Shared Static Method(s) "

        #endregion

        #endregion

        #region " Method Declarations "

        #region " Private Method(s) "

        private List<string> ListTDBObjectToStr(List<TDBObject> aList)
        {
            List<string> aReturn = null;
            try
            {
                aReturn = new List<string>();
                foreach (TDBObject aDBObject in aList) aReturn.Add(aDBObject.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
            return aReturn;
        }

        #region " Build Tree "

        /// <summary>
        /// Add schema,functions,procedures,trigger node under given ministerial node
        /// </summary>
        /// <param name="aParentNode"></param>
        private void AddObjectBySchemaNode(TreeListNode aParentNode)
        {
            // The index stays 0, so every per-schema folder starts with image 0, the closed
            // folder; AfterExpand and AfterCollapse then switch these level-4 nodes between images
            // 1 and 0.
            int index = 0;
            TreeListNode aNode;
            TDBObject aTDBObj;

            foreach (var nodeStruct in ObjectBySchemaCategory_Display)
            {
                // The TDBObject keeps the category text as its Name; BuildSelectedObjectString
                // reads it from the folder itself or from the parent of a leaf to obtain the
                // object type.
                aTDBObj = new TDBObject("", "", nodeStruct.Text);

                aNode = this.trvDatabaseObjects.AppendNode(
                    new object[] { nodeStruct.Text, nodeStruct.Kind, aTDBObj
                        }, aParentNode.Id, index, index, index);

                // Marked expandable but left empty; its objects are fetched only when BeforeExpand
                // calls SearchChildNodeFromDB for it.
                aNode.HasChildren = true;
            }
        }
		
		/// <summary>
        /// Add database,schema rootnode and selected object node 
        /// </summary>
        private void AddRootNode()
        {
            // Parent id -1 makes each node a root, and nodes are appended in array order, so
            // Databases is listed first.
            try
            {
                TreeListNode aNode;
                TDBObject aTDBObj;
            
            
                foreach (var nodeStruct in StandardObjectsCategory_DisplayText)
                {
                    // As with the per-schema folders, Name holds the category text, which becomes
                    // the type of a root-category row and of every leaf added under that root.
                    aTDBObj = new TDBObject("", "", nodeStruct.Text);

                    aNode = this.trvDatabaseObjects.AppendNode(
                        new object[] 
                        {
                            nodeStruct.Text,
                            nodeStruct.Kind,
                            aTDBObj
                        }, -1, 0, 0, 0);

                    // Roots start empty; nothing is queried until a root is expanded.
                    aNode.HasChildren = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Remove blank child node(child node explain: Has no object under ParentNode node)
        /// </summary>
        /// <param name="aParentNode"></param>
        private void RemoveBlankChildNode(TreeListNode aParentNode)
        {
            try
            {
                // Removes direct children whose text cell is null, so a node left holding only
                // such blank children can reach Nodes.Count == 0, the condition
                // SearchChildNodeFromDB needs before it loads anything.
                if (aParentNode.HasChildren)
                {
                    for (int i = 0; i < aParentNode.Nodes.Count; i++)
                    {
                        // The ParentNode test restricts deletion to direct children, and the text
                        // cell is read with GetValue because ToNodeText would throw on a null
                        // cell.
                        if (aParentNode.Nodes[i].ParentNode == aParentNode && aParentNode.Nodes[i].GetValue(C_NodeText) == null)
                        {
                            this.trvDatabaseObjects.DeleteNode(aParentNode.Nodes[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Convert the treenode data type to NodeType
        /// </summary>
        /// <param name="aNode"></param>
        /// <returns></returns>
        private NodeType ToNodeType(TreeListNode aNode)
        {
            // Unboxes the second cell; a null cell throws NullReferenceException and any other
            // value throws InvalidCastException, so it is only used on nodes built by this class.
            return (NodeType)aNode.GetValue(C_NodeType);
        }

        /// <summary>
        /// Convert the treenode data type to string
        /// </summary>
        /// <param name="aNode"></param>
        /// <returns></returns>
        private string ToNodeText(TreeListNode aNode)
        {
            // Throws NullReferenceException when the text cell is null; every node appended by
            // this class has text in that cell.
            return aNode.GetValue(C_NodeText).ToString();
        }

        /// <summary>
        /// Convert treenode to TDBObject
        /// </summary>
        /// <param name="aNode"></param>
        /// <returns></returns>
        private TDBObject GetTDBObjectByTreeNode(TreeListNode aNode)
        {
            // Reads only the node's own third cell; an ObjectsBySchema folder has no TDBObject
            // there, so calling this on it logs an error and throws InvalidCastException.
            TDBObject aResult = new TDBObject("", "", "");
            object aData= aNode.GetValue(C_NodeData);
            if (aData != null)
            {
                // A value that is not a TDBObject makes this cast throw InvalidCastException as
                // well.
                aResult = (TDBObject)aData;
            }
            else
            {
                TBaseLogMessage.SendError(LogCategory.Error,"ZenmeMex.SQLSvr.Common.ucAddJobWizardDatabaseObjectsCtrl function 'GetTDBObjectByTreeNode' has Exception");
                throw new System.InvalidCastException("Can not convert the object to TDBObject.");
            }
            return aResult;
        }

        /// <summary>
        /// Search node that equal to aNodeType from aPresentNode, then convert treenode to TDBObject
        /// </summary>
        /// <param name="aNode"></param>
        /// <param name="aNodeType"></param>
        /// <returns></returns>
        private TDBObject GetTDBObjectByTreeNode(TreeListNode aNode, NodeType aNodeType)
        {
            // Always climbs through the ancestors when the node itself is not of the requested
            // kind.
            return this.GetTDBObjectByTreeNode(aNode, aNodeType, true);
        }

        /// <summary>
        /// Search node that equal to aNodeType from aPresentNode, then convert node to TDBObject
        /// </summary>
        /// <param name="aNode"></param>
        /// <param name="aNodeType"></param>
        /// <param name="aSearchParent"></param>
        /// <returns></returns>
        private TDBObject GetTDBObjectByTreeNode(TreeListNode aNode, NodeType aNodeType, bool aSearchParent)
        {
            // Starts at the node itself, so a node of the requested kind returns its own
            // TDBObject; e.g. asking for Database from a per-schema leaf checks the leaf, its
            // folder, the Schema node and the ObjectsBySchema folder before stopping at the
            // Database node.
            TDBObject aResult = new TDBObject("", "", "");
            bool aFound = false;
            TreeListNode aSearchNode = aNode;
            do
            {
                if (this.ToNodeType(aSearchNode) == aNodeType)
                {
                    object aData = aSearchNode.GetValue(C_NodeData);
                    // A node of the right kind without a TDBObject cell is passed over and the
                    // climb goes on.
                    if (aData is TDBObject)
                    {
                        aResult = (TDBObject)aData;
                        aFound = true;
                        break;
                    }
                }
                // With aSearchParent false the loop ends after checking the starting node only.
                aSearchNode = aSearchNode.ParentNode;
            }
            while (aSearchNode != null && aSearchParent);

            // Running past the root with no match, e.g. asking for Schema from a leaf under a root
            // category, logs and throws, so callers only ask for kinds that lie on the node's own
            // path.
            if (!aFound)
            {
                TBaseLogMessage.SendError(LogCategory.Error, "ZenmeMex.SQLSvr.Common.ucAddJobWizardDatabaseObjectsCtrl function 'GetTDBObjectByTreeNode' has Exception");
                throw new System.InvalidCastException("Can not found TDBObject.");
            }
            return aResult;
        }

        /// <summary>
        /// Add child node into parentNode
        /// </summary>
        /// <param name="aPresentNode"></param>
        /// <param name="aNodeType"></param>
        /// <param name="aList"></param>
        /// <param name="StateImageIndex"></param>
        private void AddChildNodes(TreeListNode aPresentNode, NodeType aNodeType, List<string> aList, int StateImageIndex)
        {
            TreeListNode aNode;
            TDBObject aTDBObj;
            foreach (string aDesplayText in aList)
            {
                // Puts the display text into the TDBObject slot the node kind stands for: the
                // schema slot for Schema, the database slot for Database and the name slot for
                // every other kind.
                switch (aNodeType)
                {
                    case NodeType.Schema:
                        aTDBObj = new TDBObject("", aDesplayText, "");
                        break;

                    case NodeType.Object:
                    case NodeType.ObjectByDBSchema:
                        aTDBObj = new TDBObject("", "", aDesplayText);
                        break;

                    case NodeType.Database:
                        aTDBObj = new TDBObject(aDesplayText, "", "");
                        break;
                    default:
                        aTDBObj = new TDBObject("", "", aDesplayText);
                        break;
                }

                // The same image index is used for the node's normal, selected and state images.
                aNode = this.trvDatabaseObjects.AppendNode(new object[] { aDesplayText, aNodeType, aTDBObj }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);

                // Only Database, ObjectsBySchema and Schema children get an expander; object
                // leaves get none, which is also what lets trvDatabaseObjects_DoubleClick add
                // them.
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
        /// Add child node into parentNode
        /// </summary>
        /// <param name="aPresentNode"></param>
        /// <param name="aNodeType"></param>
        /// <param name="aList"></param>
        /// <param name="StateImageIndex"></param>
        private void AddChildNodes(TreeListNode aPresentNode, NodeType aNodeType, List<TDBObject> aList, int StateImageIndex)
        {
            TreeListNode aNode;
            // Per-schema leaves show only the object's Name, because database and schema are
            // already given by their ancestors; other kinds show the object's full ToString.
            if(aNodeType==NodeType.ObjectByDBSchema)
            {
                foreach (TDBObject aKey in aList)
                {
                    aNode = this.trvDatabaseObjects.AppendNode(new object[] { aKey.Name, aNodeType, aKey }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);

                    aNode.HasChildren = false;
                }
            }
            else
            {
                foreach (TDBObject aKey in aList)
                {
                    aNode = this.trvDatabaseObjects.AppendNode(new object[] { aKey.ToString(), aNodeType, aKey }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);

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

        /// <summary>
        /// SearchChildNode depend on the parentNode
        /// </summary>
        /// <param name="aPresentNode"></param>
        private void SearchChildNodeFromDB(TreeListNode aPresentNode)
        {
            string strdb = "";
            string strSchema = "";
            int StateImageIndex = 1;
            TreeListNode aNode;
            TDBObject aTDBObj;
            List<string> aList;

            // Loads children only once: a node that already has children keeps them on later
            // expands, and a node not marked HasChildren is never queried.
            if (aPresentNode.HasChildren && aPresentNode.Nodes.Count == 0)
            {
                switch (this.ToNodeType(aPresentNode))
                {
                    //Root
                    case NodeType.Databases:
                        // Image 6 is the database icon used for every Database child.
                        StateImageIndex = 6;
                        //Add Current Database node
                        aTDBObj = new TDBObject(DBAccessHelper.CurrentDatabase, "", "");
                        // The current database comes first with a label formatted from
                        // rcCommon.CurrentDatabase, while its TDBObject keeps the bare name that
                        // GetTDBObjectByTreeNode later reads for queries and keys.
                        aNode = this.trvDatabaseObjects.AppendNode(
                            new object[] 
                                { string.Format(rcCommon.CurrentDatabase, DBAccessHelper.CurrentDatabase),   NodeType.Database, aTDBObj
                                }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);
                        aNode.HasChildren = true;

                        //Add Databases node
                        aList = DBAccessHelper.GetDatabases();
                        // Drops the current database from the fetched list so it is not listed
                        // twice; List.Remove takes out only the first match.
                        aList.Remove(DBAccessHelper.CurrentDatabase);
                        this.AddChildNodes(aPresentNode, NodeType.Database, aList, StateImageIndex);
                        break;
                    case NodeType.InlineFunctions:
                        StateImageIndex = 3;
                        // Objects are stored by their ToString text, so each leaf's TDBObject
                        // carries that whole text as Name and nothing in the database or schema
                        // slots.
                        this.AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllInlineFunctions().ConvertAll(o => o.ToString()),StateImageIndex);                       
                        break;
                    case NodeType.Procedures:
                        StateImageIndex = 7;
                        this.AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllStoredProcedures().ConvertAll(o => o.ToString()),StateImageIndex);                        
                        break;
                    case NodeType.ScalarFunctions:
                        StateImageIndex = 13;
                        this.AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllScalarFunctions().ConvertAll(o => o.ToString()),StateImageIndex);                        
                        break;
                    case NodeType.TableFunctions:
                        StateImageIndex = 14;
                        this.AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllTableFunctions().ConvertAll(o => o.ToString()),StateImageIndex);                       
                        break;
                    case NodeType.Trigger:
                        StateImageIndex = 9;
                        this.AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllTriggers().ConvertAll(o => o.ToString()),StateImageIndex);                        
                        break;
                    case NodeType.Views:
                        StateImageIndex = 11;
                        this.AddChildNodes(aPresentNode, NodeType.Object, DBAccessHelper.GetAllViews().ConvertAll(o => o.ToString()), StateImageIndex);                        
                        break;
                    
                    
                    
                    //Database Schema
                    case NodeType.Database:
                        //Add Objects By Schema node
                        aNode = this.trvDatabaseObjects.AppendNode(
                            new object[] 
                                { rcCommon.ObjectBySchema, 
                                    NodeType.ObjectsBySchema
                                }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);
                        // A Database node receives only this ObjectsBySchema folder, stored
                        // without a TDBObject cell and with image 1, the initial StateImageIndex.
                        aNode.HasChildren = true;
                        break;

                    case NodeType.ObjectsBySchema:
                        StateImageIndex = 2;
                        // The folder has no TDBObject of its own, so the database name is taken
                        // from the Database node above it.
                        strdb = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;

                        // For the current database the current schema is shown first and removed
                        // from the fetched list, in the same way the Databases case handles the
                        // current database.
                        if (strdb.Equals(DBAccessHelper.CurrentDatabase.ToString()))
                        {
                            //Add Current Schema node
                            aTDBObj = new TDBObject("", DBAccessHelper.CurrentSchema, "");
                            aNode = this.trvDatabaseObjects.AppendNode(
                                new object[] 
                                            { string.Format(rcCommon.CurrentSchema, DBAccessHelper.CurrentSchema), 
                                              NodeType.Schema, aTDBObj
                                            }, aPresentNode.Id, StateImageIndex, StateImageIndex, StateImageIndex);
                            aNode.HasChildren = true;

                            //Add Schemas node
                            aList = DBAccessHelper.GetSchemas(strdb);
                            aList.Remove(DBAccessHelper.CurrentSchema);
                            this.AddChildNodes(aPresentNode, NodeType.Schema, aList, StateImageIndex);
                        }
                        else
                        {
                            // Any other database lists all its schemas in the order returned, with
                            // none singled out.
                            this.AddChildNodes(aPresentNode, NodeType.Schema, DBAccessHelper.GetSchemas(strdb),StateImageIndex);                            
                        }
                        break;
                    case NodeType.Schema:
                        // A Schema node receives the six per-schema folders without any query;
                        // objects are fetched only when one of those folders is expanded.
                        this.AddObjectBySchemaNode(aPresentNode);
                        break;
                    
                    //DataBase Schema Object                 
                    case NodeType.ProceduresByDBSchema:
                        StateImageIndex = 7;       
                        // Both database and schema come from ancestors, so each per-schema query
                        // is restricted to the path the folder sits on.
                        strdb = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        strSchema = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        this.AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetStoredProceduresByDBSchame(strdb, strSchema), StateImageIndex);
                        break;
                    case NodeType.InlineFunctionsByDBSchema:
                        StateImageIndex = 3;
                        strdb = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        strSchema = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;                        
                        this.AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetInlineFunctionByDBSchema(strdb, strSchema), StateImageIndex);
                        break;
                    case NodeType.ScalarFunctionsByDBSchema:
                        StateImageIndex = 13;
                        strdb = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        strSchema = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        this.AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetScalarFunctionsByDBSchema(strdb, strSchema), StateImageIndex);
                        break;
                    case NodeType.TableFunctionsByDBSchema:
                        StateImageIndex = 14;
                        strdb = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        strSchema = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;  
                        this.AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetTableFunctionsByDBSchema(strdb, strSchema), StateImageIndex);
                        break;
                    case NodeType.TriggerByDBSchema:
                        StateImageIndex = 9;
                        strdb = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;
                        strSchema = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;
                        this.AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema, DBAccessHelper.GetTriggersByDBSchema(strdb, strSchema), StateImageIndex);
                        break;
                    case NodeType.ViewsByDBSchema:
                        StateImageIndex = 11;
                        strdb = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database).Database;      
                        strSchema = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema).Schema;                                               
                        this.AddChildNodes(aPresentNode, NodeType.ObjectByDBSchema,DBAccessHelper.GetViewsByDBSchema(strdb, strSchema), StateImageIndex);
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Build SelectedObjectString from ucObjectLookUp check constructor
        /// </summary>
        /// <param name="_result"></param>
        private void BuildSelectedObjectString(ref SelectedJob _result)
        {
            TDBObject aTDBObj;
            TDBObject aTDBPresentObj;
            TDBObject aTDBDbObj;
            TDBObject aTDBSchemaObj;
            // Works only on the focused node, which is why AddObject focuses each selected node
            // first; a kind with no case here, such as Databases, leaves _result unchanged.
            TreeListNode aPresentNode = this.trvDatabaseObjects.FocusedNode;
            try
            {
                switch (this.ToNodeType(aPresentNode))
                {
                    
                    // Leaf under a root category: the type is the parent category's text and the
                    // database and schema are the empty strings in its TDBObject, e.g.
                    // "Procedure->..GetOrders" under a root whose text is "Procedures".
                    case NodeType.Object:
                        aTDBObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Object);
                        TDBObject aTDBParentObj = this.GetTDBObjectByTreeNode(aPresentNode.ParentNode);
                        _result = new SelectedJob(
                            aTDBParentObj.Name,
                            aTDBObj.Database, aTDBObj.Schema, aTDBObj.Name);
                        break;
                    // A Database node and its ObjectsBySchema folder both mean the whole database,
                    // e.g. "All->Sales.All.All".
                    case NodeType.Database:
                    case NodeType.ObjectsBySchema:
                        aTDBObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database);
                        _result = new SelectedJob(
                            strAll,
                            aTDBObj.Database, strAll, strAll);
                        break;
                    // A Schema node means every object in that schema, e.g. "All->Sales.dbo.All".
                    case NodeType.Schema:
                        aTDBObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database);
                        aTDBPresentObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema);
                        _result = new SelectedJob(
                            strAll,
                            aTDBObj.Database, aTDBPresentObj.Schema, strAll);
                        break;
                    case NodeType.ObjectByDBSchema:
                        // Leaf under a per-schema folder: the type is the parent folder's text and
                        // the database and schema come from ancestors, e.g.
                        // "Procedure->Sales.dbo.GetOrders".
                        aTDBObj = this.GetTDBObjectByTreeNode(aPresentNode.ParentNode);
                        aTDBDbObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database);
                        aTDBSchemaObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema);
                        TDBObject aTDBObject= this.GetTDBObjectByTreeNode(aPresentNode, NodeType.ObjectByDBSchema);
                        
                        _result = new SelectedJob(
                            aTDBObj.Name,
                            aTDBDbObj.Database, aTDBSchemaObj.Schema, aTDBObject.Name);

                        break;

                    // A root category means every object of that kind everywhere, e.g.
                    // "Procedure->All.All.All" for a root whose text is "Procedures".
                    case NodeType.InlineFunctions:
                    case NodeType.Procedures:
                    case NodeType.ScalarFunctions:
                    case NodeType.TableFunctions:
                    case NodeType.Trigger:
                    case NodeType.Views:
                        aTDBObj = this.GetTDBObjectByTreeNode(aPresentNode);
                        _result = new SelectedJob(
                            aTDBObj.Name, strAll, strAll, strAll);
                        break;
                    
                    // A per-schema folder means every object of that kind in one schema, e.g.
                    // "Procedure->Sales.dbo.All".
                    case NodeType.InlineFunctionsByDBSchema:
                    case NodeType.ProceduresByDBSchema:
                    case NodeType.ScalarFunctionsByDBSchema:
                    case NodeType.TableFunctionsByDBSchema:
                    case NodeType.TriggerByDBSchema:
                    case NodeType.ViewsByDBSchema:
                        aTDBObj = this.GetTDBObjectByTreeNode(aPresentNode);
                        aTDBDbObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Database);
                        aTDBSchemaObj = this.GetTDBObjectByTreeNode(aPresentNode, NodeType.Schema);
                        _result = new SelectedJob(aTDBObj.Name, aTDBDbObj.Database, aTDBSchemaObj.Schema, strAll);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        
        /// <summary>
        /// Decode name string
        /// </summary>
        /// <param name="aObject"></param>
        /// <param name="aType"></param>
        /// <param name="aDB"></param>
        /// <param name="aSchema"></param>
        /// <param name="aName"></param>
        private void DecodeNameStr(string aObject, ref string aType, ref string aDB, ref string aSchema, ref string aName)
        {
            string[] aStrReturn = null;

            // Splits a row key on both "->" and "." into type, database, schema and name, e.g.
            // "View->Sales.dbo.Orders"; a string without any "." leaves all four ref values as
            // they were passed in.
            if (aObject.IndexOf(".") != -1)
            {
                string[] aSplitedCharList = new string[] { this.strPointer, "." };
                aStrReturn = aObject.Split(aSplitedCharList, StringSplitOptions.None);
                aType = aStrReturn[0];
                aDB = aStrReturn[1];
                aSchema = aStrReturn[2];
                aName = aStrReturn[3];
            }
        }

        /// <summary>
        /// Add Object from ucObjectLookUp to ucSelectedObject
        /// </summary>
        /// <param name="SelectedNodes"></param>
        private void AddObject(TreeListMultiSelection SelectedNodes)
        {
            try
            {
                SelectedJob aSelectedJob = null;

                //Selected Node
                foreach (TreeListNode tnSelectedNode in SelectedNodes)
                {
                    // Focus moves to each node in turn because BuildSelectedObjectString,
                    // RemoveFocusedNodeDescendant and the checks below all read FocusedNode rather
                    // than taking the node as an argument.
                    this.trvDatabaseObjects.FocusedNode = tnSelectedNode;

                    // The Databases root cannot be added as a row, so it is skipped.
                    if (this.ToNodeType(tnSelectedNode) == NodeType.Databases)
                    {
                        continue;
                    }

                    //IF FocusedNode is a Standard Object Category
                    if (this.IsStandardObjectCategorySelected())
                    {
                        // The flag is set before descendants are removed, so the text checks
                        // inside RemoveFocusedNodeDescendant already treat this category as
                        // listed.
                        this.UpdateSelectedObjectsFlag(this.trvDatabaseObjects.FocusedNode, true);
                        // Rows for leaves of this category are covered by the category row and are
                        // deleted before it is added.
                        this.RemoveFocusedNodeDescendant();
                        this.BuildSelectedObjectString(ref aSelectedJob);
                        // Contains looks up the primary key, so a category that is already listed
                        // adds no second row.
                        if (aSelectedJob != null && (!this.DatabaseObjectDataSet.Tables[0].Rows.Contains(aSelectedJob.ToString())))
                        {
                            this.BuildSelectedObjectString(ref aSelectedJob);
                            // Cell order follows the table columns: key, IncludeDependents set to
                            // false, the tree node, database, schema, name and type.
                            DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Add(
                            new object[] 
                                                {
                                                    aSelectedJob.ToString(), false,
                                                    this.trvDatabaseObjects.FocusedNode,
                                                    aSelectedJob.ObjectDatabase,
                                                    aSelectedJob.ObjectSchema,
                                                    aSelectedJob.ObjetctName,
                                                    aSelectedJob.ObjectType
                                                }
                                           );
                        }

                    }
                    else
                    {
                        // Skips a node whose own text equals a flagged root category; the match is
                        // by text, so a per-schema folder with the same text as a flagged root is
                        // skipped too.
                        if (!this.IsSelectedNodeBelongsSelectedStandardObjectCategory())
                        {
                            // Skips a leaf whose parent text equals a flagged root category, since
                            // that category row already covers it.
                            if (!this.IsSelectedParentNodeBelongsToSelectedStandardObjectCategory())
                            {
                                // Skips a node whose parent or grandparent node is itself a listed
                                // row, e.g. a Schema node whose Database node, two levels up,
                                // already has a row.
                                if (!this.IsFocusedNodeAncestorHasAlreadySelected())
                                {
                                    this.BuildSelectedObjectString(ref aSelectedJob);
                                    // Descendant rows are removed only when the new key is not yet
                                    // listed; the key is then rebuilt and checked once more before
                                    // the row is stored.
                                    if(!this.DatabaseObjectDataSet.Tables[0].Rows.Contains(aSelectedJob.ToString()))
                                    {
                                        this.RemoveFocusedNodeDescendant();
                                        this.BuildSelectedObjectString(ref aSelectedJob);
                                        if (!this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Contains(aSelectedJob.ToString()))
                                        {
                                            // The tree node goes into the Node column so later
                                            // ancestor checks and descendant removal can compare
                                            // nodes by reference.
                                            DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Add(
                                            new object[] 
                                                {
                                                    aSelectedJob.ToString(), false,
                                                    this.trvDatabaseObjects.FocusedNode,
                                                    aSelectedJob.ObjectDatabase,
                                                    aSelectedJob.ObjectSchema,
                                                    aSelectedJob.ObjetctName,
                                                    aSelectedJob.ObjectType
                                                }
                                            );
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
          
        /// <summary>
        /// Add database object into ucSelectedObject
        /// </summary>
        /// <param name="aString"></param>
        private void AddDatabaseObjectToTable(string aString)
        {
            DataRow row = DatabaseObjectDataSet.Tables[0].NewRow();
            row["SelectedObject"] = aString;
            row["IncludeDependents"] = false;
            row["Node"] = new NodeStruct("", NodeType.ObjectByDBSchema);
            DatabaseObjectDataSet.Tables[0].Rows.Add(row);
            grdSelectedObject.Refresh();
        }

        /// <summary>
        /// Check string information from ucObjectLookUp check constructor to here
        /// </summary>
        /// <param name="aObjectString"></param>
        /// <param name="ObjectString_Database"></param>
        /// <param name="ObjectString_Schema"></param>
        /// <param name="ObjectString_ObjectType"></param>
        /// <param name="ObjectString_ObjectName"></param>
        private void ExtractInfoFromObjectString(string aObjectString, ref string ObjectString_Database, ref string ObjectString_Schema, ref string ObjectString_ObjectType, ref string ObjectString_ObjectName)
        {
            string[] strResult = null;
            const string strDot = ".";
            string[] SplitedCharList = { strPointer, strDot };

            strResult = aObjectString.Split(SplitedCharList, StringSplitOptions.None);
            ObjectString_ObjectType = strResult[0];
            ObjectString_Database = strResult[1];
            ObjectString_Schema = strResult[2];
            ObjectString_ObjectName = strResult[3];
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

        /// <summary>
        /// Decode string and rebuild it for client summary
        /// </summary>
        /// <param name="aString"></param>
        /// <param name="aJobType"></param>
        /// <param name="aJob"></param>
        private void ForSummaryString(string aString, ref string aJobType, ref string aJob)
        {
            string strDatabase = "";
            string strSchema = "";
            string strObjectType = "";
            string strObjectName = "";
            this.ExtractInfoFromObjectString(aString, 
                        ref strDatabase, ref strSchema, ref strObjectType, ref strObjectName);

            aJob = string.Format(
                                "Database={0}; Schema={1}; Object Type={2}; Object Name={3};",
                                strDatabase, strSchema, strObjectType, strObjectName);
            aJobType = "Database Object";
        }

        /// <summary>
        /// Decode string and rebuild it for client summary
        /// </summary>
        /// <param name="aSelectJob"></param>
        /// <param name="aJobType"></param>
        /// <param name="aJob"></param>
        private void ForSummaryString(SelectedJob aSelectJob, ref string aJobType, ref string aJob)
        {
            aJob = string.Format(
                                "Database={0}; Schema={1}; Object Type={2}; Object Name={3};",
                                aSelectJob.ObjectDatabase, aSelectJob.ObjectSchema, aSelectJob.ObjectType, aSelectJob.ObjetctName);
            aJobType = "Database Object";
        }

        /// <summary>
        ///  UpdateButtonEnableStatus
        /// </summary>
        private void UpdateButtonEnableStatus()
        {
            try
            {
                if (this.DatabaseObjectDataSet.Tables["tblSelectedObject"] != null)
                {
                    if (this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count > 0)
                    {
                            btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Decode Str To SelectedJob
        /// </summary>
        /// <param name="aStr"></param>
        /// <param name="aSelectedJob"></param>
        private void DecodeStrToSelectedJob(string aStr, ref SelectedJob aSelectedJob)
        {
            // Decodes a row key through DecodeNameStr into a SelectedJob; a type that is already
            // singular passes through ReBuildString unchanged.
            string strDB = "";
            string strSchema = "";
            string strObjName = "";
            string strType = "";
            this.DecodeNameStr(aStr, ref strType, ref strDB, ref strSchema, ref strObjName);
            aSelectedJob = new SelectedJob(strType, strDB, strSchema, strObjName);
        }

        /// <summary>
        /// Update selected objects flag : true or false
        /// </summary>
        /// <param name="aNode"></param>
        /// <param name="aIsSelected"></param>
        private void UpdateSelectedObjectsFlag(TreeListNode aNode, bool aIsSelected)
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    // Finds the root category whose text equals the node's text and sets its flag;
                    // a node matching none, such as a database or schema, changes nothing.
                    if (this.ToNodeText(aNode) == StandardObjectsCategory_DisplayText[i].Text)
                    {
                        IsSelectedStandardObjectsCategory_DisplayText[i] = aIsSelected;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Remove Focused Node Descendant
        /// </summary>
        private void RemoveFocusedNodeDescendant()
        {
            // Walks the rows and deletes those whose tree node lies under the focused node or
            // under a flagged category; rows with no tree node, and rows for root nodes at level
            // 0, are always kept.
            try
            {
                // Remove FocusedNode Decedant
                for (int i = DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count, j = 0; j < i; j++)
                {
                    // If value of 'Node' column is not null & DataRow Index is not Object Categories
                    if ((DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"].ToString() != "") && (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).Level != 0))
                    {
                        // Level-1 rows, databases and root-category leaves, are deleted only when
                        // they lie under the focused node.
                        if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).Level == 1)
                        {
                            if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).HasAsParent(this.trvDatabaseObjects.FocusedNode))
                            {
                                // For a row still in the Added state Delete takes it out of the
                                // collection at once, so the count and the index both step back to
                                // recheck the row that moved into this slot.
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j].Delete();
                                i = i - 1; j = j - 1;
                            }
                        }
                        else if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).Level == 2)
                        {
                            // From level 2 down, a row also goes when its own text or its parent's
                            // text equals a flagged root category.
                            if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                this.IsSelectedParentNodeBelongsToSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])) ||
                                this.IsSelectedNodeBelongsSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j].Delete();
                                i = i - 1; j = j - 1;
                            }
                        }
                        else if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).Level == 3)
                        {
                            if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).ParentNode.HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                this.IsSelectedParentNodeBelongsToSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])) ||
                                this.IsSelectedNodeBelongsSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j].Delete();
                                i = i - 1; j = j - 1;
                            }
                        }
                        else if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).Level == 4)
                        {
                            if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).ParentNode.ParentNode.HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).ParentNode.HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                this.IsSelectedParentNodeBelongsToSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])) ||
                                this.IsSelectedNodeBelongsSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j].Delete();
                                i = i - 1; j = j - 1;
                            }
                        }
                        else if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).Level == 5)
                        {
                            // Level-5 rows are per-schema leaves; they go when the focused node is
                            // any ancestor, e.g. adding database Sales removes a listed leaf under
                            // Sales, its schema folder, dbo and its Procedures folder.
                            if (((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).ParentNode.ParentNode.ParentNode.HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).ParentNode.ParentNode.HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).ParentNode.HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"]).HasAsParent(this.trvDatabaseObjects.FocusedNode) ||
                                this.IsSelectedParentNodeBelongsToSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])) ||
                                this.IsSelectedNodeBelongsSelectedStandardObjectCategory(((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j]["Node"])))
                            {
                                DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[j].Delete();
                                i = i - 1; j = j - 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Get Database Object Scan Job SubType By Object Type
        /// </summary>
        /// <param name="aType">The object type</param>
        /// <returns>Return Job Sub Type</returns>
        private TCommonScanJobSubType GetDBObjScanJobSubType(TObjectType aType)
        {
            // Types with no case here, such as synonyms, stay Unknown, and AppendDBObjScanJob
            // makes no job for them.
            TCommonScanJobSubType _result = TCommonScanJobSubType.Unknown;
            switch (aType)
            {
                case TObjectType.UserTable:
                    _result = TCommonScanJobSubType.Table;
                    break;
                case TObjectType.ScalarFunction:
                    _result = TCommonScanJobSubType.ScalarFunction;
                    break;
                case TObjectType.InLinedTableFunction:
                    _result = TCommonScanJobSubType.InlineFunction;
                    break;
                case TObjectType.StoredProcedure:
                // Extended, CLR and replication-filter procedures, and the CLR forms of functions
                // and triggers, fold into the same job subtypes as their plain counterparts.
                case TObjectType.ExtendedStoredProcedure:
                    _result = TCommonScanJobSubType.Procedure;
                    break;
                case TObjectType.TableFunction:
                    _result = TCommonScanJobSubType.TableFunction;
                    break;
                case TObjectType.Trigger:
                    _result = TCommonScanJobSubType.Trigger;
                    break;
                case TObjectType.View:
                    _result = TCommonScanJobSubType.View;
                    break;

                case TObjectType.CLRStoredProcedure:
                case TObjectType.ReplicationFilterStoredProcedure:
                    _result = TCommonScanJobSubType.Procedure;
                    break;
                case TObjectType.CLRScalarFunction:
                    _result = TCommonScanJobSubType.ScalarFunction;
                    break;
                case TObjectType.CLRTableFunction:
                    _result = TCommonScanJobSubType.TableFunction;
                    break;
                case TObjectType.CLRTrigger:
                    _result = TCommonScanJobSubType.Trigger;
                    break;
            }

            return _result;
        }

        /// <summary>
        /// Get Database Scan Job SubType By Object Type
        /// </summary>
        /// <param name="aObjectType"></param>
        /// <returns></returns>
        private TCommonScanJobSubType GetJobSubType(string aObjectType)
        {
            TCommonScanJobSubType jobSubType = TCommonScanJobSubType.Unknown;

            try
            {
                if (aObjectType == strAll) return TCommonScanJobSubType.Unknown;
                if (aObjectType == "database") return TCommonScanJobSubType.Database;
                
                if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[0].ToString().ToUpper()) return TCommonScanJobSubType.InlineFunction;
                if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[1].ToString().ToUpper()) return TCommonScanJobSubType.Procedure;

                if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[2].ToString().ToUpper()) return TCommonScanJobSubType.ScalarFunction;

                if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[3].ToString().ToUpper()) return TCommonScanJobSubType.TableFunction;

                if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[4].ToString().ToUpper()) return TCommonScanJobSubType.Trigger;

                if (aObjectType.ToUpper() == ObjectBySchemaCategory_Display[5].ToString().ToUpper()) return TCommonScanJobSubType.View;
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return jobSubType;
        }

        /// <summary>
        /// Is FocusedNode Parent BelongsTo SelectedStandardObjectCategory
        /// </summary>
        /// <returns></returns>
        private bool IsSelectedParentNodeBelongsToSelectedStandardObjectCategory()
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    // Compares the focused node's parent text with each root category and returns
                    // true only for one whose flag is set; AddObject calls it only for nodes below
                    // the roots, so the parent exists.
                    if ((this.ToNodeText(
                            (this.trvDatabaseObjects.FocusedNode).ParentNode) == StandardObjectsCategory_DisplayText[i].Text) &&
                            this.IsSelectedStandardObjectsCategory_DisplayText[i])
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Is Selected Parent Node Belongs To Selected Standard Object Category
        /// </summary>
        /// <param name="aSelectedNode"></param>
        /// <returns></returns>
        private bool IsSelectedParentNodeBelongsToSelectedStandardObjectCategory(TreeListNode aSelectedNode)
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    // Same test for a given node's parent; RemoveFocusedNodeDescendant calls it
                    // only for rows at level 2 or deeper.
                    if ((this.ToNodeText(
                            (aSelectedNode.ParentNode)) == StandardObjectsCategory_DisplayText[i].Text) &&
                            this.IsSelectedStandardObjectsCategory_DisplayText[i])
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
            return false;
        }

        /// <summary>
        /// Do Selected Node Belongs To Selected Standard Object Category
        /// </summary>
        /// <param name="aSelectedNode"></param>
        /// <returns></returns>
        private bool IsSelectedNodeBelongsSelectedStandardObjectCategory(TreeListNode aSelectedNode)
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    // Same test on a given node's own text, so a per-schema folder sharing a
                    // flagged root's text also counts as covered.
                    if ((this.ToNodeText(
                            (aSelectedNode)) == StandardObjectsCategory_DisplayText[i].Text) &&
                            this.IsSelectedStandardObjectsCategory_DisplayText[i])
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Is Selected Node Belongs To Selected Standard Object Category
        /// </summary>
        /// <returns></returns>
        private bool IsSelectedNodeBelongsSelectedStandardObjectCategory()
        {
            try
            {
                for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                {
                    // Same test on the focused node's own text; AddObject uses it to skip nodes
                    // that a flagged category already covers.
                    if ((this.ToNodeText(
                            (this.trvDatabaseObjects.FocusedNode)) == StandardObjectsCategory_DisplayText[i].Text) &&
                            this.IsSelectedStandardObjectsCategory_DisplayText[i])
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Is Standard Object Category Selected
        /// </summary>
        /// <returns></returns>
        private bool IsStandardObjectCategorySelected()
        {
            try
            {
                // IF FocusedNode is a Standard Object Category
                if ((this.trvDatabaseObjects.FocusedNode).Level == 0)
                {
                    for (int i = 0; i < StandardObjectsCategory_DisplayText.Length; i++)
                    {
                        if (this.ToNodeText(
                            (this.trvDatabaseObjects.FocusedNode)) == StandardObjectsCategory_DisplayText[i].Text)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Is FocusedNode Ancestor Has Already Selected
        /// </summary>
        /// <returns></returns>
        private bool IsFocusedNodeAncestorHasAlreadySelected()
        {
            try
            {
                // Looks only at the parent and grandparent, matching listed rows by tree node
                // reference.
                if (this.IsFocusedNodeParentAlreadySelected() || this.IsFocusedNodeParentParentAlreadySelected())
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Is FocusedNode Parent Already Selected
        /// </summary>
        /// <returns></returns>
        private bool IsFocusedNodeParentAlreadySelected()
        {
            try
            {
                for (int i = 0; i < DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count; i++)
                {
                    // Rows without a tree node print as empty and are skipped before the cast; the
                    // node is compared by reference with the focused node's parent.
                    if ((DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"].ToString() != "")
                        && ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"] == (this.trvDatabaseObjects.FocusedNode).ParentNode))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Is FocusedNode Parent Parent Already Selected
        /// </summary>
        /// <returns></returns>
        private bool IsFocusedNodeParentParentAlreadySelected()
        {
            try
            {
                for (int i = 0; i < DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count; i++)
                {
                    if (
                        (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"].ToString() != "")
                        &&
                        ((TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["Node"] == (this.trvDatabaseObjects.FocusedNode).ParentNode.ParentNode))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Check if the object is aleady selected 
        /// </summary>
        /// <param name="aDependedSchema">the schema of the object</param>
        /// <param name="aAssignJobSubType">the type of the object</param>
        /// <param name="aDependedObjectName">the name of the object</param>
        /// <returns>True for Yes</returns>
        private bool IsDBObjectSelected(string aDependedSchema, TCommonScanJobSubType aAssignJobSubType, string aDependedObjectName)
        {
            bool _result = false;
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
                            _result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }

            return _result;
        }

        /// <summary>
        /// Check if the object of the given database is already selected
        /// </summary>
        private bool IsDBObjectSelected(string aDependedDatabase, string aDependedSchema, TCommonScanJobSubType aAssignJobSubType, string aDependedObjectName)
        {
            if (ReturnGroup != null)
            {
                for (int i = 0; i < ReturnGroup.CommonScanJobs.Count; i++)
                {
                    // Matches jobs already in ReturnGroup on database, schema, subtype and name,
                    // so AppendDependentObjectScanJob queues an object only once even when several
                    // paths reach it.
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
        /// Set Choose_Connection Visible
        /// </summary>
        /// <param name="abol"></param>
        public void SetChooseConnectionVisible(bool abol)
        {
            // Shows or hides the connection picker and its label together, and enables them to
            // match.
            this.lblConnection.Visible = abol;
            this.lblConnection.Enabled = abol;
            this.ucChooseConnection.Visible = abol;
            this.ucChooseConnection.Enabled = abol;
            if (abol)
            {
                // With the picker shown the tree and grid start 42 px down and are 267 px tall;
                // hidden, they move up to 16 px and grow to 300 px.
                this.grdSelectedObject.Location = new System.Drawing.Point(273, 42);
                this.grdSelectedObject.Size = new System.Drawing.Size(225, 267);
                this.trvDatabaseObjects.Location = new System.Drawing.Point(16, 42);
                this.trvDatabaseObjects.Size = new System.Drawing.Size(220, 267);
            }
            else
            {
                this.grdSelectedObject.Location = new System.Drawing.Point(273, 16);
                this.grdSelectedObject.Size = new System.Drawing.Size(225, 300);
                this.trvDatabaseObjects.Location = new System.Drawing.Point(16, 16);
                this.trvDatabaseObjects.Size = new System.Drawing.Size(220, 300);
            }
        }

        private void ucChooseConnection_OnSelectedGroupChanged()
        {
            // A wait cursor is shown while the chosen connection is handed to the wizard form.
            this.Cursor = Cursors.WaitCursor;

            // Only a parent form of type frmAddCommonScanJobWizard receives the new profile; under
            // any other form nothing is passed on.
            frmAddCommonScanJobWizard aFrmAddCommonScanJobWizard =
                this.ParentForm as frmAddCommonScanJobWizard;
            if (aFrmAddCommonScanJobWizard != null)
            {
                // The profile passed on is the text of the picker's current edit value.
                aFrmAddCommonScanJobWizard.SetAddJobConnectionProfile(this.ucChooseConnection.
                                                                          ConnectionEditor.EditValue.ToString()
                    );
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Build the scan job group from the selected database objects
        /// </summary>
        /// <returns></returns>
        private CommonScanGroup GetGroupScanJob_SelectedDatabaseObject()
        {
            // A new group is built on every call, so each read of AddGroupJob_DatabaseObject
            // starts from nothing; IsDBObjectSelected and AppendDBObjScanJob work on this same
            // field while it is built.
            ReturnGroup = new CommonScanGroup();
            try
            {
                if (this.DatabaseObjectDataSet.Tables["tblSelectedObject"] != null && this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count > 0)
                {
                    for (int i = 0; i < this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count; i++)
                    {
                        DataRow aRow = this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i];
                        string strSchema = aRow["Schema"].ToString();
                        string strObjectType = aRow["ObjectType"].ToString();
                        string strObjectName = aRow["ObjectName"].ToString();
                        string strDatabase = aRow["Database"].ToString();
                        // IncludeDependents is cast directly, so each row must hold a bool there;
                        // AddObject and AddObject_CalledByFilterForm both store false, and the
                        // grid lets the user change it.
                        bool aIncludeDependents = (bool)this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[i]["IncludeDependents"];

                        if (aIncludeDependents)
                        {
                            // Database "All" comes only from a root-category row,
                            // "Type->All.All.All"; like the branch without dependents it hands the
                            // type to GetAllDiffObjectType, so dependents are not followed for
                            // such a row.
                            if (strDatabase == strAll)
                            {
                                // A row with database "All" but type "All" produces no jobs.
                                if (strSchema == strAll && strObjectName == strAll && strObjectType != strAll)
                                {
                                    this.GetAllDiffObjectType(strObjectType);
                                }
                            }
                            else
                            {
                                TDBObject aTDBObj = new TDBObject(strDatabase, strSchema, strObjectName, this.StringToObjType(strObjectType));
                                // Schema and name "All" mean the whole database, from a Database
                                // or ObjectsBySchema row; every object in it is appended together
                                // with its dependents.
                                if (strSchema == strAll && strObjectName == strAll)
                                {
                                    foreach (TDBObject aDBObject in DBAccessHelper.GetObjects(strDatabase))
                                    {
                                        this.AppendDependentObjectScanJob(aDBObject);
                                    }
                                }
                                else if (strSchema != strAll && strObjectName == strAll)
                                {
                                    // A schema with name "All" comes from a Schema row, type
                                    // "All", or from a per-schema folder row with a concrete type;
                                    // both pass the type string to GetObjects as it stands.
                                    foreach (TDBObject aDBObject in DBAccessHelper.GetObjects(strDatabase, strSchema, strObjectType))
                                    {
                                        this.AppendDependentObjectScanJob(aDBObject);
                                    }
                                }
                                else if (this.StringToObjType(strObjectType) != TObjectType.Unknow)
                                {
                                    // A single object is appended only when its type maps to a
                                    // TObjectType; a row whose type maps to none adds no job.
                                    this.AppendDependentObjectScanJob(aTDBObj);
                                }
                            }
                        }
                        else if (strDatabase == strAll)
                        {
                            if (strSchema == strAll && strObjectName == strAll && strObjectType != strAll)
                            {
                                this.GetAllDiffObjectType(strObjectType);
                            }
                        }
                        else
                        {
                            // The same three cases as above without dependents: the whole
                            // database, one schema, or one object.
                            if (strSchema == strAll && strObjectName == strAll)
                            {
                                foreach (TDBObject aDBObject in DBAccessHelper.GetObjects(strDatabase))
                                {
                                    this.AppendDBObjScanJob(aDBObject);
                                }
                            }
                            else if (strSchema != strAll && strObjectName == strAll)
                            {
                                foreach (TDBObject aDBObject in DBAccessHelper.GetObjects(strDatabase, strSchema, strObjectType))
                                {
                                    this.AppendDBObjScanJob(aDBObject);
                                }
                            }
                            else if (this.StringToObjType(strObjectType) != TObjectType.Unknow)
                            {
                                this.AppendDBObjScanJob(new TDBObject(strDatabase, strSchema, strObjectName, this.StringToObjType(strObjectType)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
            return ReturnGroup;
        }

        /// <summary>
        /// Append the object and its dependent objects as scan jobs
        /// </summary>
        /// <param name="aObj"></param>
        private void AppendDependentObjectScanJob(TDBObject aObj)
        {
            // Appends the object unless an equal job is already queued, then does the same for
            // each direct dependent that DBAccessHelper returns.
            if (!this.IsDBObjectSelected(aObj.Database, aObj.Schema, this.GetDBObjScanJobSubType(aObj.Type), aObj.Name))
            {
                this.AppendDBObjScanJob(aObj);
            }
            foreach (TDBObject aDependentObj in DBAccessHelper.GetDependentObjects(aObj))
            {
                if (!this.IsDBObjectSelected(aDependentObj.Database, aDependentObj.Schema, this.GetDBObjScanJobSubType(aDependentObj.Type), aDependentObj.Name))
                {
                    this.AppendDBObjScanJob(aDependentObj);
                }
                // Views and synonyms among the dependents are followed further, so their own
                // dependents are appended recursively; any other dependent stops at one level.
                if (aDependentObj.Type == TObjectType.View || aDependentObj.Type == TObjectType.Synonym)
                {
                    this.AppendDependentObjectScanJob(aDependentObj);
                }
            }
        }

        /// <summary>
        /// Append a scan job for the database object
        /// </summary>
        /// <param name="aObject"></param>
        private void AppendDBObjScanJob(TDBObject aObject)
        {
            // Objects whose type has no job subtype, such as synonyms, are not queued; a synonym
            // contributes only through its dependents.
            TCommonScanJobSubType aJobSubType = this.GetDBObjScanJobSubType(aObject.Type);
            if (aJobSubType != TCommonScanJobSubType.Unknown)
            {
                CommonScanJob aJob = new CommonScanJob();
                aJob.JobType = TCommonScanJobType.Object;
                aJob.JobSubType = aJobSubType;
                // Every job gets JobID -1, EliminSQL 0 and an empty ParsingSchema, and the
                // object's database fills both DatabaseName and ParsingDatabase.
                aJob.JobID = -1;
                aJob.ParsingSchema = string.Empty;
                aJob.PathORSchema = aObject.Schema;
                aJob.Name = aObject.Name;
                aJob.EliminSQL = 0;
                aJob.ParsingDatabase = aObject.Database;
                aJob.DatabaseName = aObject.Database;
                ReturnGroup.CommonScanJobs.Add(aJob);
            }
        }

        /// <summary>
        /// Convert the object type display text to TObjectType
        /// </summary>
        /// <param name="aObjectType"></param>
        /// <returns></returns>
        private TObjectType StringToObjType(string aObjectType)
        {
            // Exact, case-sensitive match against ObjectType_Disp; "All" or any other text gives
            // TObjectType.Unknow.
            TObjectType aResult = TObjectType.Unknow;
            if (ObjectType_Disp[0] == aObjectType)
            {
                aResult = TObjectType.InLinedTableFunction;
            }
            else if (ObjectType_Disp[1] == aObjectType)
            {
                aResult = TObjectType.StoredProcedure;
            }
            else if (ObjectType_Disp[2] == aObjectType)
            {
                aResult = TObjectType.ScalarFunction;
            }
            else if (ObjectType_Disp[3] == aObjectType)
            {
                aResult = TObjectType.TableFunction;
            }
            else if (ObjectType_Disp[4] == aObjectType)
            {
                aResult = TObjectType.Trigger;
            }
            else if (ObjectType_Disp[5] == aObjectType)
            {
                aResult = TObjectType.View;
            }
            return aResult;
        }

        /// <summary>
        /// Append scan jobs for all objects of the given type
        /// </summary>
        /// <param name="aObjectType"></param>
        private void GetAllDiffObjectType(string aObjectType)
        {
            bool aIsLoaded = false;
            TreeListNode aCategoryNode = null;
            TDBObject aTDBObj;
            List<TDBObject> aList = null;

            foreach (DataRow aRow in DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows)
            {
                // Looks for the root-category row whose singular text equals the type; aRow[Node]
                // indexes the row by the Node DataColumn field, and rows without a tree node give
                // null and are passed over.
                aCategoryNode = aRow[Node] as TreeListNode;
                if (aCategoryNode != null && aCategoryNode.Level == 0 && SelectedJob.ReBuildString(this.ToNodeText(aCategoryNode)) == aObjectType)
                {
                    // A root that has already been expanded lets its loaded leaves be reused
                    // instead of querying the database again.
                    if (aCategoryNode.HasChildren && aCategoryNode.Nodes.Count > 0)
                    {
                        aIsLoaded = true;
                    }
                    // Stops at the first matching row, even when that root was never expanded.
                    break;
                }
            }

            if (aIsLoaded)
            {
                foreach (TreeListNode aChildNode in aCategoryNode.Nodes)
                {
                    // Jobs are built from the TDBObjects stored on the loaded leaves of that root.
                    aTDBObj = this.GetTDBObjectByTreeNode(aChildNode);
                    this.AppendDBObjScanJob(aTDBObj);
                }
            }
            else
            {
                // Otherwise the matching GetAll... query runs; a type equal to none of
                // ObjectType_Disp leaves the list empty and appends nothing.
                aList = new List<TDBObject>();
                if (ObjectType_Disp[0].ToString() == aObjectType)
                {
                    aList = DBAccessHelper.GetAllInlineFunctions();
                }
                else if (ObjectType_Disp[1].ToString() == aObjectType)
                {
                    aList = DBAccessHelper.GetAllStoredProcedures();
                }
                else if (ObjectType_Disp[2].ToString() == aObjectType)
                {
                    aList = DBAccessHelper.GetAllScalarFunctions();
                }
                else if (ObjectType_Disp[3].ToString() == aObjectType)
                {
                    aList = DBAccessHelper.GetAllTableFunctions();
                }
                else if (ObjectType_Disp[4].ToString() == aObjectType)
                {
                    aList = DBAccessHelper.GetAllTriggers();
                }
                else if (ObjectType_Disp[5].ToString() == aObjectType)
                {
                    aList = DBAccessHelper.GetAllViews();
                }
                foreach (TDBObject aDBObject in aList)
                {
                    this.AppendDBObjScanJob(aDBObject);
                }
            }
        }

        #endregion

        #region " Public Method(s) "

        #region " GetGroupJobFromBatchMaster DLL"

        /// <summary>
        /// Adds one row per name handed in by an external form, keyed type-&gt;database.user.name;
        /// e.g. type "View", database "Sales", user "dbo" and name "Orders" give
        /// "View-&gt;Sales.dbo.Orders".
        /// </summary>
        public void AddObject_CalledByFilterForm(string aDatabase, string aUser, string aObjectType, StringCollection aSelectedDBObjectsName)
        {
            try
            {
                string aExtractedString = "";

                foreach (string strObj in aSelectedDBObjectsName)
                {
                    aExtractedString = aObjectType + this.strPointer + aDatabase + "." + aUser + "." + strObj;
                    // Names whose key is already listed are skipped.
                    if (!DatabaseObjectDataSet.Tables[0].Rows.Contains(aExtractedString))
                    {
                        // The Node cell is given null, so RemoveFocusedNodeDescendant and the
                        // ancestor checks pass over these rows; aUser fills the Schema column.
                        DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Add(
                            new object[] { aExtractedString, false, null, aDatabase, aUser, strObj,aObjectType });
                    }
                }
                this.grdSelectedObject.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        public void IsLblSelectConnectionVisible(bool aIsVisible)
        {
            this.lblSelectCaptured.Visible = aIsVisible;
            this.lblSelectCaptured.Enabled = aIsVisible;
        }

        /// <summary>
        /// Reset Database Object Control
        /// </summary>
        public void ResetDatabaseObjectCtrl()
        {
            // ReFill ucObjectLookUp
            if (this.trvDatabaseObjects.Nodes.Count > 0)
            {
                // Runs only once the tree has roots; it clears the tree and every row of the
                // dataset, then rebuilds the unloaded roots.
                this.trvDatabaseObjects.Nodes.Clear();
                this.DatabaseObjectDataSet.Clear();

                this.AddRootNode();
            }
        }

        /// <summary>
        /// Enable/Disable User Control
        /// </summary>
        /// <param name="aIsEnable"></param>
        public void EnableUserControl(bool aIsEnable)
        {
            // Sets every direct child control, then re-enables the connection controls and the
            // label, and finally reapplies the Add and Remove button rules.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].Enabled = aIsEnable;
            }
            this.lblConnection.Enabled = true;
            this.ucChooseConnection.Enabled = true;
            this.lblSelectCaptured.Enabled = true;
            this.DisableButtonInFirstNode();
            this.DisableButtonRemove();
        }

        /// <summary>
        /// Enable/Disable Button In FirstNode
        /// </summary>
        public void DisableButtonInFirstNode()
        {
            // Add stays enabled unless exactly one node is selected and its text is that of the
            // Databases root, which AddObject would skip; with an empty tree the button is left as
            // it is.
            if (this.trvDatabaseObjects.Nodes != null)
            {
                if (this.trvDatabaseObjects.Nodes.Count > 0)
                {
                    TreeListMultiSelection selection = this.trvDatabaseObjects.Selection;
                    btnAdd.Enabled = true;
                    if (selection != null && selection.Count == 1)
                    {
                        TreeListNode node = selection[0];
                        if (ToNodeText(node) == StandardObjectsCategory_DisplayText[0].Text)
                        {
                            btnAdd.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enable/Disable Button Remove
        /// </summary>
        public void DisableButtonRemove()
        {
            // Remove needs both a focused row and at least one selected row in the grid.
            btnRemove.Enabled = false;

            if (this.gridViewSelectedObject.FocusedRowHandle >= 0 && this.gridViewSelectedObject.SelectedRowsCount > 0)
            {
                btnRemove.Enabled = true;
            }
        }

        #endregion

        #endregion

        #region " Event Handlers "

        #region " Wizard Page Local Event Handlers "

        private void ucAddJobWizardDatabaseObjectsCtrl_Load(object sender, System.EventArgs e)
        {
            // Nothing is built in the designer, so the tree is filled only at run time.
            if (DesignMode)
            {
                return;
            }
            // Only the roots are added on load; deeper levels wait for expansion.
            this.AddRootNode();
            Endisable();
        }

        public bool IsCommonScanJobSelected
        {
            // True as soon as any row is listed, even one that may later produce no jobs.
            get { return this.DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows.Count>0; }
        }

        public CommonScanGroup AddGroupJob_DatabaseObject
        {
            get
            {
                // Each read runs GetGroupScanJob_SelectedDatabaseObject again, which queries the
                // database for rows with "All" parts and replaces ReturnGroup.
                return this.GetGroupScanJob_SelectedDatabaseObject();
            }
        }


        public void Endisable()
        {
            // Enables the connection area: the layout panel, the panel holding the picker and the
            // picker itself.
            tableLayoutPanel1.Enabled = true;
            this.panelControl3.Enabled = true;
            this.ucChooseConnection.Enabled = true;
        }

        #endregion

        #region " Controls behaviour Local Event Handlers "

        #region " Logical Structure Treeview Control Event Handlers "

        private void trvDatabaseObjects_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // A double-click adds only leaf nodes, and only while Add is enabled; folders keep
                // the tree's own behaviour.
                if (this.trvDatabaseObjects.FocusedNode != null && btnAdd.Enabled && !(this.trvDatabaseObjects.FocusedNode).HasChildren)
                {
                    this.btnAdd.PerformClick();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void trvDatabaseObjects_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            try
            {
                // Both buttons are disabled while children load; Add is recomputed in finally,
                // while Remove is left for the grid's SelectionChanged handler.
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;

                this.Cursor = Cursors.WaitCursor;
                // The expanding node becomes the single selected and focused node.
                this.trvDatabaseObjects.Selection.Clear();
                this.trvDatabaseObjects.SetFocusedNode(e.Node);
                e.Node.Selected = true;

                // Blank children are cleared before the query so a node left with only blank
                // children can be loaded.
                this.RemoveBlankChildNode(e.Node);

                SearchChildNodeFromDB(e.Node);
            }
            catch (ConnPooling.ConnException ex)
            {
                // A connection error stops the expansion only when the profile check was
                // cancelled; any other connection error is swallowed and the node expands with the
                // children it has.
                if (ex.CancelledCheckProfile)
                {
                    e.CanExpand = false;
                }
            }
            catch (Exception ex)
            {
                // Any other error stops the expansion and is shown to the user.
                e.CanExpand = false;
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
            finally
            {
                // Runs after success or failure, so the Add state and the cursor are always
                // restored.
                this.DisableButtonInFirstNode();
                this.Cursor = Cursors.Default;
            }
        }

        private void trvDatabaseObjects_BeforeCollapse(object sender, DevExpress.XtraTreeList.BeforeCollapseEventArgs e)
        {
            // Collapsing a node also makes it the single selected and focused node.
            this.trvDatabaseObjects.Selection.Clear();
            this.trvDatabaseObjects.SetFocusedNode(e.Node);
            e.Node.Selected = true;
        }

        private void trvDatabaseObjects_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
        }

        private void trvDatabaseObjects_SelectionChanged(object sender, System.EventArgs e)
        {
            // Add must follow the selection, since selecting only the Databases root disables it.
            this.DisableButtonInFirstNode();
        }

        private void trvDatabaseObjects_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {
                // Levels 0, 2 and 4 are the folder nodes, that is roots, ObjectsBySchema folders
                // and per-schema folders; they switch to image 1, the open folder, here and back
                // to image 0 on collapse.
                if (e.Node.Level == 0 || e.Node.Level == 2 || e.Node.Level == 4)
                {
                    e.Node.StateImageIndex = 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
 
        private void trvDatabaseObjects_AfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {
                if (e.Node.Level == 0 || e.Node.Level == 2 || e.Node.Level == 4)
                {
                    e.Node.StateImageIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        private void trvDatabaseObjects_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Dropping onto the tree itself does nothing; only the grid accepts drops.
            e.Effect = DragDropEffects.None;
        }

        private void trvDatabaseObjects_DragLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            // The tree's selection is captured when a drag leaves the tree, and
            // grdSelectedObject_DragDrop adds exactly those nodes.
            selectedNodes = this.trvDatabaseObjects.Selection;
        }

        #endregion

        #region " Selected Notes DevExpress Grid Event Handlers "

        private void grdSelectedObject_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            // Any drag entering the grid is accepted as a copy, whatever it carries.
            e.Effect = DragDropEffects.Copy;
            this.Cursor = Cursors.Default;
        }


        private void grdSelectedObject_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Adds the nodes captured in trvDatabaseObjects_DragLeave through the same path as the
            // Add button.
            AddObject(selectedNodes);
        }

        private void gridViewSelectedObject_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = this.gridViewSelectedObject.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            // A double-click on a data row, not a column header, removes the selection when Remove
            // is enabled.
            if (!hi.InColumn && hi.InRow && e.Clicks == 2 && this.btnRemove.Enabled)
            {
                btnRemove.PerformClick();
            }
        }

        private void gridViewSelectedObject_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.DisableButtonRemove();
        }

        #endregion

        #region " Action Button Event Handler "

        private void btbBrowse_Click(object sender, System.EventArgs e)
        {
            this.Cursor = this.Cursor = Cursors.WaitCursor;
            try
            {
                // The filter form opens only after the connection check passes; it receives this
                // control and the helper and runs modally.
                if (DBAccessHelper.CheckConnection())
                {
                    frmAddDatabaseObjects _frmDatabaseObjectFilter = new frmAddDatabaseObjects(this, DBAccessHelper);
                    _frmDatabaseObjectFilter.CurrentModule = this.FCurrentModule;

                    _frmDatabaseObjectFilter.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, MessageBoxButtons.OK);
            }
            this.Cursor = this.Cursor = Cursors.Default;
        }


        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Adds every selected node, not only the focused one.
            TreeListMultiSelection selection = this.trvDatabaseObjects.Selection;
            this.AddObject(selection);
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            SelectedJob _result = null;

            try
            {
                // Nothing is removed unless a row has focus.
                if (this.gridViewSelectedObject.FocusedRowHandle >= 0)
                {
                    //Get the selected rows index
                    int[] selectedRowHandles = this.gridViewSelectedObject.GetSelectedRows();
                    for (int i = 0; i < this.gridViewSelectedObject.SelectedRowsCount; i++)
                    {
                        // If DataRow is not null & exist in 'Nodes' column
                        if (DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[selectedRowHandles[i]]["Node"].ToString() != "")
                        {
                            // A row tied to a tree node clears that node's category flag, so the
                            // leaves of a removed root category can be added one by one again.
                            this.UpdateSelectedObjectsFlag(
                                (TreeListNode)DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[selectedRowHandles[i]]["Node"],
                                false);
                            this.DecodeStrToSelectedJob(DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[selectedRowHandles[i]][0].ToString(), ref _result);
                        }
                        else if (DatabaseObjectDataSet.Tables[0].Rows[selectedRowHandles[i]] != null)
                        {
                            this.DecodeStrToSelectedJob(DatabaseObjectDataSet.Tables["tblSelectedObject"].Rows[selectedRowHandles[i]][0].ToString(), ref _result);
                        }
                    }

                    // The rows are deleted only after the loop, because the loop reads them
                    // through the selected row handles.
                    this.gridViewSelectedObject.DeleteSelectedRows();
                }
                
                this.grdSelectedObject.Focus();

                if (this.gridViewSelectedObject.FocusedRowHandle >= 0)
                {
                    // Focus returns to the grid and the newly focused row is selected, so
                    // DisableButtonRemove still finds a selection while rows remain.
                    this.gridViewSelectedObject.SelectRow(this.gridViewSelectedObject.FocusedRowHandle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Error(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion
        #region " Save load layout "
        /// <summary>
        /// Save the layout of control
        /// </summary>
        public void SaveLayout()
        {
            // Saves the grid's column layout under fileucSelectedObject.
            ZenmeMex.Common.SaveLoadLayout.SaveGridView(this.gridViewSelectedObject, fileucSelectedObject);
        }

        /// <summary>
        /// load the layout of control
        /// </summary>
        public void LoadLayout()
        {
            // The resource manager over this assembly's rcLayouts resources is passed to
            // LoadGridView together with the layout file name.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ZenmeMex.SQLSvr.Common.rcLayouts",
                System.Reflection.Assembly.GetExecutingAssembly());

            ZenmeMex.Common.SaveLoadLayout.LoadGridView(rm, this.gridViewSelectedObject, fileucSelectedObject);
        }
        #endregion

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Jobs built by GetGroupScanJob_SelectedDatabaseObject; replaced on every build and
        /// searched by IsDBObjectSelected while the build runs.
        /// </summary>
        private CommonScanGroup ReturnGroup;
        /// <summary>
        /// Tree selection captured in trvDatabaseObjects_DragLeave for the next drop on the grid.
        /// </summary>
        private TreeListMultiSelection selectedNodes;
        /// <summary>
        /// Backing field of CurrentModule, also handed to the filter form opened by the Browse
        /// button.
        /// </summary>
        private TSqlsvrCommon.Layouts FCurrentModule;

        #region " Property Declarations "

        #region " Public Property(s) "

        #endregion

        #region " Protected Property(s) "
        #endregion

        #region " Private Property(s) "
        #endregion

        /// <summary>
        /// Current Client Application Module.
        /// This will be used to identify which layout will be loaded.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
        [System.ComponentModel.Category("Layout")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Save layout by the module name, except the module name is None.")]
        public TSqlsvrCommon.Layouts CurrentModule
        {
            get { return FCurrentModule; }
            set
            {
                FCurrentModule = value;
                // In the designer only the field is stored; the picker's layout is left alone.
                if (!DesignMode)
                {
                    if (FCurrentModule != TSqlsvrCommon.Layouts.None)
                    {
                        // The layout file name is module, sub-module and "ChooseConnection.xml"
                        // joined; e.g. a module named Foo gives
                        // "FooDatabaseObjectsChooseConnection.xml".
                        this.ucChooseConnection.ConnectionLayout.LayoutFileName = FCurrentModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml";
                    }
                    else
                    {
                        // With module None the picker's layout use is turned off and its file name
                        // cleared.
                        this.ucChooseConnection.ConnectionLayout.UseLayout = false;
                        this.ucChooseConnection.ConnectionLayout.LayoutFileName = string.Empty;
                    }
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Reset the default layouts of the control
        /// </summary>
        public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
        {
            // Deletes the connection layout file, named as in CurrentModule, and then the grid
            // layout file.
            ZenmeMex.Common.SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FCurrentSubModule.ToString() + "ChooseConnection.xml");
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout( fileucSelectedObject);

            // The result comes solely from the filter form's own layout reset.
            return frmAddDatabaseObjects.ResetDefaultLayout(aModule);
        }
    }

    #endregion
}
