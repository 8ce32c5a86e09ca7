/*
 * Describes one scan job and converts it to and from a single XML Job element. Init fills every
 * field with a sentinel value (NOTAssigned, None, -1, -2, null, DateTime.MinValue), and toXML
 * leaves out any field still at its sentinel. FillfromXML overwrites only the fields it finds, so
 * the rest keep whatever they held before. Every new instance takes its JobID from getCurrID,
 * which decrements a static counter shared by all instances in the process. The XML constructor
 * runs Init first and then FillfromXML, so a stored ID replaces the one just handed out, but the
 * counter has still moved on.
 */
using System;
using System.Text;

using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.Common;
using System.IO;
using System.Xml;
using Torritix.Tuning.SQLSvr.Business.Common;



namespace Torritix.Tuning.SQLSvr.Common
{
    /// <summary>
    /// ID is overridden to expose JobID as text, so the UniqueID identity and JobID are always the
    /// same number.
    /// </summary>
    public class CommonScanJob : UniqueID
    {

        /// <summary>
        /// These strings are the element and attribute names that both toXML and FillfromXML use.
        /// Renaming one changes the written XML, and previously stored job XML would no longer be
        /// read back into that field.
        /// </summary>
        protected const string C_Job_Node                           = "Job";
        protected const string C_Job_Type                           = "JobType";
        protected const string C_Job_SubType                        = "SubType";
        private const string   C_Job_ChkSubDir                      = "ChkSubDir";
        private const string   C_Job_ElimatedSQL                    = "EliSQL";
        protected const string C_Job_Size                           = "Size";
        protected const string C_Job_ID                             = "ID";
        protected const string C_Job_Name                           = "Name";
        protected const string C_Job_FromSQLText                    = "FromSQLText";
        protected const string C_Job_SchemaOrPath                   = "SchemaOrPath";
        protected const string C_Job_ParsingSchema                  = "ParsingSchema";
        protected const string C_Job_ParsingDatabase                = "ParsingDatabase";
        protected const string C_Job_ConnectionProfile              = "ConnectionProfile";
        protected const string C_Job_DatabaseName                   = "DatabaseName";
        protected const string C_Job_QuestPARepository_Database     = "PADatabase";
        protected const string C_Job_QuestPARepository_InstanceName = "InstanceName";
        protected const string C_Job_QuestPARepository_ServerName   = "ServerName";
        protected const string C_Job_QuestPARepository_OSUserName   = "OSUserName";
        protected const string C_Job_QuestPARepository_ProgramName   = "ProgramName";
        protected const string C_Job_QuestPARepository_StartTime     = "StartTime";
        protected const string C_Job_QuestPARepository_EndTime       = "EndTime";
        protected const string C_Job_QuestPARepository_RowCount      = "RowCount";
        protected const string C_Job_QuestPARepository_Statistic     = "Statistic";
        protected const string C_Job_QuestPARepository_Descending    = "Descending";
        protected const string C_Job_QuestPARepository_ConnProfileForPA = "ConnectionProfileForPA";

        /// <summary>
        /// Type strings written to the JobType attribute. FillfromXML reads them back with a
        /// case-sensitive Enum.Parse, so each one must spell a TCommonScanJobType member name
        /// exactly or the parsed type falls back to NOTAssigned.
        /// </summary>
        private const string C_Type_File                           = "File";
        private const string C_Type_Object                         = "Object";
        private const string C_Type_SQLProfiler                    = "SQLProfiler";
        private const string C_Type_NOTAssigned                    = "NOTAssigned";
        private const string C_Type_Buffer                         = "Buffer";
        private const string C_Type_QuestPARepository              = "QuestPARepository";

        /// <summary>
        /// Sub type strings written to the SubType attribute. FillfromXML parses them
        /// case-insensitively but with no fallback, so any text that is not a TCommonScanJobSubType
        /// member name makes FillfromXML throw.
        /// </summary>
        protected const string C_JobSubType_Unknown                = "Unknown";
        protected const string C_JobSubType_Procedure              = "Procedure";
        protected const string C_JobSubType_Default                = "Default";
        protected const string C_JobSubType_InlineFunction         = "InlineFunction";
        protected const string C_JobSubType_Rule                   = "Rule";
        protected const string C_JobSubType_Trigger                = "Trigger";
        protected const string C_JobSubType_View                   = "View";
        protected const string C_JobSubType_ScalarFunction         = "ScalarFunction";
        protected const string C_JobSubType_TableFunction          = "TableFunction";
        protected const string C_JobSubType_Binary                 = "Binary";
        protected const string C_JobSubType_Cobol                  = "Cobol";
        protected const string C_JobSubType_Buffer                 = "Buffer";
        protected const string C_JobSubType_TraceFile              = "TraceFile";
        protected const string C_JobSubType_TraceTable             = "TraceTable";
        protected const string C_JobSubType_QuestPARepository      = "QuestPARepository"; 

        /// <summary>
        /// Holds the next ID to hand out. It is static, so every instance in the process, including
        /// subclass instances, draws from this one descending sequence.
        /// </summary>
        protected static int FCurrJobID;
        /// <summary>
        /// -2 means unset. toXML writes the ChkSubDir attribute only when the value differs from
        /// -2, so -1 is written out like any other value.
        /// </summary>
        private int FChkSubDir;

        /// <summary>
        /// -1 means unset. It is written to the EliSQL attribute only when it differs from -1.
        /// </summary>
        protected int FEliminSQL;

        protected string FName;
        protected int FJobID;
        protected string FFromSQLText;

        protected TCommonScanJobType            FJobType;
        protected TCommonScanJobSubType FJobSubType;


        /// <summary>
        /// -1 means unset and suppresses the Size attribute. JobSizeForDisplay divides this value
        /// by 1024.
        /// </summary>
        protected int FJobSize;

        protected string FSchemaOrPath;
        protected string FParsingSchema;
        /// <summary>
        /// Backs ParsingDatabase and is written to the ParsingDatabase element.
        /// </summary>
        protected string FPasingDatabase;


        protected string FConnectionProfile;
        protected string FDatabaseName;

        /// <summary>
        /// These repository filter fields are written by toXML only when FJobType is the PA
        /// repository type. FillfromXML reads their elements for any job type.
        /// </summary>
        protected string FQstPARepo_PADatabase;
        protected string FQstPARepo_InstanceName;
        protected string FQstPARepo_ServerName;
        protected string FQstPARepo_OSUserName;
        protected string FQstPARepo_ProgramName;
        protected DateTime FQstPARepo_StartTime;
        protected DateTime FQstPARepo_EndTime;
        protected int FQstPARepo_RowCount;
        protected string FQstPARepo_Statistic;
        protected string FQstPARepo_Descending;
        protected string FQstPARepo_ConnectionProfileForPA;

        public string FromSQLText
        {
           get { return FFromSQLText; }
            set { FFromSQLText = value; }
        }



        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }

        public int JobID
        {
            get { return FJobID; }
            set { FJobID = value; }
        }

        public TCommonScanJobType JobType
        {
            get { return FJobType; }
            set { FJobType = value; }
        }

        public TCommonScanJobSubType JobSubType
        {
            get { return FJobSubType; }
            set { FJobSubType = value; }
        }

        public int EliminSQL
        {
            get { return FEliminSQL; }
            set { FEliminSQL = value; }
        }
        public int ChkSubDir
        {
            get { return FChkSubDir; }
            set { FChkSubDir = value; }
        }
        public int JobSize
        {
            get { return FJobSize; }
            set { FJobSize = value; }
        }

        /// <summary>
        /// Divides by 1024 and rounds up, then formats with the current culture's group separator
        /// and no decimals. For example, 1500 gives 1.46 and shows as 2, 2048 shows as 2, and
        /// 1048576 shows as 1,024 in cultures that use a comma separator. The unset value -1 gives
        /// -0.00098, which rounds up to zero.
        /// </summary>
        public string JobSizeForDisplay
        {
            get 
            { 
                string lvl_Result               = string.Empty;
                double lvl_calc                 = 0;
                lvl_calc = (Convert.ToDouble( JobSize ) / 1024);
                lvl_Result = System.Math.Ceiling(lvl_calc).ToString("N0");
                return lvl_Result; 

            }            
        }

        public string ParsingSchema
        {
            get { return FParsingSchema; }
            set { FParsingSchema = value; }
        }

        public string ParsingDatabase
        {
            get { return FPasingDatabase; }
            set { FPasingDatabase = value; }
        }

        public string PathORSchema
        {
            get { return FSchemaOrPath; }
            set { FSchemaOrPath = value; }
        }


        /// <summary>
        /// Builds a qualified name for display. It prefixes PathORSchema with a database name for
        /// object jobs, for SQLProfiler jobs that read a trace table, and for repository jobs,
        /// which use the PA database instead. Every other case, including a trace file, returns the
        /// bare path. For example, DatabaseName "Sales" and PathORSchema "dbo" give "Sales.dbo". A
        /// null prefix concatenates as empty, giving ".dbo".
        /// </summary>
        public string Location
        {

            get
            {
                string lvl_Result = PathORSchema;

                switch ( JobType)
                {
                    case TCommonScanJobType.Object:
                        {
                            lvl_Result = DatabaseName + '.' +  PathORSchema;
                            break;
                        }
                    case TCommonScanJobType.SQLProfiler:
                        {
                            if (JobSubType == TCommonScanJobSubType.TraceTable)
                            {
                                lvl_Result = DatabaseName + '.' +  PathORSchema;
                            }
                            
                            break;
                        }

                    // Uses QstPARepo_PADatabase rather than DatabaseName, so a repository job
                    // without a PA database shows as "." followed by the path.
                    case TCommonScanJobType.QuestPARepository:
                        {
                            lvl_Result = QstPARepo_PADatabase + '.' + PathORSchema;
                             
                            break;
                        }
                         
                }
                
                return lvl_Result;
            }
        }




        public string ConnectionProfile
        {
            get { return FConnectionProfile;}
            set { FConnectionProfile = value;}
        }

        public string DatabaseName
        {
            get { return FDatabaseName; }
            set { FDatabaseName = value; }
        }

        /// <summary>
        /// repository database
        /// </summary>
        public string QstPARepo_PADatabase
        {
            get { return FQstPARepo_PADatabase; }
            set { FQstPARepo_PADatabase = value; }
        }

        /// <summary>
        /// PA database instancename
        /// </summary>
        public string QstPARepo_InstanceName
        {
            get { return FQstPARepo_InstanceName; }
            set { FQstPARepo_InstanceName = value; }
        }


        /// <summary>
        /// filter stringValue for Server Name for SQL statement
        /// </summary>
        public string QstPARepo_ServerName
        {
            get { return FQstPARepo_ServerName; }
            set { FQstPARepo_ServerName = value; }
        }

        /// <summary>
        /// filter stringValue for  OS User Name for SQL statement 
        /// </summary>
        public string QstPARepo_OSUserName
        {
            get { return FQstPARepo_OSUserName; }
            set { FQstPARepo_OSUserName = value; }
        }
        /// <summary>
        /// filter stringValue for program name for SQL statement
        /// </summary>
        public string QstPARepo_ProgramName
        {
            get { return FQstPARepo_ProgramName; }
            set { FQstPARepo_ProgramName = value; }
        }
        /// <summary>
        /// filter stringValue for start time  for SQL statement
        /// </summary>
        public DateTime QstPARepo_StartTime
        {
            get { return FQstPARepo_StartTime; }
            set { FQstPARepo_StartTime = value; }
        }

        /// <summary>
        /// filter stringValue for end time  for SQL statement
        /// </summary>
        public DateTime QstPARepo_EndTime
        {
            get { return FQstPARepo_EndTime; }
            set { FQstPARepo_EndTime = value; }
        }

        /// <summary>
        /// filter stringValue for Statistic  for SQL statement
        /// </summary>
        public string QstPARepo_Statistic
        {
            get { return FQstPARepo_Statistic; }
            set { FQstPARepo_Statistic = value; }
        }

        /// <summary>
        /// filter stringValue for Descending  for SQL statement
        /// </summary>
        public string QstPARepo_Descending
        {
            get { return FQstPARepo_Descending; }
            set { FQstPARepo_Descending = value; }
        }

        /// <summary>
        /// Top rowcount for SQL statement
        /// </summary>
        public int QstPARepo_RowCount
        {
            get { return FQstPARepo_RowCount; }
            set { FQstPARepo_RowCount = value; }
        }
        /// <summary>
        /// a connection profile used to open the PA database
        /// </summary>
        public string QstPARepo_ConnectionProfileForPA
        {
            get { return FQstPARepo_ConnectionProfileForPA; }
            set { FQstPARepo_ConnectionProfileForPA = value; }
        }

        /// <summary>
        /// Text form of JobID. The setter uses int.Parse, so null throws ArgumentNullException and
        /// non-numeric text throws FormatException, while negative IDs such as "-3" parse normally.
        /// </summary>
        public override String ID
        {
            get
            {
                return JobID.ToString();
            }
            set
            {
                JobID = int.Parse(value);
            }
        }


        /// <summary>
        /// Init runs here, so every instance, including one built from XML, consumes one ID from
        /// the shared counter.
        /// </summary>
        public CommonScanJob()
        {
            Init();

        }

        /// <summary>
        /// this() runs first, so Init's sentinels are in place before FillfromXML overwrites only
        /// the elements and attributes present in aXML.
        /// </summary>
        public CommonScanJob( string aXML)
            :this()
        {
            FillfromXML(aXML);
        }


        /// <summary>
        /// Each sentinel set here is the exact value toXML compares against to skip a field.
        /// Changing one here without changing its check in toXML makes unset fields appear in the
        /// output.
        /// </summary>
        protected void Init()
        {

            FJobType                        = TCommonScanJobType.NOTAssigned;
            FJobSubType                     = TCommonScanJobSubType.None;

            // EliSQL and Size use -1 as their unset value, while ChkSubDir uses -2. These numbers
            // must match the checks in toXML.
            FEliminSQL = -1;
            FChkSubDir = -2;
            FJobSize = -1;
            // This call advances the shared counter each time an instance is constructed.
            FJobID                          = getCurrID();

            FName                           = null;
            FFromSQLText                    = null;
            FSchemaOrPath                   = null;
            FParsingSchema                  = null;
            FPasingDatabase                 = null;
            FConnectionProfile              = null;
            FQstPARepo_InstanceName         = null;
            FQstPARepo_ServerName           = null;
            FQstPARepo_OSUserName           = null;
            FQstPARepo_ProgramName          = null;
            // DateTime.MinValue means no time filter. toXML skips both time elements while they
            // hold it.
            FQstPARepo_StartTime            = DateTime.MinValue;
            FQstPARepo_EndTime              = DateTime.MinValue;
            FQstPARepo_RowCount             = -1;
            FQstPARepo_Statistic            = null;
            FQstPARepo_Descending           = null;
            FQstPARepo_ConnectionProfileForPA = null;
        }


        /// <summary>
        /// Maps the job type to its attribute text. Any value without a case falls back to the
        /// NOTAssigned string, which FillfromXML parses back as NOTAssigned.
        /// </summary>
        protected string CommonScanJobTypetoString(TCommonScanJobType aJobType)
        {

            string lvl_Result = CommonScanJob.C_Type_NOTAssigned;

            switch (aJobType)
            {

                case TCommonScanJobType.File:
                    lvl_Result = CommonScanJob.C_Type_File;
                    break;

                case TCommonScanJobType.SQLProfiler:
                    lvl_Result = CommonScanJob.C_Type_SQLProfiler;
                    break;

                case TCommonScanJobType.Object:
                    lvl_Result = CommonScanJob.C_Type_Object;
                    break;

                case TCommonScanJobType.NOTAssigned:
                    lvl_Result = CommonScanJob.C_Type_NOTAssigned;
                    break;
                case TCommonScanJobType.QuestPARepository:
                    lvl_Result = CommonScanJob.C_Type_QuestPARepository;
                    break;
            }


            return lvl_Result;
        }

        /// <summary>
        /// Maps the sub type to its attribute text. None maps to an empty string, but toXML never
        /// calls this for None. Any value without a case falls back to Unknown.
        /// </summary>
        protected string CommonScabJobSubTypetoString(TCommonScanJobSubType aJobSubType)
        {

            string lvl_Result = CommonScanJob.C_JobSubType_Unknown;

            switch (aJobSubType)
            {

                case TCommonScanJobSubType.None:
                    lvl_Result = "";
                    break;

                case TCommonScanJobSubType.Unknown:
                    lvl_Result = CommonScanJob.C_JobSubType_Unknown;
                    break;

                case TCommonScanJobSubType.Default:
                    lvl_Result = CommonScanJob.C_JobSubType_Default;
                    break;

                case TCommonScanJobSubType.InlineFunction:
                    lvl_Result = CommonScanJob.C_JobSubType_InlineFunction;
                    break;

                case TCommonScanJobSubType.Procedure:
                    lvl_Result = CommonScanJob.C_JobSubType_Procedure;
                    break;

                case TCommonScanJobSubType.Rule:
                    lvl_Result = CommonScanJob.C_JobSubType_Rule;
                    break;

                case TCommonScanJobSubType.ScalarFunction:
                    lvl_Result = CommonScanJob.C_JobSubType_ScalarFunction;
                    break;

                case TCommonScanJobSubType.TableFunction:
                    lvl_Result = CommonScanJob.C_JobSubType_TableFunction;
                    break;
                    
                 case TCommonScanJobSubType.Trigger:
                    lvl_Result = CommonScanJob.C_JobSubType_Trigger;
                    break;

                 case TCommonScanJobSubType.View:
                    lvl_Result = CommonScanJob.C_JobSubType_View;
                    break;

                 case TCommonScanJobSubType.Binary:
                    lvl_Result = CommonScanJob.C_JobSubType_Binary;
                    break;

                 case TCommonScanJobSubType.Cobol:
                    lvl_Result = CommonScanJob.C_JobSubType_Cobol;
                    break;

                case TCommonScanJobSubType.TraceFile:
                    lvl_Result = CommonScanJob.C_JobSubType_TraceFile;
                    break;

                case TCommonScanJobSubType.TraceTable:
                    lvl_Result = CommonScanJob.C_JobSubType_TraceTable;
                    break;

                case TCommonScanJobSubType.Buffer:
                    lvl_Result = CommonScanJob.C_JobSubType_Buffer;
                    break;

                case TCommonScanJobSubType.QuestPARepository:
                    lvl_Result = CommonScanJob.C_JobSubType_QuestPARepository;
                    break;



            }


            return lvl_Result;
        }



        /// <summary>
        /// Returns the current counter value and then decrements it, so successive calls yield -1,
        /// -2, -3 and so on. Starting from the default 0, the counter is above -1, so it is reset
        /// to -1, -1 is returned, and the counter becomes -2. The counter is also reset to -1 once
        /// it reaches int.MinValue, because decrementing past int.MinValue would otherwise wrap
        /// around to int.MaxValue.
        /// </summary>
        static protected int   getCurrID()
        {

            if (FCurrJobID > -1 || FCurrJobID == int.MinValue  )
            {
                FCurrJobID = -1;
            }

            return FCurrJobID--;
        }


        /// <summary>
        /// Serialises the job as a single Job element. Type, sub type, Size, EliSQL and ChkSubDir
        /// are written as attributes and everything else as child elements. A field still at its
        /// Init sentinel is skipped.
        /// </summary>
        public virtual string toXML()
        {


            StringBuilder   lvl_Result = new StringBuilder();
            // The writer sends its output into the StringBuilder, using the shared writer settings
            // from TXMLOperator.
            XmlWriter                        lvl_Writer = XmlWriter.Create(lvl_Result, TXMLOperator.InterWriteSettings);

            lvl_Writer.WriteStartDocument();

            lvl_Writer.WriteStartElement(CommonScanJob.C_Job_Node);

            // All attributes must be written before the first child element is started. An
            // attribute written later would attach to that child instead of to Job.
            if (FJobType != TCommonScanJobType.NOTAssigned)
            {
                lvl_Writer.WriteAttributeString(CommonScanJob.C_Job_Type, CommonScanJobTypetoString(FJobType));
            }

            if (FJobSubType != TCommonScanJobSubType.None)
            {
                lvl_Writer.WriteAttributeString(CommonScanJob.C_Job_SubType, CommonScabJobSubTypetoString(FJobSubType));
            }
            // Numeric attributes use the current culture's default integer formatting, and
            // FillfromXML reads them back with int.TryParse.
            if (FJobSize != -1)
            {
                lvl_Writer.WriteAttributeString(CommonScanJob.C_Job_Size, FJobSize.ToString());
            }
            if (FEliminSQL != -1)
            {
                lvl_Writer.WriteAttributeString(CommonScanJob.C_Job_ElimatedSQL, FEliminSQL.ToString());
            }

            if (FChkSubDir != -2)
            {
                lvl_Writer.WriteAttributeString(CommonScanJob.C_Job_ChkSubDir, FChkSubDir.ToString());
            }
            // Default job id is -1
            if (FJobID != -1)
            {
                // The first ID getCurrID hands out is -1, so that job has no ID element. When it
                // is reloaded, it keeps the fresh ID its new instance drew from the counter.
                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_ID);
                // Each value is HTML-encoded and then wrapped in CDATA. FillfromXML reads it back
                // through TXMLOperator.readNodeValue, so these two TXMLOperator calls must stay
                // paired.
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FJobID.ToString()));
                lvl_Writer.WriteEndElement();
            }



            // General string fields are skipped only when null, so an empty Name is still written
            // as an empty element.
            if (FName != null)
            {
                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_Name);
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FName.ToString()));
                lvl_Writer.WriteEndElement();
            }

            if (FFromSQLText != null)
            {

                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_FromSQLText);
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FFromSQLText.ToString()));
                lvl_Writer.WriteEndElement();

            }

            if (FSchemaOrPath != null)
            {
                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_SchemaOrPath);
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FSchemaOrPath.ToString()));
                lvl_Writer.WriteEndElement();
            }

        
            if (FParsingSchema != null)
            {
                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_ParsingSchema);
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FParsingSchema.ToString()));
                lvl_Writer.WriteEndElement();
            }

            if (FPasingDatabase != null)
            {
                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_ParsingDatabase);
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FPasingDatabase.ToString()));
                lvl_Writer.WriteEndElement();
            }

            if (FConnectionProfile != null)
            {
                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_ConnectionProfile);
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FConnectionProfile.ToString()));
                lvl_Writer.WriteEndElement();
            }

            if (FDatabaseName != null)
            {
                lvl_Writer.WriteStartElement(CommonScanJob.C_Job_DatabaseName);
                lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FDatabaseName.ToString()));
                lvl_Writer.WriteEndElement();
            }

            // Repository fields are skipped when null or empty, not just when null. Their times
            // are skipped at DateTime.MinValue and the row count at -1.
            if (FJobType == TCommonScanJobType.QuestPARepository)
            {
                if (!(string.IsNullOrEmpty(FQstPARepo_InstanceName)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_InstanceName);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_InstanceName.ToString()));
                    lvl_Writer.WriteEndElement();
                }

                if (!(string.IsNullOrEmpty(FQstPARepo_ServerName)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_ServerName);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_ServerName.ToString()));
                    lvl_Writer.WriteEndElement();
                }
                if (!(string.IsNullOrEmpty(FQstPARepo_ProgramName)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_ProgramName);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_ProgramName.ToString()));
                    lvl_Writer.WriteEndElement();
                }
                if (!(string.IsNullOrEmpty(FQstPARepo_OSUserName)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_OSUserName);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_OSUserName.ToString()));
                    lvl_Writer.WriteEndElement();
                }

                if (FQstPARepo_StartTime != DateTime.MinValue)
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_StartTime);
                    // Times are converted to text by TCommon.DateTimeToStrWithConversion, and
                    // FillfromXML reads them back with the matching
                    // TCommon.StrToDateTimeWithConversion.
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(TCommon.DateTimeToStrWithConversion(FQstPARepo_StartTime)));
                    lvl_Writer.WriteEndElement();
                }

                if (FQstPARepo_EndTime != DateTime.MinValue)
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_EndTime);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(TCommon.DateTimeToStrWithConversion(FQstPARepo_EndTime)));
                    lvl_Writer.WriteEndElement();
                }

                if (FQstPARepo_RowCount != -1)
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_RowCount);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_RowCount.ToString()));
                    lvl_Writer.WriteEndElement();
                }

                if (!(string.IsNullOrEmpty(FQstPARepo_Statistic)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_Statistic);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_Statistic.ToString()));
                    lvl_Writer.WriteEndElement();
                }

                if (!(string.IsNullOrEmpty(FQstPARepo_Descending)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_Descending);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_Descending.ToString()));
                    lvl_Writer.WriteEndElement();
                }

                if (!(string.IsNullOrEmpty(FQstPARepo_PADatabase)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_Database);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_PADatabase.ToString()));
                    lvl_Writer.WriteEndElement();
                }

                if (!(string.IsNullOrEmpty(FQstPARepo_ConnectionProfileForPA)))
                {
                    lvl_Writer.WriteStartElement(CommonScanJob.C_Job_QuestPARepository_ConnProfileForPA);
                    lvl_Writer.WriteCData(TXMLOperator.HtmlEncode(FQstPARepo_ConnectionProfileForPA.ToString()));
                    lvl_Writer.WriteEndElement();
                }
            }

            // WriteEndDocument closes the open Job element. Close then flushes the writer into the
            // StringBuilder, which must happen before ToString or buffered output would be missing
            // from the result.
            lvl_Writer.WriteEndDocument();
            lvl_Writer.Close();


            return lvl_Result.ToString();
        }


        /// <summary>
        /// Walks every node in aXML and fills the field whose element name matches, at any depth.
        /// Unknown elements are ignored. Fields with no element or attribute in aXML keep their
        /// current values, so calling this on an existing job merges the XML into it rather than
        /// resetting it first.
        /// </summary>
        public virtual void FillfromXML(string aXML)
        {


            XmlReader lvl_Reader = XmlReader.Create(new StringReader(aXML));
            string lvl_Value;



            do
            {
                // MoveToContent skips whitespace, comments and the XML declaration, so the element
                // check that follows sees the next real node.
                lvl_Reader.MoveToContent();


                if (lvl_Reader.NodeType == XmlNodeType.Element)
                {
                    // The attributes belong to the Job start element itself, so they are read here
                    // before the reader moves on to the child elements.
                    if (lvl_Reader.Name == CommonScanJob.C_Job_Node)
                    {


                        // Find the Type attribute
                        lvl_Value = lvl_Reader.GetAttribute(CommonScanJob.C_Job_Type);
                        if (lvl_Value != null)
                        {
                            try
                            {
                                // This parse is case-sensitive. Unknown text such as "file" falls
                                // back to NOTAssigned instead of throwing.
                                FJobType = (TCommonScanJobType)Enum.Parse(typeof(TCommonScanJobType), lvl_Value);

                            }
                            catch (Exception )
                            {
                                FJobType = TCommonScanJobType.NOTAssigned;
                            }
                        }

                        //find the sub type

                        lvl_Value = lvl_Reader.GetAttribute(CommonScanJob.C_Job_SubType);
                        if (lvl_Value != null)
                        {
                            // Unlike the type attribute, an unrecognised sub type is not caught.
                            // Its ArgumentException leaves FillfromXML, and the XML constructor,
                            // with only some fields filled.
                            FJobSubType = (TCommonScanJobSubType)Enum.Parse(typeof(TCommonScanJobSubType), lvl_Value, true);

                        }

                        lvl_Value = lvl_Reader.GetAttribute(CommonScanJob.C_Job_ElimatedSQL);
                        if (lvl_Value != null)
                        {
                            // On unparsable text, TryParse stores 0 rather than keeping the
                            // sentinel. For example, EliSQL="abc" leaves FEliminSQL at 0, so a
                            // later toXML writes EliSQL="0".
                            int.TryParse(lvl_Value, out FEliminSQL);
                        }

                        lvl_Value = lvl_Reader.GetAttribute(CommonScanJob.C_Job_ChkSubDir);
                        if (lvl_Value != null)
                        {
                            // Same TryParse rule as above: bad text yields 0, and because 0
                            // differs from -2, toXML writes it out afterwards.
                            int.TryParse(lvl_Value, out FChkSubDir);
                        }

                        // find the Size attribute
                        lvl_Value = lvl_Reader.GetAttribute(CommonScanJob.C_Job_Size);
                        if (lvl_Value != null)
                        {
                            // Bad Size text also yields 0, and JobSizeForDisplay then shows 0.
                            int.TryParse(lvl_Value, out FJobSize);
                        }

                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_ID)
                    {
                        // Read the node text as an integer
                        int.TryParse(TXMLOperator.readNodeValue(lvl_Reader), out FJobID);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_Name)
                    {
                        // The text elements are each handed to TXMLOperator.readNodeValue while
                        // the reader is on the element's start tag.
                        FName = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_FromSQLText)
                    {
                        FFromSQLText = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_SchemaOrPath)
                    {
                        FSchemaOrPath = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_ParsingSchema)
                    {
                        FParsingSchema = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_DatabaseName)
                    {
                        FDatabaseName = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_ParsingDatabase)
                    {
                        FPasingDatabase = TXMLOperator.readNodeValue(lvl_Reader);
                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_ConnectionProfile)
                    {
                        FConnectionProfile = TXMLOperator.readNodeValue(lvl_Reader);
                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_Database)
                    {
                        FQstPARepo_PADatabase = TXMLOperator.readNodeValue(lvl_Reader);

                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_InstanceName)
                    {
                        FQstPARepo_InstanceName = TXMLOperator.readNodeValue(lvl_Reader);

                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_ServerName)
                    {
                        FQstPARepo_ServerName = TXMLOperator.readNodeValue(lvl_Reader);
                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_OSUserName)
                    {
                        FQstPARepo_OSUserName = TXMLOperator.readNodeValue(lvl_Reader);

                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_ProgramName)
                    {
                        FQstPARepo_ProgramName = TXMLOperator.readNodeValue(lvl_Reader);

                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_StartTime)
                    {
                        // An empty or missing time value leaves the field unchanged, which after
                        // Init is DateTime.MinValue, the value that means no time filter.
                        lvl_Value = TXMLOperator.readNodeValue(lvl_Reader);

                        if (!(String.IsNullOrEmpty(lvl_Value)))
                        {
                            FQstPARepo_StartTime = TCommon.StrToDateTimeWithConversion(lvl_Value);

                        }

                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_EndTime)
                    {
                        lvl_Value = TXMLOperator.readNodeValue(lvl_Reader);

                        if (!(String.IsNullOrEmpty(lvl_Value)))
                        {
                            FQstPARepo_EndTime = TCommon.StrToDateTimeWithConversion(lvl_Value);

                        }
                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_Statistic)
                    {
                        FQstPARepo_Statistic = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_Descending)
                    {
                        FQstPARepo_Descending = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_RowCount)
                    {

                        // Unlike the other numeric fields, this uses Convert.ToInt32. Null text
                        // gives 0, while non-numeric text throws FormatException out of
                        // FillfromXML.
                        FQstPARepo_RowCount = Convert.ToInt32(TXMLOperator.readNodeValue(lvl_Reader));

                    }
                    else if (lvl_Reader.Name == CommonScanJob.C_Job_QuestPARepository_ConnProfileForPA)
                    {
                        // This is the last known element name. Any other element falls through,
                        // and the loop moves on with Read until the reader reaches the end of the
                        // document.
                        FQstPARepo_ConnectionProfileForPA = TXMLOperator.readNodeValue(lvl_Reader);
                    }

                }

            } while ( lvl_Reader.Read());
        }
    }
}
