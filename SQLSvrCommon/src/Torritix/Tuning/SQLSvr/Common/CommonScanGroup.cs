/*
 * Turns one Group XML element into group settings plus a list of CommonScanJob objects, and writes
 * them back out as XML. FillFromXML walks the input with an XmlReader and sends each element to a
 * field by its name. When it reaches Jobs, it hands the same reader to loadScanJobs, which builds
 * a job from each Job subtree and merges jobs that share a JobID. toXML writes only the fields
 * that are set, then each job's own XML. Clear and CloneWithoutJobs reset or copy only a subset of
 * the fields, and OrgXML keeps the last string passed to FillFromXML.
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
    #region Class ScanGroup
    /// <summary>
    /// One scan group: its identity and settings plus its list of scan jobs, read from and written
    /// to a Group XML element.
    /// </summary>
    public class CommonScanGroup : IGroup
    {
        #region Const

        /// <summary>
        /// Group is the root element that FillFromXML looks for and that toXML writes; the other
        /// tags are its child elements.
        /// </summary>
        private const string cTagGroup = "Group";
        private const string cTagSource = "Source";
        private const string cTagID = "ID";
        private const string cTagConnectionProfile = "ConnectionProfile";
        private const string cTagGroupName = "Name";
        /// <summary>
        /// The element name read and written for the modified time is ModifiedDT.
        /// </summary>
        private const string cTagModifyMT = "ModifiedDT";
        private const string cTagDescription = "Desc";
        private const string cTagPath = "Path";
        private const string cTagJobDefFileExt = "JobDefFileExt";
        private const string cTagSpoolFileExt = "SpoolFileExt";

        private const string cTagJobs = "Jobs";

        private const string C_Source_Queue = "Queue";
        private const string C_Source_Scanner = "Scanner";
        private const string C_Source_NOTAssigned = "NOTAssigned";

        #endregion Const

        #region Variables

        private string FGroupID;
        private string FGroupPath;
        private string FJobDefFileExt;
        private string FSpoolFileExt;

        /// <summary>
        /// Exposed through CommonScanJobs as the same list object, so a caller that adds or removes
        /// jobs there changes this group directly.
        /// </summary>
        private List<CommonScanJob> FCommonScanJobs;
        private string FConnectionProfile;
        private string FGroupName;
        /// <summary>
        /// Its default value equals DateTime.MinValue, which toXML treats as not set.
        /// </summary>
        private DateTime FModifyDT;
        private string FDescription;

        /// <summary>
        /// Holds the exact input string from the last FillFromXML call. Property setters do not
        /// update it, so after edits it can differ from what toXML produces.
        /// </summary>
        private string FOrgXML;
        #endregion Variables

        #region Constructors

        #region CommonScanGroup
        public CommonScanGroup()
        {
            FGroupID = null;
            FGroupPath = null;
            FJobDefFileExt = null;
            FSpoolFileExt = null;
            // The list is created here so that FillFromXML, Clear and CloneWithoutJobs can use it
            // without creating one first.
            FCommonScanJobs = new List<CommonScanJob>();
            FOrgXML = null;
            FConnectionProfile = null;
            FGroupName = null;
            // new DateTime() is DateTime.MinValue, so a group that was never loaded omits
            // ModifiedDT in toXML.
            FModifyDT = new DateTime();
            FDescription = null;
        }

        #endregion CommonScanGroup

        #region CommonScanGroup
        /// <summary>
        /// The parameterless constructor runs first so the job list exists before jobs are parsed.
        /// </summary>
        public CommonScanGroup(string aXML)
            : this()
        {
            this.FillFromXML(aXML);
        }

        #endregion CommonScanGroup

        #endregion Constructors

        #region Properties

        #region GroupID
        public string GroupID
        {
            get { return FGroupID; }
            set { FGroupID = value; }
        }
        #endregion GroupID		
        #region GroupPath
        public string GroupPath
        {
            get { return FGroupPath; }
            set { FGroupPath = value; }
        }
        #endregion GroupPath		
        #region JobDefFileExt
        public string JobDefFileExt
        {
            get { return FJobDefFileExt; }
            set { FJobDefFileExt = value; }
        }
        #endregion JobDefFileExt		
        #region SpoolFileExt
        public string SpoolFileExt
        {
            get { return FSpoolFileExt; }
            set { FSpoolFileExt = value; }
        }
        #endregion SpoolFileExt
        #region CommonScanJobs
        /// <summary>
        /// The getter returns the stored list itself, not a copy.
        /// </summary>
        public List<CommonScanJob> CommonScanJobs
        {
            get
            {
                return FCommonScanJobs;
            }
			set
			{
				FCommonScanJobs = value;
			}
        }
        #endregion CommonScanJob
        #region GroupName
        public string GroupName
        {
            get
            {
                return FGroupName;
            }
            set
            {
                FGroupName = value;
            }
        }
        #endregion GroupName
        #region ModifyDT
        public DateTime ModifyDT
        {
            get
            {
                return FModifyDT;
            }
            set
            {
                FModifyDT = value;
            }
        }
        #endregion ModifyDT
        #region ConnectionProfile
        public string ConnectionProfile
        {
            get
            {
                return FConnectionProfile;
            }
            set
            {
                FConnectionProfile = value;
            }
        }
        #endregion ConnectionProfile
        #region Description
        public string Description
        {
            get
            {
                return FDescription;
            }
            set
            {
                FDescription = value;
            }
        }
        #endregion Description

        #region OrgXML
        /// <summary>
        /// Read-only. It is set by FillFromXML and CloneWithoutJobs and reset to null by Clear.
        /// </summary>
        public string OrgXML
        {
            get { return FOrgXML; }
        }
        #endregion OrgXML

        #endregion Properties

        #region Methods

        #region Clear
        /// <summary>
        /// Connection profile, name, description and modified time are kept; only identity, paths,
        /// extensions, jobs and stored XML are reset.
        /// </summary>
        public void Clear()
        {
            FGroupID = null;
            FGroupPath = null;
            FJobDefFileExt = null;
            FSpoolFileExt = null;
            // The list is emptied in place, so any reference obtained earlier through
            // CommonScanJobs also sees it empty.
            FCommonScanJobs.Clear();
            FOrgXML = null;
        }
        #endregion Clear

        #region FillFromXML
        /// <summary>
        /// The input string is stored as OrgXML before parsing, even if no Group element is found.
        /// </summary>
        public void FillFromXML(string aXML)
        {
            XmlReader xreader = XmlReader.Create(new StringReader(aXML));
            // Fields are not reset before parsing, so calling this on a filled group overwrites
            // only the tags present in the new XML; other fields keep their earlier values, and
            // jobs merge by JobID.
            FOrgXML = aXML;

            // If no Group element is found, no field other than OrgXML changes.
            if (TXMLOperator.gotoNode(xreader, CommonScanGroup.cTagGroup))
            {
                // A do/while is used so the node that gotoNode positioned the reader on is
                // examined before the first Read.
                do // for each node
                {
                    // MoveToContent skips whitespace, comments and the XML declaration so the Name
                    // check below sees a real element.
                    xreader.MoveToContent();
                    if (xreader.NodeType == XmlNodeType.Element)  // is there then node
                    {
                        switch (xreader.Name)
                        {
                            case CommonScanGroup.cTagGroup:
                                // The returned attribute is not stored, so this case has no
                                // effect.
                                xreader.GetAttribute(CommonScanGroup.cTagGroup);
                                break;
                            case CommonScanGroup.cTagID:
                                FGroupID = TXMLOperator.readNodeValue(xreader);
                                break;                         
                            case CommonScanGroup.cTagConnectionProfile:
                                FConnectionProfile = TXMLOperator.readNodeValue(xreader);
                                break;                            
                            case CommonScanGroup.cTagDescription:                              
                                FDescription = TXMLOperator.readNodeValue(xreader);
                                break;
                            case CommonScanGroup.cTagGroupName:
                                FGroupName = TXMLOperator.readNodeValue(xreader);
                                break;
                            case CommonScanGroup.cTagModifyMT:                                
                                string str = TXMLOperator.readNodeValue(xreader);
                                // An empty value leaves the modified time at its default instead
                                // of being converted.
                                if (str != String.Empty)
                                {
                                    // The text is converted by
                                    // TCommon.StrToDateTimeWithConversion; toXML writes it back
                                    // with the matching DateTimeToStrWithConversion.
                                    FModifyDT = TCommon.StrToDateTimeWithConversion(str);
                                }
                                break;                            
                            case CommonScanGroup.cTagPath:
                                FGroupPath = TXMLOperator.readNodeValue(xreader);
                                break;
                            case CommonScanGroup.cTagJobDefFileExt:
                                FJobDefFileExt = TXMLOperator.readNodeValue(xreader);
                                break;
                            case CommonScanGroup.cTagSpoolFileExt:
                                FSpoolFileExt = TXMLOperator.readNodeValue(xreader);
                                break;
                            case CommonScanGroup.cTagJobs:
                                // Hands the reader to the job loader, which reads through the Jobs
                                // content before this loop continues.
                                this.loadScanJobs(xreader);
                                break;
                            default: break;
                        }
                    }
                }
                while (xreader.Read());
            }

            // This only drops the local reference; the reader is not closed here.
            xreader = null;
        }
        #endregion FillFromXML

        #region loadScanJobs
        private void loadScanJobs(XmlReader aReader)
        {

            CommonScanJob job;
            string stmp;
			bool Exist = false;
            // Same loop shape as the group loader: it keeps going past EOF only while on a closing
            // Jobs element.
            while (!aReader.EOF || (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == CommonScanGroup.cTagJobs))
            {
                // Moves past non-content nodes so the Job check tests an element rather than
                // whitespace.
                aReader.MoveToContent();
                  if (aReader.NodeType == XmlNodeType.Element && aReader.Name == "Job")
                  {
                    // The whole Job subtree is taken as one string, which both builds the new job
                    // and refills a duplicate. Reading the subtree advances the reader, so this
                    // branch needs no Read.
                    stmp = TXMLOperator.readNodeTreeString(aReader);
                    // The job is parsed before the duplicate check so its JobID can be compared;
                    // for a duplicate, this object is built and then dropped.
                    job = new CommonScanJob(stmp);
					// A job whose ID matches one already in the list is not added again; the
					// existing job is refilled from the XML and the new object dropped.
					foreach(CommonScanJob ExistJob in FCommonScanJobs)
					{
						Exist = false;
						if (ExistJob.JobID == job.JobID)
						{
							Exist = true;
							ExistJob.FillfromXML(stmp);
							break;
						}
					}
					if (!Exist)
					{
						// New JobIDs are appended in document order after any jobs already in the
						// list.
						this.FCommonScanJobs.Add(job);
					}
                }
                else
                    aReader.Read();
            }
        }
        #endregion LoadScanJobs

        #region toString
        public string toXML()
        {
            StringBuilder sb = new StringBuilder();
            // The shared TXMLOperator.InterWriteSettings control formatting, so group XML has the
            // same layout as other XML built with these settings.
            XmlWriter xw = XmlWriter.Create(sb, TXMLOperator.InterWriteSettings);

            xw.WriteStartDocument();
            xw.WriteStartElement(CommonScanGroup.cTagGroup);
            
            // A null field writes no element at all; reading this output back leaves that field as
            // it was before, not empty.
            if (FGroupID != null)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagID, this.FGroupID, true);
            if (FGroupPath != null)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagPath, this.FGroupPath, true);
            if (FJobDefFileExt != null)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagJobDefFileExt, this.FJobDefFileExt, true);
            if (FSpoolFileExt != null)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagSpoolFileExt, this.FSpoolFileExt, true);
            if (FConnectionProfile != null)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagConnectionProfile, this.FConnectionProfile, true);
            if (FDescription != null)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagDescription, this.FDescription, true);
            if (FGroupName != null)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagGroupName, this.FGroupName, true);
            // For example, a group built with the parameterless constructor and never loaded has
            // MinValue here, so ModifiedDT is left out.
            if (FModifyDT != DateTime.MinValue)
                TXMLOperator.WriteNode(xw, CommonScanGroup.cTagModifyMT, TCommon.DateTimeToStrWithConversion(this.FModifyDT), true);
           
            // With no jobs, no Jobs element is written, so reloading this XML into an existing
            // group leaves that group's jobs untouched.
            if (this.FCommonScanJobs != null && this.FCommonScanJobs.Count > 0)
            {
                xw.WriteStartElement(CommonScanGroup.cTagJobs);
                foreach (CommonScanJob job in FCommonScanJobs)
                {
                    // Each job's XML is inserted raw, so it must already be well-formed.
                    xw.WriteRaw(job.toXML());
                }
                xw.WriteEndElement();
            }

            // WriteEndDocument also closes the still-open Group and Jobs elements.
            xw.WriteEndDocument();
            // Closing flushes buffered output into sb; reading sb before Close could return
            // partial XML.
            xw.Close();

            return sb.ToString();
        }
        #endregion toString

        #endregion Methods

        #region IGroup
        /// <summary>
        /// Copies identity, path, extensions and stored XML only; name, description, connection
        /// profile and modified time keep their defaults in the clone.
        /// </summary>
        public IGroup CloneWithoutJobs()
        {
            CommonScanGroup newGroup = new CommonScanGroup();
            newGroup.FGroupID = this.FGroupID;
            newGroup.FGroupPath = this.FGroupPath;
            newGroup.FJobDefFileExt = this.FJobDefFileExt;
            newGroup.FSpoolFileExt = this.FSpoolFileExt;
            // The new group's list was only just created and is already empty.
            newGroup.FCommonScanJobs.Clear();
            // The clone keeps the full original XML, including its Job elements, even though its
            // job list is empty.
            newGroup.FOrgXML = this.FOrgXML;
            return newGroup;
        }
        #endregion IGroup
    }
    #endregion Class ScanGroup
}
