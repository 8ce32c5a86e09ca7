/*
 * Holds one SQL scan job's settings (source type and subtype, path or schema, parsing context,
 * size and, for repository jobs, a capture window and filters) and converts them to and from a
 * single Job XML document. Init sets each field it lists to an unset sentinel and gives the job a
 * negative temporary ID from a static counter shared by all jobs. toXML then writes only the
 * fields that differ from those sentinels, and FillfromXML assigns only the fields the document
 * carries, so the rest keep their Init values. Type and subtype are written as names from the two
 * ...toString helpers and read back through Enum.Parse; a repository job's subtype is written as
 * "Unknown", so it reloads as Unknown.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
	/// <summary>
	/// Scan job that records where SQL is collected from and round-trips through a "Job" XML
	/// element; fields left at their sentinel values are not written out.
	/// </summary>
	public class CommonScanJob : UniqueID
	{
		//xml elements and attribute values
		protected const string C_Job_Node = "Job";
		/// <summary>
		/// JobType, SubType, ChkSubDir, EliSQL and Size are attribute names on the root Job
		/// element; the constants from ID onward name child elements. FillfromXML matches both
		/// kinds with exact, case-sensitive string comparison, so renaming a constant breaks
		/// loading of documents already saved.
		/// </summary>
		protected const string C_Job_Type = "JobType";
		protected const string C_Job_SubType = "SubType";
		private const string C_Job_ChkSubDir = "ChkSubDir";
		private const string C_Job_ElimatedSQL = "EliSQL";
		protected const string C_Job_Size = "Size";
		protected const string C_Job_ID = "ID";
		protected const string C_Job_Name = "Name";
		protected const string C_Job_FromSQLText = "FromSQLText";
		protected const string C_Job_SchemaOrPath = "SchemaOrPath";
		protected const string C_Job_ParsingSchema = "ParsingSchema";
        protected const string C_Job_ParsingDatabase = "ParsingDatabase";
        protected const string C_Job_ConnectionProfile = "ConnectionProfile";
		protected const string C_Job_DatabaseName = "DatabaseName";
		/// <summary>
		/// toXML writes these repository element names only when JobType is QuestPARepository, but
		/// FillfromXML reads them back for any job type.
		/// </summary>
		protected const string C_Job_QuestPARepository_Database = "PADatabase";
		protected const string C_Job_QuestPARepository_InstanceName = "InstanceName";
		protected const string C_Job_QuestPARepository_ServerName = "ServerName";
		protected const string C_Job_QuestPARepository_OSUserName = "OSUserName";
		protected const string C_Job_QuestPARepository_ProgramName = "ProgramName";
		protected const string C_Job_QuestPARepository_StartTime = "StartTime";
		protected const string C_Job_QuestPARepository_EndTime = "EndTime";
		protected const string C_Job_QuestPARepository_RowCount = "RowCount";
		protected const string C_Job_QuestPARepository_Statistic = "Statistic";
		protected const string C_Job_QuestPARepository_Descending = "Descending";
		protected const string C_Job_QuestPARepository_ConnProfileForPA = "ConnectionProfileForPA";
		
		//internal the value of types
		private const string C_Type_File = "File";
		/// <summary>
		/// These are the names toXML writes for JobType, and FillfromXML parses them with a
		/// case-sensitive Enum.Parse; each must therefore equal its enum member name, or a reload
		/// falls back to NOTAssigned.
		/// </summary>
		private const string C_Type_Object = "Object";
		private const string C_Type_SQLProfiler = "SQLProfiler";
		private const string C_Type_NOTAssigned = "NOTAssigned";
		private const string C_Type_Buffer = "Buffer";
		private const string C_Type_QuestPARepository = "QuestPARepository";

		//internal the value of sub_types
		protected const string C_JobSubType_Unknown = "Unknown";
		/// <summary>
		/// Subtype names are parsed back with ignoreCase set to true, so only their spelling, not
		/// their casing, has to match the enum members.
		/// </summary>
		protected const string C_JobSubType_Procedure = "Procedure";
		protected const string C_JobSubType_Default = "Default";
		protected const string C_JobSubType_InlineFunction = "InlineFunction";
		protected const string C_JobSubType_Rule = "Rule";
		protected const string C_JobSubType_Trigger = "Trigger";
		protected const string C_JobSubType_View = "View";
		protected const string C_JobSubType_ScalarFunction = "ScalarFunction";
		protected const string C_JobSubType_TableFunction = "TableFunction";
		protected const string C_JobSubType_Binary = "Binary";
		protected const string C_JobSubType_Cobol = "Cobol";
		protected const string C_JobSubType_Buffer = "Buffer";
		protected const string C_JobSubType_TraceFile = "TraceFile";
		protected const string C_JobSubType_TraceTable = "TraceTable";
		protected const string C_JobSubType_QuestPARepository = "QuestPARepository";

		//constructor

		public CommonScanJob()
		{
			// Each construction takes one value from the static ID counter, including jobs whose
			// ID is then replaced by one loaded from XML.
			Init();
		}



		/// <summary>
		/// Init runs first through this(), so every field the XML does not mention keeps its
		/// sentinel value, and the temporary ID is replaced only if the document has an ID element.
		/// </summary>
		public CommonScanJob(string aXML)
			: this()
		{
            FillfromXML(aXML);
		}

		/// <summary>
		/// Calling Init again resets the listed fields and takes another ID. FDatabaseName and
		/// FQstPARepo_PADatabase are not in the list, so on a new object they hold the language
		/// default null, and a repeated call leaves their current values alone.
		/// </summary>
		protected void Init()
		{
			FJobType = TCommonScanJobType.NOTAssigned;
			FJobSubType = TCommonScanJobSubType.NOTAssigned;
			// Sentinels: -1 for EliminSQL, JobSize and RowCount, -2 for ChkSubDir, MinValue for
			// the times and null for strings all mean "unset", and toXML skips them.
			FEliminSQL = -1;
			FChkSubDir = -2;
			FJobSize = -1;

			// Each new job takes the next negative ID from a shared counter, so unsaved jobs never
			// share an ID; loading from XML overwrites it with the stored ID.
			FJobID = getCurrID();
			FName = null;
			FFromSQLText = null;
			FSchemaOrPath = null;
			FParsingSchema = null;
            FPasingDatabase = null;
            FConnectionProfile = null;

			FQstPARepo_InstanceName = null;
			FQstPARepo_ServerName = null;
			FQstPARepo_OSUserName = null;
			FQstPARepo_ProgramName = null;
			FQstPARepo_StartTime = DateTime.MinValue;
			FQstPARepo_EndTime = DateTime.MinValue;
			FQstPARepo_RowCount = -1;
			FQstPARepo_Statistic = null;
			FQstPARepo_Descending = null;
            FQstPARepo_ConnectionProfileForPA = null;
		}



		//the type value of the ScanJobResult
		protected string CommonScanJobTypetoString(TCommonScanJobType aJobType)
		{
			// Types with no case here (Buffer, for example) fall back to "NOTAssigned".
			string aTypeString = C_Type_NOTAssigned;
			switch (aJobType)
			{
				case TCommonScanJobType.File:
					aTypeString = C_Type_File;
					break;
				case TCommonScanJobType.SQLProfiler:
					aTypeString = C_Type_SQLProfiler;
					break;
				case TCommonScanJobType.Object:
					aTypeString = C_Type_Object;
					break;
				case TCommonScanJobType.NOTAssigned:
					aTypeString = C_Type_NOTAssigned;
					break;
				// Repository jobs keep their own type name, so after a reload they still take the
				// repository branch of toXML and the repository prefix in Location.
				case TCommonScanJobType.QuestPARepository:
					aTypeString = C_Type_QuestPARepository;
					break;
			}
			return aTypeString;

		}

		/// <summary>
		/// NOTAssigned maps to an empty string and any subtype without a case falls back to
		/// "Unknown"; QuestPARepository has no case, so it is written as "Unknown".
		/// </summary>
		protected string CommonScabJobSubTypetoString(TCommonScanJobSubType aJobSubType)
		{
			string aSubTypeString = C_JobSubType_Unknown;
			switch (aJobSubType)
			{
				// toXML skips the SubType attribute for NOTAssigned, so the empty string returned
				// here is never written by the code shown.
				case TCommonScanJobSubType.NOTAssigned:
					aSubTypeString = "";
					break;
				// Unknown keeps the default set before the switch and so maps to "Unknown".
				case TCommonScanJobSubType.Unknown:
					break;
				case TCommonScanJobSubType.Default:
					aSubTypeString = C_JobSubType_Default;
					break;
				case TCommonScanJobSubType.InlineFunction:
					aSubTypeString = C_JobSubType_InlineFunction;
					break;
				case TCommonScanJobSubType.Procedure:
					aSubTypeString = C_JobSubType_Procedure;
					break;
				case TCommonScanJobSubType.Rule:
					aSubTypeString = C_JobSubType_Rule;
					break;
				case TCommonScanJobSubType.ScalarFunction:
					aSubTypeString = C_JobSubType_ScalarFunction;
					break;
				case TCommonScanJobSubType.TableFunction:
					aSubTypeString = C_JobSubType_TableFunction;
					break;
				case TCommonScanJobSubType.Trigger:
					aSubTypeString = C_JobSubType_Trigger;
					break;
				case TCommonScanJobSubType.View:
					aSubTypeString = C_JobSubType_View;
					break;
				case TCommonScanJobSubType.Binary:
					aSubTypeString = C_JobSubType_Binary;
					break;
				case TCommonScanJobSubType.Cobol:
					aSubTypeString = C_JobSubType_Cobol;
					break;
				case TCommonScanJobSubType.TraceFile:
					aSubTypeString = C_JobSubType_TraceFile;
					break;
				case TCommonScanJobSubType.TraceTable:
					aSubTypeString = C_JobSubType_TraceTable;
					break;
			}
			return aSubTypeString;
		}



        #region public_fields
        //serialized members

		public string FromSQLText
		{
			get { return FFromSQLText; }
			set { FFromSQLText = value; }
		}
		protected string FFromSQLText;
		
		public string Name
		{
			get { return FName; }
			set { FName = value; }
		}
		protected string FName;

		/// <summary>
		/// The ID is negative while it comes from getCurrID and holds the stored value after
		/// loading; toXML omits the ID element only when it equals -1.
		/// </summary>
		protected int FJobID;
		public int JobID
		{
			get { return FJobID; }
			set { FJobID = value; }
		}

		protected TCommonScanJobType FJobType;

		public TCommonScanJobType JobType
		{
			get { return FJobType; }
			set { FJobType = value; }
		}

		protected TCommonScanJobSubType FJobSubType;
		public TCommonScanJobSubType JobSubType
		{
			get { return FJobSubType; }
			set { FJobSubType = value; }
		}
		protected int FEliminSQL;
		public int EliminSQL
		{
			get { return FEliminSQL; }
			set { FEliminSQL = value; }
		}
		/// <summary>
		/// Unset is -2 here rather than -1, so a ChkSubDir of -1 counts as a real value and is
		/// written out.
		/// </summary>
		private int FChkSubDir;
		public int ChkSubDir
		{
			get { return FChkSubDir; }
			set { FChkSubDir = value; }
		}
		protected int FJobSize;
		public int JobSize
		{
			get { return FJobSize; }
			set { FJobSize = value; }
		}
		/// <summary>
		/// The unset value -1 gets no special case and goes through the same arithmetic. Example:
		/// 1500 bytes / 1024 = 1.46, which rounds up to "2"; the "N0" format uses the current
		/// culture's group separator.
		/// </summary>
		public string JobSizeForDisplay
		{
			get
			{
				string aRet = string.Empty;
				double aKBytes = 0;

				//convert to Kbytes
				aKBytes = Convert.ToDouble(this.JobSize) / (double)1024;
				
				//round up to an integer with thousands separator -->12345.678 to 12,346
				aRet = Math.Ceiling(aKBytes).ToString("N0");

				return aRet;
			}
		}

		protected string FParsingSchema;
		public string ParsingSchema
		{
			get { return FParsingSchema; }
			set { FParsingSchema = value; }
		}

        protected string FPasingDatabase;
        public string ParsingDatabase
        {
            get { return FPasingDatabase; }
            set { FPasingDatabase = value; }
        }

		protected string FSchemaOrPath;
		/// <summary>
		/// The property is named PathORSchema, while its field and its XML element use
		/// SchemaOrPath.
		/// </summary>
		public string PathORSchema
		{
			get { return FSchemaOrPath; }
			set { FSchemaOrPath = value; }
		}


		/// <summary>
		/// Display location: Object jobs, trace-table profiler jobs and repository jobs are
		/// prefixed with their database name; every other job shows the path or schema alone.
		/// </summary>
		public string Location
		{
			get
			{
				string aValue = PathORSchema;
				switch (JobType)
				{
					case TCommonScanJobType.Object:
						// A null DatabaseName still concatenates, because C# string concatenation
						// treats null as empty; schema "dbo" then gives ".dbo".
						aValue = DatabaseName + '.' + PathORSchema;
						break;
					case TCommonScanJobType.SQLProfiler:
						// Profiler jobs of any other subtype, such as TraceFile, show only the
						// plain path.
						if (JobSubType == TCommonScanJobSubType.TraceTable)
						{
							aValue = DatabaseName + '.' + PathORSchema;
						}
						break;
                    case TCommonScanJobType.QuestPARepository:
                        // Repository jobs are prefixed with QstPARepo_PADatabase, not
                        // DatabaseName.
                        aValue = QstPARepo_PADatabase  + '.' + PathORSchema;
                        break;

				}
				return aValue;
			}
		}


        protected string FConnectionProfile;
        public string ConnectionProfile
        {
            get { return FConnectionProfile; }
            set { FConnectionProfile = value; }
        }

		//used if the JobType==Object or (the JobType==Profiler and the JobSubType==TraceTable)
		protected string FDatabaseName;
		public string DatabaseName
		{
			get { return FDatabaseName; }
			set { FDatabaseName = value; }
		}

        protected string FQstPARepo_PADatabase;
        public string QstPARepo_PADatabase
        {
            get { return FQstPARepo_PADatabase; }
            set { FQstPARepo_PADatabase = value; }
        }
		protected string FQstPARepo_InstanceName;
		public string QstPARepo_InstanceName
		{
			get { return FQstPARepo_InstanceName; }
			set { FQstPARepo_InstanceName = value; }
		}
		protected string FQstPARepo_ServerName;
		public string QstPARepo_ServerName
		{
			get { return FQstPARepo_ServerName; }
			set { FQstPARepo_ServerName = value; }
		}
		protected string FQstPARepo_OSUserName;
		public string QstPARepo_OSUserName
		{
			get { return FQstPARepo_OSUserName; }
			set { FQstPARepo_OSUserName = value; }
		}
		protected string FQstPARepo_ProgramName;
		public string QstPARepo_ProgramName
		{
			get { return FQstPARepo_ProgramName; }
			set { FQstPARepo_ProgramName = value; }
		}
		/// <summary>
		/// DateTime.MinValue means the start or end time is unset; toXML skips such a time and
		/// FillfromXML leaves it unset when the element text is empty.
		/// </summary>
		protected DateTime FQstPARepo_StartTime;
		public DateTime QstPARepo_StartTime
		{
			get { return FQstPARepo_StartTime; }
			set { FQstPARepo_StartTime = value; }
		}
		protected DateTime FQstPARepo_EndTime;
		public DateTime QstPARepo_EndTime
		{
			get { return FQstPARepo_EndTime; }
			set { FQstPARepo_EndTime = value; }
		}
		protected string FQstPARepo_Statistic;
		public string QstPARepo_Statistic
		{
			get { return FQstPARepo_Statistic; }
			set { FQstPARepo_Statistic = value; }
		}
		protected string FQstPARepo_Descending;
		public string QstPARepo_Descending
		{
			get { return FQstPARepo_Descending; }
			set { FQstPARepo_Descending = value; }
		}
		/// <summary>
		/// The row count uses -1 for unset, so a count of 0 is a real value and is written out.
		/// </summary>
		protected int FQstPARepo_RowCount;
		public int QstPARepo_RowCount
		{
			get { return FQstPARepo_RowCount; }
			set { FQstPARepo_RowCount = value; }
		}
        protected string FQstPARepo_ConnectionProfileForPA;
		public string QstPARepo_ConnectionProfileForPA
		{
			get { return FQstPARepo_ConnectionProfileForPA; }
			set { FQstPARepo_ConnectionProfileForPA = value; }
		}
        #endregion public_fields

		/// <summary>
		/// One static counter is shared by every job object of this class and its subclasses; it
		/// starts at 0, and getCurrID turns that into -1 on first use.
		/// </summary>
		protected static int FCurrJobID;

		/// <summary>
		/// The setter throws on text that is not an integer, because Int32.Parse is used here
		/// rather than TryParse.
		/// </summary>
		public override string ID
		{
			get { return JobID.ToString(); }
			set { JobID = Int32.Parse(value); }
		}

		/// <summary>
		/// The counter counts down from -1; a non-negative value (never used or set elsewhere) or
		/// Int32.MinValue restarts it at -1, so decrementing can never overflow.
		/// </summary>
		protected static int getCurrID()
		{
			// After Int32.MinValue + 1 is returned, the counter sits at MinValue and the next call
			// starts again at -1, so temporary IDs repeat only after about two billion jobs.
			if (FCurrJobID > -1 || FCurrJobID == Int32.MinValue)
			{
				FCurrJobID = -1;
			}
			// Post-decrement: the caller gets the current value and the next caller gets one less,
			// so -1, -2, -3 and so on.
			return FCurrJobID--;
		}

		/// <summary>
		/// Builds the whole document into a StringBuilder through an XmlWriter created with
		/// TXMLOperator.InterWriteSettings; those settings decide the declaration and indentation
		/// of the returned string.
		/// </summary>
		public virtual string toXML()
		{
			StringBuilder aStringBuilder = new StringBuilder();
            XmlWriter aWriter = XmlWriter.Create(aStringBuilder, TXMLOperator.InterWriteSettings);
			aWriter.WriteStartDocument();
			aWriter.WriteStartElement(C_Job_Node);
			// Type, subtype and flags are written as attributes of the root element; everything
			// else is written as child elements.
			if (this.FJobType != TCommonScanJobType.NOTAssigned)
			{
				// All attributes must be written before the first child element; an XmlWriter
				// throws if an attribute is written after element content, so these blocks must
				// stay ahead of the ID element.
				aWriter.WriteAttributeString(C_Job_Type, CommonScanJobTypetoString(FJobType));
			}
			if (this.FJobSubType != TCommonScanJobSubType.NOTAssigned)
			{
				aWriter.WriteAttributeString(C_Job_SubType, CommonScabJobSubTypetoString(FJobSubType));
			}
			if (this.FJobSize != (-1))
			{
				aWriter.WriteAttributeString(C_Job_Size, FJobSize.ToString());
			}
			if (this.FEliminSQL != (-1))
			{
				aWriter.WriteAttributeString(C_Job_ElimatedSQL, FEliminSQL.ToString());
			}
			if (this.FChkSubDir != (-2))
			{
				// Only -2 is treated as unset here, so a ChkSubDir of -1 or 0 is written.
				aWriter.WriteAttributeString(C_Job_ChkSubDir, FChkSubDir.ToString());
			}

			//internal members
			if (FJobID != -1)
			{
				// Only -1 is skipped. That is the ID the first job gets after the counter resets,
				// so such a job saves no ID and receives a fresh counter value when reloaded;
				// other temporary IDs such as -2 are written and read back as they are.
				aWriter.WriteStartElement(C_Job_ID);
                // Values are HTML-encoded and then wrapped in CDATA, so readNodeValue is expected
                // to reverse that encoding on load.
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FJobID.ToString())); 
				aWriter.WriteEndElement();
			}

			//public members
			if (FName != null)
			{
				aWriter.WriteStartElement(C_Job_Name);
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FName.ToString())); 
				aWriter.WriteEndElement();
			}
			if (FFromSQLText != null)
			{
				aWriter.WriteStartElement(C_Job_FromSQLText);
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FFromSQLText.ToString()));
				aWriter.WriteEndElement();
			}
			if (FSchemaOrPath != null)
			{
				aWriter.WriteStartElement(C_Job_SchemaOrPath);
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FSchemaOrPath.ToString()));
				aWriter.WriteEndElement();
			}
			if (FParsingSchema != null)
			{
				aWriter.WriteStartElement(C_Job_ParsingSchema);
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FParsingSchema.ToString()));
				aWriter.WriteEndElement();
			}
            if (FPasingDatabase != null)
            {
                aWriter.WriteStartElement(C_Job_ParsingDatabase);
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FPasingDatabase.ToString())); 
                aWriter.WriteEndElement();
            }
            if (FConnectionProfile != null)
            {
                aWriter.WriteStartElement(C_Job_ConnectionProfile);
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FConnectionProfile.ToString())); 
                aWriter.WriteEndElement();
            }
            // DatabaseName is written for every job type, although Location uses it only for
            // Object jobs and trace-table profiler jobs.
            if (FDatabaseName != null)
            {
                aWriter.WriteStartElement(C_Job_DatabaseName);                
                aWriter.WriteCData(TXMLOperator.HtmlEncode(FDatabaseName.ToString()));
                aWriter.WriteEndElement();
            }

			// Repository fields are written only for repository jobs, and here empty strings are
			// skipped as well as nulls, unlike the common fields above.
			if (FJobType == TCommonScanJobType.QuestPARepository)
			{
				if (!String.IsNullOrEmpty(FQstPARepo_InstanceName))
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_InstanceName);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_InstanceName.ToString()));
					aWriter.WriteEndElement();
				}
				if (!String.IsNullOrEmpty(FQstPARepo_ServerName))
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_ServerName);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_ServerName.ToString()));
					aWriter.WriteEndElement();
				}
				if (!String.IsNullOrEmpty(FQstPARepo_ProgramName))
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_ProgramName);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_ProgramName.ToString()));
					aWriter.WriteEndElement();
				}
				if (!String.IsNullOrEmpty(FQstPARepo_OSUserName))
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_OSUserName);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_OSUserName.ToString()));
					aWriter.WriteEndElement();
				}
                if (FQstPARepo_StartTime != DateTime.MinValue)
                {
                    aWriter.WriteStartElement(C_Job_QuestPARepository_StartTime);
                    // Times are written with TCommon.DateTimeToStrWithConversion and read with
                    // TCommon.StrToDateTimeWithConversion; the two must stay paired or loaded
                    // times will shift or fail to parse.
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(TCommon.DateTimeToStrWithConversion(FQstPARepo_StartTime)));
                    aWriter.WriteEndElement();
                }
                if (FQstPARepo_EndTime != DateTime.MinValue)
                {
                    aWriter.WriteStartElement(C_Job_QuestPARepository_EndTime);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(TCommon.DateTimeToStrWithConversion(FQstPARepo_EndTime)));
                    aWriter.WriteEndElement();
                }
				// An int cannot be empty, so this field checks only the -1 sentinel, while the
				// string fields around it also skip empty text.
				if (FQstPARepo_RowCount != -1)
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_RowCount);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_RowCount.ToString())); 
					aWriter.WriteEndElement();
				}
				if (!String.IsNullOrEmpty(FQstPARepo_Statistic))
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_Statistic);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_Statistic.ToString()));
					aWriter.WriteEndElement();
				}
				if (!String.IsNullOrEmpty(FQstPARepo_Descending))
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_Descending);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_Descending.ToString()));
					aWriter.WriteEndElement();
				}
                if (!String.IsNullOrEmpty(FQstPARepo_PADatabase))
                {
                    aWriter.WriteStartElement(C_Job_QuestPARepository_Database);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_PADatabase.ToString()));
                    aWriter.WriteEndElement();
                }
				if (!String.IsNullOrEmpty(FQstPARepo_ConnectionProfileForPA))
				{
					aWriter.WriteStartElement(C_Job_QuestPARepository_ConnProfileForPA);
                    aWriter.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_ConnectionProfileForPA.ToString()));
					aWriter.WriteEndElement();
				}

			}
			// WriteEndDocument closes the Job element. Close flushes the writer into the
			// StringBuilder, and it must run before ToString or the tail of the document can be
			// missing.
			aWriter.WriteEndDocument();
			aWriter.Close();
			return aStringBuilder.ToString();
		}

        /// <summary>
        /// The method is virtual, and it only assigns fields that appear in the document. Called on
        /// an object that is already in use, it merges the XML into the current values instead of
        /// resetting them first.
        /// </summary>
        public virtual void FillfromXML(string aXML)
		{
			// Reads every element in document order whatever its nesting and matches on the local
			// name alone; unknown elements are ignored.
			XmlReader aReader = XmlReader.Create(new StringReader(aXML));
			// The loop examines the current node before the first Read, so on the first pass
			// MoveToContent leaves the reader on the root Job element and its attributes are read
			// there.
			do
			{
				// MoveToContent skips the declaration and whitespace so the element test below
				// sees the real node.
				aReader.MoveToContent();
				if (aReader.NodeType == XmlNodeType.Element)
				{
					string aAttValue;
					// The root attributes can be read only while the reader is on the Job element;
					// GetAttribute returns null for a missing attribute, which leaves the Init
					// value in place.
					if (aReader.Name == C_Job_Node)
					{
						//JobType
						aAttValue = aReader.GetAttribute(C_Job_Type);
						if (aAttValue != null)
						{
							try
							{
								// An unrecognised type name is downgraded to NOTAssigned instead
								// of aborting the load.
								FJobType = (TCommonScanJobType)Enum.Parse(typeof(TCommonScanJobType), aAttValue);
							}
							catch (Exception)
							{
								FJobType = TCommonScanJobType.NOTAssigned;
							}
						}
						//SubType
						aAttValue = aReader.GetAttribute(C_Job_SubType);
						if (aAttValue != null)
						{
							// Unlike JobType, a bad subtype throws; the parse here ignores case.
							FJobSubType = (TCommonScanJobSubType)Enum.Parse(typeof(TCommonScanJobSubType), aAttValue, true);
						}
						//elminatedSQL
						aAttValue = aReader.GetAttribute(C_Job_ElimatedSQL);
						if (aAttValue != null)
						{
							// If TryParse fails it writes 0 into the field, not the -1 sentinel.
							Int32.TryParse(aAttValue, out FEliminSQL);
						}
						// The legacy NoPlan attribute is read but its value is discarded.
						aAttValue = aReader.GetAttribute("NoPlan"); //for legacy file

						//ChkSubDir
						aAttValue = aReader.GetAttribute(C_Job_ChkSubDir);
						if (aAttValue != null)
						{
							// As with EliSQL, a non-numeric value leaves 0 here, not the -2
							// sentinel, and toXML will then write that 0.
							Int32.TryParse(aAttValue, out FChkSubDir);
						}

						//size
						aAttValue = aReader.GetAttribute(C_Job_Size);
						if (aAttValue != null)
						{
							// Text that is not a number gives a size of 0, which is not the -1
							// sentinel, so the next toXML writes Size="0".
							Int32.TryParse(aAttValue, out FJobSize);
						}


					}
					else if (aReader.Name == C_Job_ID)
					{
						// A non-numeric ID leaves the job ID as 0.
						Int32.TryParse(TXMLOperator.readNodeValue(aReader), out FJobID);
					}
					else if (aReader.Name == C_Job_Name)
					{
						FName = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_FromSQLText)
					{
						FFromSQLText = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_SchemaOrPath)
					{
						FSchemaOrPath = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_ParsingSchema)
					{
						FParsingSchema = TXMLOperator.readNodeValue(aReader);
					}
                    else if (aReader.Name == C_Job_DatabaseName)
                    {
                        // DatabaseName is read for any job type, matching toXML, which writes it
                        // for every type.
                        FDatabaseName = TXMLOperator.readNodeValue(aReader);
                    }
                    else if (aReader.Name == C_Job_ParsingDatabase)
                    {
                        FPasingDatabase = TXMLOperator.readNodeValue(aReader);
                    }
                    else if (aReader.Name == C_Job_ConnectionProfile)
                    {
                        FConnectionProfile = TXMLOperator.readNodeValue(aReader);
                    }
					else if (aReader.Name == C_Job_QuestPARepository_Database)
					{
						// These repository elements are loaded whatever the JobType. If the type
						// is not QuestPARepository, the values stay in memory but the next toXML
						// drops them.
						FQstPARepo_PADatabase = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_QuestPARepository_InstanceName)
					{
						FQstPARepo_InstanceName = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_QuestPARepository_ServerName)
					{
						FQstPARepo_ServerName = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_QuestPARepository_OSUserName)
					{
						FQstPARepo_OSUserName = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_QuestPARepository_ProgramName)
					{
						FQstPARepo_ProgramName = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_QuestPARepository_StartTime)
					{
						// Empty element text leaves the time at DateTime.MinValue, so an empty
						// element round-trips as unset.
						aAttValue = TXMLOperator.readNodeValue(aReader);
						if (!String.IsNullOrEmpty(aAttValue))
						{
                            FQstPARepo_StartTime = TCommon.StrToDateTimeWithConversion(aAttValue);
						}
					}
					else if (aReader.Name == C_Job_QuestPARepository_EndTime)
					{
						aAttValue = TXMLOperator.readNodeValue(aReader);
						if (!String.IsNullOrEmpty(aAttValue))
						{
                            FQstPARepo_EndTime = TCommon.StrToDateTimeWithConversion(aAttValue);
						}
					}
					else if (aReader.Name == C_Job_QuestPARepository_Statistic)
					{
						FQstPARepo_Statistic = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_QuestPARepository_Descending)
					{
						FQstPARepo_Descending = TXMLOperator.readNodeValue(aReader);
					}
					else if (aReader.Name == C_Job_QuestPARepository_RowCount)
					{
						// Convert.ToInt32 throws on non-numeric text, unlike the TryParse calls
						// above.
						FQstPARepo_RowCount = Convert.ToInt32(TXMLOperator.readNodeValue(aReader));
					}
					else if (aReader.Name == C_Job_QuestPARepository_ConnProfileForPA)
					{
						FQstPARepo_ConnectionProfileForPA = TXMLOperator.readNodeValue(aReader);
					}

				}
			} while (aReader.Read());
		}
	}
}
