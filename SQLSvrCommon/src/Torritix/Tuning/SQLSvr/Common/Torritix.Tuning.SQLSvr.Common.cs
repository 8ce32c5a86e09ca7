/*
 * Models a three-level tree of groups, jobs and SQL entries that is read from and written back to
 * XML, alongside two classes of fixed command-name strings. Each collection class (JobGroups,
 * Jobs, JobSQLs) keeps the text it last loaded, one XML fragment per child and one parsed child
 * built from that fragment. Loading works top-down: the container finds each child element, copies
 * out its subtree with TXMLOperator.readNodeTreeString and hands that string to the child's
 * constructor, which parses its own fields. Writing works bottom-up: each object builds its own
 * XML with an XmlWriter, and the parent inserts the children's text with WriteRaw. Job and JobSQL
 * handle only their IDs, plus the SQL list for Job, through virtual methods, so derived classes
 * can add fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
	/// <summary>
	/// Each property returns a fixed literal, so every caller reads the same value; the property
	/// names and the strings do not always match in number (AddJob yields "InspAddJobs"), so use
	/// the property rather than retyping the text.
	/// </summary>
	public static class TScannerCommand
	{
		public static string GetGroups { get { return "ScanGetGroups"; } }
		public static string GetGroupJobs { get { return "ScanGetJobs"; } }
	}
	
	public static class TInspectorCommand
	{
		public static string GetGroups { get { return "InspGetGroups"; } }
		public static string AddGroup { get { return "InspCreateGroup"; } }
		public static string ModifyGroup { get { return "InspModifyGroup"; } }
		public static string DeleteGroup { get { return "InspDeleteGroup"; } }
		public static string GetGroupJobs { get { return "InspGetJobs"; } }
		public static string AddJob { get { return "InspAddJobs"; } }
		public static string ModifyJobs { get { return "InspModifyJob"; } }
		public static string DeleteJobs { get { return "InspDeleteJobs"; } }
		public static string RunJob { get { return "InspRunJob"; } }
		public static string AbortJob { get { return "InspAbortJobs"; } }
		public static string AbortedJob { get { return "InspAbortedJob"; } }
		public static string CreateBMFScript { get { return "InspBMFSaveJob"; } }
		public static string SendToGlobalIndex { get { return "InspGISendJob"; } }
		public static string ChangeGroup { get { return "InspChangeGroup"; } }
		public static string ChangeJob { get { return "InspChangeJob"; } }
		public static string ChangeSQL { get { return "InspChangeSQL"; } }
		public static string UpdateAbortedJob { get { return "InspUpdateAbortedJob"; } }
		public static string GetJobSQLs { get { return "InspGetJobSQLs"; } }
		public static string ModifyJobSQL { get { return "InspModifyJobSQL"; } }
		public static string GetSQLDetail { get { return "InspGetSQLDetails"; } }
		public static string CheckSQLs { get { return "InspCheckSQLs"; } }
        public static string SaveJobToRepository { get { return "InspSaveJobToRep"; } }
	}
	
	public class JobGroups : IGroups
	{
		private const string cTagGroups = "Groups";
		private const string cTagGroup = "Group";
		
		/// <summary>
		/// Holds one XML fragment per group, in the order LoadFromXML or AddGroup added them.
		/// </summary>
		private List<string> FGroupXMLs;
		public List<JobGroup> FGroupCollection;
		/// <summary>
		/// Holds the text last given to LoadFromXML, or "" after construction or Clear.
		/// </summary>
		private string FOrgXML;
		
		/// <summary>
		/// Chains to the parameterless constructor so both lists exist before loading begins.
		/// </summary>
		public JobGroups(string aXML):this() {
			this.LoadFromXML(aXML);
		}
		
		public JobGroups() {
			FOrgXML = "";
			FGroupXMLs = new List<string>();
			FGroupCollection = new List<JobGroup>();
		}
		
		public List<string> GroupXMLs
		{
			get
			{
				return FGroupXMLs;
			}
		}
		
		/// <summary>
		/// Accepts only 0 to Count-1; with three groups, index 3 or -1 throws.
		/// </summary>
		public JobGroup this[int Index]
		{
			get
			{
				if (Index>=0 && Index < FGroupCollection.Count)
				{
					return FGroupCollection[Index];
				}
				else
				{
					throw new Exception("Out of bound");
				}
			}
		}
		
		public Int32 Count
		{
			get
			{
				return FGroupCollection.Count;
			}
		}
		
		public string OrgXML
		{
			get
			{
				return FOrgXML;
			}
		}
	
		/// <summary>
		/// Concatenates every group's own XML and writes it raw inside a Groups element; WriteRaw
		/// does no escaping or checking, so the child text goes in exactly as each group produced
		/// it. With no groups the result is an empty Groups element, and WriteEndDocument closes
		/// the still-open element.
		/// </summary>
		public String ToXML()
		{
			StringBuilder lStringBuilder = new StringBuilder();
			using (XmlWriter lXMLWriter = XmlWriter.Create(lStringBuilder, TXMLOperator.InterWriteSettings)) {
				lXMLWriter.WriteStartDocument();
				lXMLWriter.WriteStartElement(cTagGroups);
				string lTemp = "";
				foreach (JobGroup lg in FGroupCollection) {
					lTemp += lg.ToXML();
				}
				lXMLWriter.WriteRaw(lTemp);
				lXMLWriter.WriteEndDocument();
				lXMLWriter.Close();
			}
			
			return lStringBuilder.ToString();
		}
		
		public void Clear()
		{
			FOrgXML = "";
			FGroupXMLs.Clear();
			FGroupCollection.Clear();
		}
		
		/// <summary>
		/// Does not clear first: calling it twice appends the second set of groups to the first,
		/// while OrgXML holds only the latest text.
		/// </summary>
		public void LoadFromXML(string aXML)
		{
			FOrgXML = aXML;
			String lXML;
			using (StringReader lStringReader = new StringReader(aXML)) {
				using (XmlReader lXMLReader = XmlReader.Create(lStringReader)) {
					
					// The result of gotoNode is ignored; if no Groups element exists, the loop
					// still scans the rest of the input for Group elements.
					TXMLOperator.gotoNode(lXMLReader, cTagGroups);
					while (!lXMLReader.EOF || ((lXMLReader.NodeType == XmlNodeType.EndElement) && (lXMLReader.Name == cTagGroup)))
					{
						// For a Group element the loop relies on readNodeTreeString to move the
						// reader past it; the loop itself calls Read only for other nodes.
						lXMLReader.MoveToContent();
						if ((lXMLReader.NodeType == XmlNodeType.Element) && (lXMLReader.Name == cTagGroup))
						{
							lXML = TXMLOperator.readNodeTreeString(lXMLReader);
							FGroupXMLs.Add(lXML);
							// Each group parses its own copy of the fragment, so the group and the
							// stored string start out identical.
							FGroupCollection.Add(new JobGroup(lXML));
						}
						else
							lXMLReader.Read();
					}
				}
			}
		}
		
		/// <summary>
		/// Accepts only JobGroup instances; any other IGroup returns false and changes nothing. The
		/// stored XML is taken at the time of adding, so later edits to the group are not reflected
		/// in GroupXMLs.
		/// </summary>
		public Boolean AddGroup(IGroup aGroup)
		{
			Boolean lRetVal;
			if (aGroup is JobGroup) {
				FGroupCollection.Add((JobGroup)aGroup);
				FGroupXMLs.Add( ((JobGroup)aGroup).ToXML() );
				lRetVal = true;
			} else {
				lRetVal = false;
			}
			
			return lRetVal;
		}
		
		/// <summary>
		/// Returns an empty group that is not added to the collection; pass it to AddGroup to
		/// include it.
		/// </summary>
		public IGroup GetNewGroup()
		{
			JobGroup lJobGroup = new JobGroup();
			return lJobGroup;
		}
		
		/// <summary>
		/// Returns null for Index &gt;= Count; a negative Index passes this check and the List
		/// indexer throws ArgumentOutOfRangeException.
		/// </summary>
		public IGroup GetGroup(Int32 Index) {
			IGroup lRetVal = null;
			if (Index < FGroupCollection.Count) {
				lRetVal = FGroupCollection[Index];
			}
			return lRetVal;
		}
		
		/// <summary>
		/// JobGroup defines no Equals, so List.Remove matches by reference. The method returns true
		/// for any JobGroup, whether or not it was in the list, and GroupXMLs is left as it is.
		/// </summary>
		public Boolean RemoveGroup(IGroup aGroup) {
			Boolean lRetVal;
			if (aGroup is JobGroup) {
				FGroupCollection.Remove((JobGroup)aGroup);
				lRetVal = true;
			} else {
				lRetVal = false;
			}
			
			return lRetVal;
		}
		
		/// <summary>
		/// The test Count &gt;= Index+1 is the same as Index &lt; Count: with two groups, Index 1
		/// yields a clone and Index 2 yields null. A negative Index passes and the indexer throws.
		/// </summary>
		public IGroup GetaCloneGroupWithoutJobs(Int32 Index)
		{
			JobGroup lCloneGroup = null;
			if ((FGroupCollection.Count != 0) && (FGroupCollection.Count >= (Index+1)))
				lCloneGroup = (JobGroup)FGroupCollection[Index].CloneWithoutJobs();
			return lCloneGroup;
		}
		
	}
	
	/// <summary>
	/// A null field means the value is absent; ToXML leaves out every null field and a NotAssigned
	/// type.
	/// </summary>
	public class JobGroup : IGroup
	{
		private const string cTagGroupType = "GroupType";
		private const string cTagGroup = "Group";
		private const string cTagID = "ID";
		private const string cTagName = "Name";
		private const string cTagDesc = "Desc";
		private const string cTagModified = "LastModified";
		private const string cTagConProfile = "ConnectionProfile";
		private const string cTagJobs = "Jobs";
		
		private TGroupType FGroupType;
		private string FGroupID;
		private string FGroupName;
		private string FDescription;
		private DateTime FModifyDT;
		private string FOrgXML;
		private string FConProfile;
		private Jobs FJobs;
		/// <summary>
		/// Starts at -1 and is reset to -1 by Clear; the XML methods never read or write it.
		/// </summary>
		private Int64 FCommandTime;
		
		public JobGroup() {
			FGroupType = TGroupType.NotAssigned;
			FGroupID = null;
			FGroupName = null;
			FDescription = null;
			FOrgXML = null;
			FModifyDT = new DateTime();
			FConProfile = null;
			FJobs = new Jobs();
			FCommandTime = -1;
		}
		
		public JobGroup(string aXML):this() {
			this.LoadFromXML(aXML);
		}
		
		public TGroupType GroupType
		{
			get
			{
				return FGroupType;
			}
			set
			{
				FGroupType = value;
			}
		}
		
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
		
		public string GroupID
		{
			get
			{
				return FGroupID;
			}
			set
			{
				FGroupID = value;
			}
		}
		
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
		
		public string OrgXML
		{
			get
			{
				return FOrgXML;
			}
		}

		/// <summary>
		/// ConProfile and ConnectionProfile share FConProfile, so setting either one changes both.
		/// </summary>
		public string ConProfile
		{
			get
			{
				return FConProfile;
			}
			set
			{
				FConProfile = value;
			}
		}
		
		public string ConnectionProfile
		{
			get
			{
				return FConProfile;
			}
			set
			{
				FConProfile = value;
			}
		}
		
		public Jobs Jobs
		{
			get
			{
				return FJobs;
			}
			set
			{
				FJobs = value;
			}
		}
		
		public Int64 CommandTime
		{
			get
			{
				return FCommandTime;
			}
			set
			{
				FCommandTime = value;
			}
		}
		
		public void Clear()
		{
			FGroupType = TGroupType.NotAssigned;
			FGroupID = null;
			FGroupName = null;
			FDescription = null;
			FOrgXML = null;
			FModifyDT = new DateTime();
			FConProfile = null;
			FJobs.Clear();
			FCommandTime = -1;
		}
		
		/// <summary>
		/// Visits each node after the Group start tag and sets a field whenever an element name
		/// matches. Fields are not reset first, so a tag missing from aXML leaves the field's
		/// earlier value in place.
		/// </summary>
		public void LoadFromXML(string aXML)
		{
			XmlReader lXMLReader = XmlReader.Create(new StringReader(aXML));
			FOrgXML = aXML;
			if (TXMLOperator.gotoNode(lXMLReader, cTagGroup)) {
				do {
					
					lXMLReader.MoveToContent();
					if (lXMLReader.NodeType == XmlNodeType.Element) {
						switch (lXMLReader.Name) {
							case cTagGroupType:
								// The parse ignores case, and an empty or unknown value throws
								// ArgumentException.
								FGroupType = (TGroupType) Enum.Parse( typeof(TGroupType), TXMLOperator.readNodeValue(lXMLReader), true);
								break;
							case cTagID:
								FGroupID = TXMLOperator.readNodeValue(lXMLReader);
								break;
							case cTagName:
								FGroupName = TXMLOperator.readNodeValue(lXMLReader);
								break;
							case cTagDesc:
								FDescription = TXMLOperator.readNodeValue(lXMLReader);
								break;
							case cTagModified:
								string s = TXMLOperator.readNodeValue(lXMLReader);
								// An empty LastModified leaves FModifyDT unchanged, which after
								// construction is the default DateTime.
								if (s != string.Empty)
									FModifyDT = TCommon.StrToDateTimeWithConversion(s);
								break;
							case cTagConProfile:
								FConProfile = TXMLOperator.readNodeValue(lXMLReader);
								break;
							case cTagJobs:
								// ReadOuterXml takes the whole Jobs subtree, so elements inside it
								// are never seen by this switch. The jobs are appended to the
								// existing FJobs.
								FJobs.LoadFromXML(lXMLReader.ReadOuterXml());
								break;
               				default:
                				break;
						}
					}
				} while (lXMLReader.Read());
			}
			lXMLReader = null;
		}
		
		/// <summary>
		/// Writes the type, ID, name, description, connection profile and jobs; ModifyDT and
		/// CommandTime are not part of the output.
		/// </summary>
		public String ToXML()
		{
			StringBuilder lStringBuilder = new StringBuilder();
			XmlWriter lXMLWriter = XmlWriter.Create(lStringBuilder, TXMLOperator.InterWriteSettings);
			lXMLWriter.WriteStartDocument();
			lXMLWriter.WriteStartElement(cTagGroup);
			
			if (FGroupType != TGroupType.NotAssigned) {
				TXMLOperator.WriteNode(lXMLWriter, cTagGroupType, FGroupType.ToString(),false);
			}
			if (FGroupID != null) {
				TXMLOperator.WriteNode(lXMLWriter, cTagID, FGroupID, true);
			}
			if (FGroupName != null) {
				TXMLOperator.WriteNode(lXMLWriter, cTagName, FGroupName, true);
			}
			if (FDescription != null) {
				TXMLOperator.WriteNode(lXMLWriter, cTagDesc, FDescription, true);
			}
			if (FConProfile != null) {
				TXMLOperator.WriteNode(lXMLWriter, cTagConProfile, FConProfile, true);
			}
			
			if ((FJobs != null) && (FJobs.Count > 0))
			{
				lXMLWriter.WriteStartElement(cTagJobs);
				// Calls each job's virtual ToXML, so a derived job class writes its extra fields
				// here too.
				foreach (int inx in FJobs.JobCollection.Keys)
				{
					lXMLWriter.WriteRaw(FJobs[inx].ToXML());
				}
				lXMLWriter.WriteEndElement();
			}
			lXMLWriter.WriteEndDocument();
			lXMLWriter.Close();
			return lStringBuilder.ToString();
		}
		
		/// <summary>
		/// The new group gets an empty Jobs from the constructor, ModifyDT set to the current local
		/// time and CommandTime of -1.
		/// </summary>
		public IGroup CloneWithoutJobs()
		{
			JobGroup lJobGroup = new JobGroup() {
				FGroupType = this.FGroupType,
				FModifyDT = DateTime.Now,
				FGroupID = this.FGroupID,
                FGroupName = this.FGroupName,
                FConProfile = this.FConProfile,
                FDescription = this.FDescription,
				FOrgXML = this.FOrgXML,
			};
			return lJobGroup;
		}
	}
	
	 /// <summary>
	 /// Keys come from two sources: LoadFromXML numbers jobs by position (0, 1, 2...), while AddJob
	 /// uses the parsed JobID. For example, after loading two jobs (keys 0 and 1), AddJob with
	 /// JobID "1" replaces the second loaded job.
	 /// </summary>
	 public class Jobs
	{
		private const string cTagJobs = "Jobs";
		private const string cTagJob = "Job";
		
		private Dictionary<int, string> FJobXMLs;
		private Dictionary<int, Job> FJobCollection;
		private string FOrgXML;
		
		public Jobs(string aXML):this() {
			this.LoadFromXML(aXML);
		}
		
		public Jobs() {
			FOrgXML = "";
			FJobXMLs = new Dictionary<int, string>();
			FJobCollection = new Dictionary<int, Job>();
		}
		
		public Dictionary<int, string> JobXMLs
		{
			get
			{
				return FJobXMLs;
			}
		}
		
		public Dictionary<int, Job> JobCollection
		{
			get
			{
				return FJobCollection;
			}
		}
		
		public Int32 Count
		{
			get
			{
				return FJobCollection.Count;
			}
		}
		
		/// <summary>
		/// Throws for any key not present, rather than returning null.
		/// </summary>
		public Job this[int key]
		{
			get
			{
				if (FJobCollection.ContainsKey(key))
				{
					return FJobCollection[key];
				}
				else
				{
					throw new Exception("No such key.");
				}
			}
		}
		
		public string OrgXML
		{
			get
			{
				return FOrgXML;
			}
		}
		
		/// <summary>
		/// Writes each job's XML raw inside a Jobs element; with no jobs the element is empty.
		/// </summary>
		public String ToXML()
		{
			StringBuilder lStringBuilder = new StringBuilder();
			XmlWriter lXMLWriter = XmlWriter.Create(lStringBuilder, TXMLOperator.InterWriteSettings);
			lXMLWriter.WriteStartDocument();
			lXMLWriter.WriteStartElement(cTagJobs);
			string rTemp = "";
			foreach (int i in FJobCollection.Keys) {
				rTemp += FJobCollection[i].ToXML();
			}
			lXMLWriter.WriteRaw(rTemp);
			
			lXMLWriter.WriteEndDocument();
			lXMLWriter.Close();
			return lStringBuilder.ToString();
		}
		
		public void Clear()
		{
			FOrgXML = "";
			FJobXMLs.Clear();
			FJobCollection.Clear();
		}
		
		/// <summary>
		/// Numbering starts at 0 on every call and uses Dictionary.Add, so loading into a Jobs that
		/// already holds key 0 throws ArgumentException; call Clear before reloading.
		/// </summary>
		public void LoadFromXML(string aXML)
		{
			FOrgXML = aXML;
			XmlReader lXMLReader;
			string lXML;
			int lInx = 0;
			lXMLReader = XmlReader.Create(new StringReader(aXML));
			TXMLOperator.gotoNode(lXMLReader, cTagJobs);
			
			while (!lXMLReader.EOF || ((lXMLReader.NodeType == XmlNodeType.EndElement) && (lXMLReader.Name == cTagJob)))
			{
				lXMLReader.MoveToContent();
				if ((lXMLReader.NodeType == XmlNodeType.Element) && (lXMLReader.Name == cTagJob))
				{
					lXML = TXMLOperator.readNodeTreeString(lXMLReader);
					FJobXMLs.Add(lInx, lXML);
					FJobCollection.Add(lInx, new Job(lXML));
					lInx++;
				}
				else
					lXMLReader.Read();
			}
		}

		/// <summary>
		/// int.Parse throws ArgumentNullException when JobID is null and FormatException when it is
		/// not numeric. JobID "7" is stored under key 7, replacing any job already there.
		/// </summary>
		public void AddJob(Job aJob)
		{
			int lKey = int.Parse(aJob.JobID);
			if (FJobCollection.ContainsKey(lKey))
			{
				FJobXMLs[lKey] = aJob.ToXML();
				FJobCollection[lKey] = aJob;
			}
			else
			{
				FJobXMLs.Add(lKey, aJob.ToXML());
				FJobCollection.Add(lKey, aJob);
			}
		}
		
		
		
	}
	
	/// <summary>
	/// The base class reads and writes only JobID and SQLs. Derived classes supply the rest.
	/// </summary>
	public class Job
	{
		protected const string cTagJob = "Job";
		protected const string cTagJobID = "JobID";
		protected const string cTagJobSQLs = "SQLs";
		
		protected string FJobID;
		protected JobSQLs FSQLs;
		
		public Job()
		{
			FJobID = null;
			FSQLs = new JobSQLs();
		}
		
		/// <summary>
		/// This constructor does not chain to Job(), so FJobID and FSQLs are set only by
		/// LoadFromXML. An override runs before any derived constructor
		/// body.
		/// </summary>
		public Job(string aXML)
		{
			this.LoadFromXML(aXML);
		}
		
		
		public string JobID
		{
			get
			{
				return FJobID;
			}
			set
			{
				FJobID = value;
			}
		}

		public JobSQLs SQLs
		{
			get
			{
				return FSQLs;
			}
			set
			{
				FSQLs = value;
			}
		}
		
		/// <summary>
		/// The null check lets this method run from Job(string), where FSQLs has not been created
		/// yet. Only JobID and SQLs are handled, and every other element is skipped.
		/// </summary>
		public virtual void LoadFromXML(string aXML)
		{
			XmlReader lXMLReader = XmlReader.Create(new StringReader(aXML));
			if (FSQLs == null)
				FSQLs = new JobSQLs();
			if (TXMLOperator.gotoNode(lXMLReader, cTagJob)) {
				do {
					lXMLReader.MoveToContent();
					if (lXMLReader.NodeType == XmlNodeType.Element) {
						switch (lXMLReader.Name) {
							case cTagJobID:
								FJobID = TXMLOperator.readNodeValue(lXMLReader);
								break;
							case cTagJobSQLs:
								// Appends to the current FSQLs; because keys restart at 0 on each
								// load, a second SQLs element in the same job throws.
								FSQLs.LoadFromXML(lXMLReader.ReadOuterXml());
								break;
							default:
								break;
						}
					}
				} while (lXMLReader.Read());
			}
			lXMLReader = null;
		}

		/// <summary>
		/// Writes JobID when it is set, then the SQL list raw, but only when it has entries.
		/// </summary>
		public virtual string ToXML()
		{
			StringBuilder lStringBuilder = new StringBuilder();
			XmlWriter lXMLWriter = XmlWriter.Create(lStringBuilder, TXMLOperator.InterWriteSettings);
			lXMLWriter.WriteStartDocument();
			lXMLWriter.WriteStartElement(cTagJob);
			if (FJobID != null) {
				TXMLOperator.WriteNode(lXMLWriter, cTagJobID, FJobID, true);
			}
			if ((FSQLs != null) && (FSQLs.Count > 0)) {
				lXMLWriter.WriteRaw(FSQLs.ToXML());
			}
			lXMLWriter.WriteEndDocument();
			lXMLWriter.Close();
			return lStringBuilder.ToString();
		}
	}
	
	/// <summary>
	/// Follows the same pattern as Jobs: positional keys from LoadFromXML and SQLID-based keys from
	/// AddJobSQL can collide, and loading into a non-empty instance can throw on duplicate keys.
	/// </summary>
	public class JobSQLs
	{
		private const string cTagJobSQLs = "SQLs";
		private const string cTagJobSQL = "SQL";
		
		private Dictionary<int, string> FJobSQLXMLs;
		private Dictionary<int, JobSQL> FJobSQLCollection;
		private string FOrgXML;
		
		public JobSQLs(string aXML):this() {
			this.LoadFromXML(aXML);
		}
		
		public JobSQLs() {
			FOrgXML = "";
			FJobSQLXMLs = new Dictionary<int, string>();
			FJobSQLCollection = new Dictionary<int, JobSQL>();
		}
		
		public Dictionary<int, string> JobSQLXMLs
		{
			get
			{
				return FJobSQLXMLs;
			}
		}
		
		public Dictionary<int, JobSQL> JobSQLCollection
		{
			get
			{
				return FJobSQLCollection;
			}
		}
		
		public Int32 Count
		{
			get
			{
				return FJobSQLCollection.Count;
			}
		}
		
		public JobSQL this[int Key]
		{
			get
			{
				if (FJobSQLCollection.ContainsKey(Key))
				{
					return FJobSQLCollection[Key];
				}
				// Reached only when the key is missing; the message text comes from
				// rcCommon.KeyNotExist.
				throw new Exception(rcCommon.KeyNotExist);
			}
		}
		
		public string OrgXML
		{
			get
			{
				return FOrgXML;
			}
		}
		
		public String ToXML()
		{
			StringBuilder lStringBuilder = new StringBuilder();
			XmlWriter lXMLWriter = XmlWriter.Create(lStringBuilder, TXMLOperator.InterWriteSettings);
			lXMLWriter.WriteStartDocument();
			lXMLWriter.WriteStartElement(cTagJobSQLs);
			
			string rTemp = "";
			// Each entry's virtual ToXML is used, so derived SQL classes write their own fields.
			foreach (int i in FJobSQLCollection.Keys) {
				rTemp += FJobSQLCollection[i].ToXML();
			}
			
			lXMLWriter.WriteRaw(rTemp);
			
			lXMLWriter.WriteEndDocument();
			lXMLWriter.Close();
			return lStringBuilder.ToString();
		}
		
		public void Clear()
		{
			FOrgXML = "";
			FJobSQLXMLs.Clear();
			FJobSQLCollection.Clear();
		}
		
		public void LoadFromXML(string aXML)
		{
			FOrgXML = aXML;
			XmlReader lXMLReader;
			string lXML;
			int lInx = 0;
			lXMLReader = XmlReader.Create(new StringReader(aXML));
			// As in Jobs, the gotoNode result is ignored and every SQL element found later in the
			// input is collected.
			TXMLOperator.gotoNode(lXMLReader, cTagJobSQLs);
			
			while (!lXMLReader.EOF || ((lXMLReader.NodeType == XmlNodeType.EndElement) && (lXMLReader.Name == cTagJobSQL)))
			{
				lXMLReader.MoveToContent();
				if ((lXMLReader.NodeType == XmlNodeType.Element) && (lXMLReader.Name == cTagJobSQL))
				{
					lXML = TXMLOperator.readNodeTreeString(lXMLReader);
					FJobSQLXMLs.Add(lInx, lXML);
					FJobSQLCollection.Add(lInx, new JobSQL(lXML));
					lInx++;
				}
				else
					lXMLReader.Read();
			}
		}
		
		/// <summary>
		/// Keyed by the parsed SQLID: "3" goes to key 3 and replaces any entry there. int.Parse
		/// throws on a null or non-numeric ID.
		/// </summary>
		public void AddJobSQL(JobSQL aJobSQL)
		{
			int lKey = int.Parse(aJobSQL.SQLID);
			if (FJobSQLCollection.ContainsKey(lKey))
			{
				FJobSQLXMLs[lKey] = aJobSQL.ToXML();
				FJobSQLCollection[lKey] = aJobSQL;
			}
			else
			{
				FJobSQLXMLs.Add(lKey, aJobSQL.ToXML());
				FJobSQLCollection.Add(lKey, aJobSQL);
			}
		}
	}
	
	public class JobSQL
	{
		protected const string cTagJobSQL = "SQL";
		protected const string cTagSQLID = "SQLID";

		protected string FSQLID;

		public JobSQL()
		{
			FSQLID = null;
		}
		
		/// <summary>
		/// This constructor does not run JobSQL(), so FSQLID is set only by LoadFromXML.
		/// </summary>
		public JobSQL(string aXML)
		{
			this.LoadFromXML(aXML);
		}
		
		public string SQLID
		{
			get
			{
				return FSQLID;
			}
			set
			{
				FSQLID = value;
			}
		}

		/// <summary>
		/// Jumps straight to the first SQLID element by name and reads its value; if none is found,
		/// FSQLID stays null. No other elements are read here.
		/// </summary>
		public virtual void LoadFromXML(string aXML)
		{
			XmlReader lXMLReader = XmlReader.Create(new StringReader(aXML));
			if (TXMLOperator.gotoNode(lXMLReader, cTagSQLID)) {
				FSQLID = TXMLOperator.readNodeValue(lXMLReader);
			}
			lXMLReader = null;
		}

		/// <summary>
		/// The base class writes only SQLID. Derived classes supply the rest.
		/// </summary>
		public virtual string ToXML()
		{
			StringBuilder lStringBuilder = new StringBuilder();
			XmlWriter lXMLWriter = XmlWriter.Create(lStringBuilder, TXMLOperator.InterWriteSettings);
			lXMLWriter.WriteStartDocument();
			lXMLWriter.WriteStartElement(cTagJobSQL);
			if (FSQLID != null) {
				TXMLOperator.WriteNode(lXMLWriter, cTagSQLID, FSQLID, true);
			}
			lXMLWriter.WriteEndDocument();
			lXMLWriter.Close();
			return lStringBuilder.ToString();
		}
	}
}
