/*
 * Holds a list of scan groups read from a Groups XML document and writes them back out as XML.
 * LoadFromXML moves the reader to the Groups node and stores each Group element twice: as its raw
 * string in GroupXMLs and as a CommonScanGroup built from that string. ToXML joins each group's
 * own XML inside a new Groups element. The IGroups members change only the parsed list, so
 * GroupXMLs and OrgXML keep what was last loaded. Clear empties all three.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using ZenmeMex.Common;
using ZenmeMex.Preferences;

namespace ZenmeMex.SQLSvr.Common
{
    #region The class ScanGroups
    public class CommonScanGroups : IGroups
    {
        #region Const

        //generic structure
        private const string cTagGroups = "Groups";
        private const string cTagGroup = "Group";
        #endregion Const

        #region Variables
        /// <summary>
        /// Raw XML of each Group element in load order. Entry i matches group i only until the list
        /// is changed through the IGroups members.
        /// </summary>
        private List<string> FGroupXMLs;
        public List<CommonScanGroup> FGroupCollection;
        /// <summary>
        /// Full text passed to the last LoadFromXML call; empty after construction or Clear.
        /// </summary>
        private string FOrgXML;		
        #endregion Variables

        #region Constructors

        #region CommonScanGroups
        public CommonScanGroups(string aXML)
            : this()
        {
            // The parameterless constructor runs first, so both lists exist before loading adds to
            // them.
            LoadFromXML(aXML);
        }
        #endregion CommonScanGroups

        #region CommonScanGroups
        public CommonScanGroups()
        {
            FOrgXML = "";

            FGroupXMLs = new List<string>();
            FGroupCollection = new List<CommonScanGroup>();
        }

        #endregion CommonScanGroups

        #endregion ----------------------------- Constructors

        #region Properties
        public List<string> GroupXMLs
        {
            get { return FGroupXMLs; }
        }

        #region Group
        public CommonScanGroup this[int Index]
        {
            get
            {
                // Both bounds are checked here: with 3 groups, indexes 0 to 2 return a group,
                // while -1 or 3 throw.
                if (Index >= 0 && Index < FGroupCollection.Count)
                    return FGroupCollection[Index];
                else
                    throw new System.Exception("Out of bound");
            }
        }
        #endregion Group

        #region Count
        public int Count
        {
            get { return FGroupCollection.Count; }
        }
        #endregion Count

        #region OrgXML
        public string OrgXML
        {
            get { return FOrgXML; }
        }
        #endregion OrgXML
        #endregion Properties

        #region Methods

        #region toString
        public string ToXML()
        {
            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb, TXMLOperator.InterWriteSettings);

            xw.WriteStartDocument();
            xw.WriteStartElement(CommonScanGroups.cTagGroups);
            
            // The group strings are concatenated and written raw, so the writer does not escape
            // them.
            string lGroups = "";
            foreach (CommonScanGroup group in this.FGroupCollection)
            {
                lGroups += group.toXML();
            }
            xw.WriteRaw(lGroups);

            // WriteEndDocument closes the still-open Groups element, so no WriteEndElement is
            // needed.
            xw.WriteEndDocument();
            xw.Close();

            return sb.ToString();
        }
        #endregion toString

        #region Clear
        public void Clear()
        {
            FOrgXML = "";
            FGroupXMLs.Clear();
            FGroupCollection.Clear();
        }
        #endregion Clear

        #region LoadFromXML
        /// <summary>
        /// Adds to the existing lists without clearing them; call Clear first to replace the
        /// contents.
        /// </summary>
        public void LoadFromXML(string aXML)
        {
            FOrgXML = aXML;
            XmlReader xreader = XmlReader.Create(new StringReader(aXML));

            TXMLOperator.gotoNode(xreader, CommonScanGroups.cTagGroups);

            // Keeps going until the reader reaches the end of input, or while it stands on a
            // closing Group tag.
            while (!xreader.EOF || (xreader.NodeType == XmlNodeType.EndElement && xreader.Name == CommonScanGroups.cTagGroup))
            {
                xreader.MoveToContent();

                if (xreader.NodeType == XmlNodeType.Element && xreader.Name == CommonScanGroups.cTagGroup)
                {
                    string lXML = TXMLOperator.readNodeTreeString(xreader);
                    FGroupXMLs.Add(lXML);  //save original group xml string
                    FGroupCollection.Add(new CommonScanGroup(lXML));
                }
                else
                    xreader.Read();
            }
        }
        #endregion LoadFromXML

        #endregion Methods

        #region IGroups
        public bool AddGroup(IGroup aGroup)
        {
            bool retVal;
            if (aGroup is JobGroup)
            {
                // Only FGroupCollection grows; GroupXMLs gets no string for the added group.
                this.FGroupCollection.Add((CommonScanGroup)aGroup);
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        public IGroup GetNewGroup()
        {
            JobGroup newGroup = new JobGroup();
            return newGroup;
        }

        public IGroup GetGroup(int Index)
        {
            IGroup group = null;
            // Only the upper bound is tested: with 3 groups, index 3 or more yields null instead
            // of an exception.
            if (Index < this.FGroupCollection.Count)
            {
                group = this.FGroupCollection[Index];
            }

            return group;
        }

        public bool RemoveGroup(IGroup aGroup)
        {
            bool retval;

            if (aGroup is JobGroup)
            {
                // True is returned whenever the type check passes, whether or not List.Remove
                // found a matching entry.
                this.FGroupCollection.Remove((CommonScanGroup)aGroup);
                retval = true;
            }
            else
            {
                retval = false;
            }
            return retval;
        }
        
        public IGroup GetaCloneGroupWithoutJobs(int Index)
        {
            IGroup group = null;
            // Yields null for an empty list or an Index at or past the end; otherwise
            // CloneWithoutJobs is called on the stored group.
            if ((this.FGroupCollection.Count != 0) && this.FGroupCollection.Count > (Index))
            {
                group = this.FGroupCollection[Index].CloneWithoutJobs();
            }
            return group;
        }

        #endregion IGroups
    }
    #endregion The class CommonScanGroups
}
