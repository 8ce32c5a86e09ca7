/*
 * Translates between the TObjectType enum and three text forms of a SQL Server object type: a
 * short catalog code such as "U", a full description such as "Table (user-defined)" and a
 * lower-case alias such as "user table". Four switches each convert one way between the enum and
 * one text form, and two composite methods chain them through the enum: one turns a full
 * description into a code, the other turns a code or an alias into a full description. The helper
 * keeps no mutable state, only private constants, so its methods can be called in any order and
 * from any thread. Every lookup is a plain string switch, so a match needs the exact characters,
 * with case and spacing. Alongside it, a small value struct pairs a boolean flag with a type
 * string and holds no logic beyond its accessors.
 */
using System;

namespace ZenmeMex.SQLSvr.Business.Common
{

    /// <summary>
    /// Pairs a type string with a flag. The default value of this struct has the flag false and
    /// TypeString null.
    /// </summary>
    public struct ObjectTypeStringInfo
    {
        /// <summary>
        /// Starts as false in default(ObjectTypeStringInfo) and in a new array of these structs,
        /// because value-type fields start zeroed until they are assigned.
        /// </summary>
        private bool fIsMultipleString;
        /// <summary>
        /// Nothing in the struct checks, trims or copies this text, so null or empty strings are
        /// stored exactly as given.
        /// </summary>
        private string fTypeString;

        public bool IsMultipleString
        {
            get
            {
                return fIsMultipleString;
            }
            // ObjectTypeStringInfo is a struct, so this setter changes only the variable it is
            // called on; a copy passed elsewhere or stored in a collection keeps its old flag.
            set
            {
                fIsMultipleString = value;
            }
        }

        public string TypeString
        {
            get
            {
                return fTypeString;
            }
            set
            {
                fTypeString = value;
            }
        }

        /// <summary>
        /// Assigns both fields directly instead of going through the properties, because under C#
        /// struct rules every field must be definitely assigned before the constructor may call an
        /// instance member such as a property setter.
        /// </summary>
        public ObjectTypeStringInfo(bool aIsMultipleString, string aTypeString)
        {
            fIsMultipleString = aIsMultipleString;
            fTypeString = aTypeString;
        }
    }
    
    /// <summary>
    /// Maps each TObjectType to three strings: a catalog code, a full description and a lower-case
    /// alias. To add a type, add its constants and a case in all five switches below. Otherwise
    /// that type falls to the default branch in whichever switch lacks it.
    /// </summary>
    public static class TObjectTypeHelper 
    {
        #region Type Related string constnts
        /// <summary>
        /// Each type has three constants. The short code and the full text round-trip through the
        /// switches below. The alias is only read, never produced.
        /// </summary>
        private const string C_CLRAggregateFunction = "Aggregate function (CLR)";
        /// <summary>
        /// The short codes are case labels in ShortStringToObjectType and the full texts and
        /// aliases are case labels in the other two string switches, so all of these must stay
        /// const; a static readonly field cannot appear in a case label.
        /// </summary>
        private const string C_CLRAggregateFunctionShort = "AF";
        /// <summary>
        /// The aliases share one switch in AliasStringToObjectType, so each must differ from every
        /// other alias. None of them currently equals a short code, so a code never hides an alias
        /// in ObjectTypeShortStringToFullString.
        /// </summary>
        private const string C_CLRAggregateFunctionAlias = "aggregate function";

        private const string C_CheckConstraint = "CHECK Constraint";
        private const string C_CheckConstraintShort = "C";
        private const string C_CheckConstraintAlias = "check cns";

        private const string C_Default = "DEFAULT (constraint or stand-alone)";
        private const string C_Default_Short = "D";
        private const string C_DefaultAlias = "default";

        private const string C_ForeignKeyConstraint = "FOREIGN KEY constraint";
        private const string C_ForeignKeyConstraintShort = "F";
        private const string C_ForeignKeyConstraintAlias = "foreign key cns";

        private const string C_PrimaryKeyConstraint = "PRIMARY KEY constraint";
        private const string C_PrimaryKeyConstraintShort = "PK";
        private const string C_PrimaryKeyConstraintAlias = "primary key cns";

        private const string C_StoredProcedure = "SQL Stored Procedure";
        private const string C_StoredProcedureShort = "P";
        private const string C_StoredProcedureAlias = "stored procedure";

        private const string C_CLRStoredProcedure = "Assembly (CLR) stored-procedure";
        /// <summary>
        /// Matching compares whole strings, so "PC" resolves to CLRStoredProcedure and never to
        /// StoredProcedure, even though it starts with that type's "P". The same holds for "F"
        /// beside "FN", "FS" and "FT".
        /// </summary>
        private const string C_CLRStoredProcedureShort = "PC";
        private const string C_CLRStoredProcedureAlias = "CLR stored procedure";

        private const string C_ScalarFunction = "SQL scalar function";
        private const string C_ScalarFunctionShort = "FN";
        private const string C_ScalarFunctionAlias = "scalar function";

        private const string C_CLRScalarFunction = "Assembly (CLR) scalar-function";
        private const string C_CLRScalarFunctionShort = "FS";
        private const string C_CLRScalarFunctionAlias = "CLR scalar function";

        private const string C_CLRTableFunction = "Assembly (CLR) table-valued function";
        private const string C_CLRTableFunctionShort = "FT";
        private const string C_CLRTableFunctionAlias = "CLR table function";

        private const string C_Rule = "Rule (old-style, stand-alone)";
        private const string C_RuleShort = "R";
        private const string C_RuleAlias = "rule";

        private const string C_ReplicationFilterStoredProcedure = "Replication-filter-procedure";
        private const string C_ReplicationFilterStoredProcedureShort = "RF";
        private const string C_ReplicationFilterStoredProcedureAlias = "replication filter procedure";

        private const string C_Synonym = "Synonym";
        private const string C_SynonymShort = "SN";
        private const string C_SynonymAlias = "synonym";

        private const string C_ServiceQueue = "Service queue";
        private const string C_ServiceQueueShort = "SQ";
        private const string C_ServiceQueueAlias = "queue";

        private const string C_CLRTrigger = "Assembly (CLR) DML trigger";
        private const string C_CLRTriggerShort = "TA";
        private const string C_CLRTriggerAlias = "CLR trigger";

        private const string C_Trigger = "SQL DML trigger";
        private const string C_TriggerShort = "TR";
        private const string C_TriggerAlias = "trigger";

        private const string C_TableFunction = "SQL table-valued-function";
        private const string C_TableFunctionShort = "TF";
        private const string C_TableFunctionAlias = "table function";

        private const string C_UserTable = "Table (user-defined)";
        private const string C_UserTableShort = "U";
        private const string C_UserTableAlias = "user table";

        /// <summary>
        /// The full description starts with a space. FullStringToObjectType only recognises "
        /// UNIQUE constraint" with that space, and ObjectTypeToFullString returns it with the
        /// space.
        /// </summary>
        private const string C_UniqueConstraint = " UNIQUE constraint";
        private const string C_UniqueConstraintShort = "UQ";
        private const string C_UniqueConstraintAlias = "unique cns";

        private const string C_View = "View";
        private const string C_ViewShort = "V";
        private const string C_ViewAlias = "view";

        private const string C_ExtendedStoredProcedure = "Extended stored procedure";
        private const string C_ExtendedStoredProcedureShort = "X";
        private const string C_ExtendedStoredProcedureAlias = "extended stored procedure";

        private const string C_InLinedTableFunction = "SQL inline table-valued function";
        private const string C_InLinedTableFunctionShort = "IF";
        private const string C_InLinedTableFunctionAlias = "inline table function";

        private const string C_SystemTable = "System base table";
        private const string C_SystemTableShort = "S";
        private const string C_SystemTableAlias = "system table";

        private const string C_Log = "Log";
        private const string C_LogShort = "L";
        private const string C_LogAlias = "log";

        private const string C_InternalTable = "Internal table";
        private const string C_InternalTableShort = "IT";
        private const string C_InternalTableAlias = "internal table";

        private const string C_PlanGuide = "Plan guide";
        private const string C_PlanGuideShort = "PG";
        private const string C_PlanGuideAlias = "plan guide";

        private const string C_TableType = "Table type";
        private const string C_TableTypeShort = "TT";
        private const string C_TableTypeAlias = "table type";

        private const string C_SequenceObject = "Sequence object";
        private const string C_SequenceObjectShort = "SO";
        private const string C_SequenceObjectAlias = "sequence";

		/// <summary>
		/// Only the start value of the result in ObjectTypeToFullString. Every branch there assigns
		/// the result again, default included, so "Unknown" is never returned.
		/// FullStringToObjectType has no case for this text, so passing "Unknown" gives Unknow
		/// through its default branch.
		/// </summary>
		private const string C_Unknow = "Unknown";
        /// <summary>
        /// Only used to start the result in ObjectTypeToShortString. Every path there assigns the
        /// result again, so "Unknow" is never returned. It is also not a case label in
        /// ShortStringToObjectType.
        /// </summary>
        private const string C_UnknowShort = "Unknow";

        #endregion
        #region Convert String Between Enum And String
        /// <summary>
        /// Returns the catalog code, for example View gives "V" and PrimaryKeyConstraint gives
        /// "PK". Any value without a case, including TObjectType.Unknow, gives an empty string.
        /// </summary>
        public static string ObjectTypeToShortString(TObjectType aType)
        {
            string result = C_UnknowShort;
            // Each enum value can match only one case, so the order of the cases has no effect on
            // the result. It does not need to follow the order of the constants above.
            switch (aType)
            {
                case TObjectType.CheckConstraint:
                    result = C_CheckConstraintShort;
                    break;
                case TObjectType.ForeignKeyConstraint:
                    result = C_ForeignKeyConstraintShort;
                    break;
                case TObjectType.Default:
                    result = C_Default_Short;
                    break;
                case TObjectType.Log:
                    result = C_LogShort;
                    break;
                case TObjectType.InLinedTableFunction:
                    result = C_InLinedTableFunctionShort;
                    break;
                case TObjectType.StoredProcedure:
                    result = C_StoredProcedureShort;
                    break;
                case TObjectType.PrimaryKeyConstraint:
                    result = C_PrimaryKeyConstraintShort;
                    break;
                case TObjectType.ReplicationFilterStoredProcedure:
                    result = C_ReplicationFilterStoredProcedureShort;
                    break;
                case TObjectType.SystemTable:
                    result = C_SystemTableShort;
                    break;
                case TObjectType.TableFunction:
                    result = C_TableFunctionShort;
                    break;
                case TObjectType.Trigger:
                    result = C_TriggerShort;
                    break;
                case TObjectType.UserTable:
                    result = C_UserTableShort;
                    break;
                case TObjectType.UniqueConstraint:
                    result = C_UniqueConstraintShort;
                    break;
                case TObjectType.View:
                    result = C_ViewShort;
                    break;
                case TObjectType.Rule:
                    result = C_RuleShort;
                    break;
                case TObjectType.ExtendedStoredProcedure:
                    result = C_ExtendedStoredProcedureShort;
                    break;
                case TObjectType.ScalarFunction:
                    result = C_ScalarFunctionShort;
                    break;
                case TObjectType.CLRAggregateFunction:
                    result = C_CLRAggregateFunctionShort;
                    break;
                case TObjectType.CLRStoredProcedure:
                    result = C_CLRStoredProcedureShort;
                    break;
                case TObjectType.CLRScalarFunction:
                    result = C_CLRScalarFunctionShort;
                    break;
                case TObjectType.CLRTableFunction:
                    result = C_CLRTableFunctionShort;
                    break;
                case TObjectType.CLRTrigger:
                    result = C_CLRTriggerShort;
                    break;
                case TObjectType.ServiceQueue:
                    result = C_ServiceQueueShort;
                    break;
                case TObjectType.Synonym:
                    result = C_SynonymShort;
                    break;
                case TObjectType.InternalTable:
                    result = C_InternalTableShort;
                    break;
                case TObjectType.PlanGuide:
                    result = C_PlanGuideShort;
                    break;
                case TObjectType.TableType:
                    result = C_TableTypeShort;
                    break;
                case TObjectType.SequenceObject:
                    result = C_SequenceObjectShort;
                    break;
                // Unmatched types overwrite the "Unknow" start value. Callers therefore see an
                // empty string here, not a marker text.
                default:
                    result = string.Empty;
                    break;
            }

            // Never null: each branch assigns either a non-empty constant or string.Empty.
            return result;
        }

        /// <summary>
        /// Reverses ObjectTypeToShortString. The match is exact and case-sensitive, so "v" or "V "
        /// give Unknow. A null string matches no case and goes to default without throwing. Short
        /// codes must stay distinct, because duplicate case labels do not compile.
        /// </summary>
        public static TObjectType ShortStringToObjectType(string strType)
        {
            // Every branch below assigns result again, default included, so this start value is
            // never the one returned.
            TObjectType result = TObjectType.Unknow;
            // For example "TT" gives TableType, while "T" gives Unknow, because no type has the
            // single-letter code T.
            switch (strType)
            {
                case C_CheckConstraintShort:
                    result = TObjectType.CheckConstraint;
                    break;
                case C_ForeignKeyConstraintShort:
                    result = TObjectType.ForeignKeyConstraint;
                    break;
                case C_LogShort:
                    result = TObjectType.Log;
                    break;
                case C_Default_Short:
                    result = TObjectType.Default;
                    break;
                case C_InLinedTableFunctionShort:
                    result = TObjectType.InLinedTableFunction;
                    break;
                case C_StoredProcedureShort:
                    result = TObjectType.StoredProcedure;
                    break;
                case C_PrimaryKeyConstraintShort:
                    result = TObjectType.PrimaryKeyConstraint;
                    break;
                case C_ReplicationFilterStoredProcedureShort:
                    result = TObjectType.ReplicationFilterStoredProcedure;
                    break;
                case C_SystemTableShort:
                    result = TObjectType.SystemTable;
                    break;
                case C_TableFunctionShort:
                    result = TObjectType.TableFunction;
                    break;
                case C_TriggerShort:
                    result = TObjectType.Trigger;
                    break;
                case C_UserTableShort:
                    result = TObjectType.UserTable;
                    break;
                case C_UniqueConstraintShort:
                    result = TObjectType.UniqueConstraint;
                    break;
                case C_ViewShort:
                    result = TObjectType.View;
                    break;
                case C_RuleShort:
                    result = TObjectType.Rule;
                    break;
                case C_ExtendedStoredProcedureShort:
                    result = TObjectType.ExtendedStoredProcedure;
                    break;
                case C_ScalarFunctionShort:
                    result = TObjectType.ScalarFunction;
                    break;
                case C_CLRAggregateFunctionShort:
                    result = TObjectType.CLRAggregateFunction;
                    break;
                case C_CLRStoredProcedureShort:
                    result = TObjectType.CLRStoredProcedure;
                    break;
                case C_CLRScalarFunctionShort:
                    result = TObjectType.CLRScalarFunction;
                    break;
                case C_CLRTableFunctionShort:
                    result = TObjectType.CLRTableFunction;
                    break;
                case C_CLRTriggerShort:
                    result = TObjectType.CLRTrigger;
                    break;
                case C_ServiceQueueShort:
                    result = TObjectType.ServiceQueue;
                    break;
                case C_SynonymShort:
                    result = TObjectType.Synonym;
                    break;
                case C_InternalTableShort:
                    result = TObjectType.InternalTable;
                    break;
                case C_PlanGuideShort:
                    result = TObjectType.PlanGuide;
                    break;
                case C_TableTypeShort:
                    result = TObjectType.TableType;
                    break;
                case C_SequenceObjectShort:
                    result = TObjectType.SequenceObject;
                    break;
                // Covers null, empty and unrecognised codes. It also covers the text "Unknow",
                // which is not a case label.
                default:
                    result = TObjectType.Unknow;
                    break;
            }

            // For each type with a case in ObjectTypeToShortString, feeding its code back here
            // returns the same type, because both switches pair the same constants. A type without
            // a case gives "" there, and "" gives Unknow here.
            return result;
        }

        /// <summary>
        /// Returns the full description, for example CheckConstraint gives "CHECK Constraint". As
        /// with the short form, types without a case give an empty string, not "Unknown".
        /// </summary>
        public static string ObjectTypeToFullString(TObjectType aType)
        {
            // The start value is overwritten on every path, as described on C_Unknow.
            string result = C_Unknow;
            switch (aType)
            {
                case TObjectType.CheckConstraint:
                    result = C_CheckConstraint;
                    break;
                case TObjectType.ForeignKeyConstraint:
                    result = C_ForeignKeyConstraint;
                    break;
                case TObjectType.Log:
                    result = C_Log;
                    break;
                case TObjectType.Default:
                    result = C_Default;
                    break;
                case TObjectType.InLinedTableFunction:
                    result = C_InLinedTableFunction;
                    break;
                case TObjectType.StoredProcedure:
                    result = C_StoredProcedure;
                    break;
                case TObjectType.PrimaryKeyConstraint:
                    result = C_PrimaryKeyConstraint;
                    break;
                case TObjectType.ReplicationFilterStoredProcedure:
                    result = C_ReplicationFilterStoredProcedure;
                    break;
                case TObjectType.SystemTable:
                    result = C_SystemTable;
                    break;
                case TObjectType.TableFunction:
                    result = C_TableFunction;
                    break;
                case TObjectType.Trigger:
                    result = C_Trigger;
                    break;
                case TObjectType.UserTable:
                    result = C_UserTable;
                    break;
                case TObjectType.UniqueConstraint:
                    result = C_UniqueConstraint;
                    break;
                case TObjectType.View:
                    result = C_View;
                    break;
                case TObjectType.Rule:
                    result = C_Rule;
                    break;
                case TObjectType.ExtendedStoredProcedure:
                    result = C_ExtendedStoredProcedure;
                    break;
                case TObjectType.ScalarFunction:
                    result = C_ScalarFunction;
                    break;
                case TObjectType.CLRAggregateFunction:
                    result = C_CLRAggregateFunction;
                    break;
                case TObjectType.CLRStoredProcedure:
                    result = C_CLRStoredProcedure;
                    break;
                case TObjectType.CLRScalarFunction:
                    result = C_CLRScalarFunction;
                    break;
				case TObjectType.CLRTableFunction:
                    result = C_CLRTableFunction;
                    break;
                case TObjectType.CLRTrigger:
                    result = C_CLRTrigger;
                    break;
                case TObjectType.ServiceQueue:
                    result = C_ServiceQueue;
                    break;
                case TObjectType.Synonym:
                    result = C_Synonym;
                    break;
                case TObjectType.InternalTable:
                    result = C_InternalTable;
                    break;
                case TObjectType.PlanGuide:
                    result = C_PlanGuide;
                    break;
                case TObjectType.TableType:
                    result = C_TableType;
                    break;
                case TObjectType.SequenceObject:
                    result = C_SequenceObject;
                    break;
                default:
                    // string.Empty matches no case in FullStringToObjectType, so a type missing
                    // here comes back from that method as Unknow and not as some other type.
                    result = string.Empty;
                    break;
            }

            // Never null: each branch assigns either a non-empty constant or string.Empty.
            return result;
        }

        /// <summary>
        /// Recognises only the exact text produced by ObjectTypeToFullString. Case, spacing and the
        /// leading space of the unique-constraint text all have to match. Anything else, including
        /// null, gives Unknow.
        /// </summary>
        public static TObjectType FullStringToObjectType(string strType)
        {
            TObjectType result = TObjectType.Unknow;
            // For example "View" gives View, but "view" gives Unknow here; the lower-case form is
            // accepted only by AliasStringToObjectType.
            switch (strType)
            {
                case C_CheckConstraint:
                    result = TObjectType.CheckConstraint;
                    break;
                case C_ForeignKeyConstraint:
                    result = TObjectType.ForeignKeyConstraint;
                    break;
                case C_Log:
                    result = TObjectType.Log;
                    break;
                case C_Default:
                    result = TObjectType.Default;
                    break;
                case C_InLinedTableFunction:
                    result = TObjectType.InLinedTableFunction;
                    break;
                case C_StoredProcedure:
                    result = TObjectType.StoredProcedure;
                    break;
                case C_PrimaryKeyConstraint:
                    result = TObjectType.PrimaryKeyConstraint;
                    break;
                case C_ReplicationFilterStoredProcedure:
                    result = TObjectType.ReplicationFilterStoredProcedure;
                    break;
                case C_SystemTable:
                    result = TObjectType.SystemTable;
                    break;
                case C_TableFunction:
                    result = TObjectType.TableFunction;
                    break;
                case C_Trigger:
                    result = TObjectType.Trigger;
                    break;
                case C_UserTable:
                    result = TObjectType.UserTable;
                    break;
                case C_UniqueConstraint:
                    result = TObjectType.UniqueConstraint;
                    break;
                case C_View:
                    result = TObjectType.View;
                    break;
                case C_Rule:
                    result = TObjectType.Rule;
                    break;
                case C_ExtendedStoredProcedure:
                    result = TObjectType.ExtendedStoredProcedure;
                    break;
                case C_ScalarFunction:
                    result = TObjectType.ScalarFunction;
                    break;
                case C_CLRAggregateFunction:
                    result = TObjectType.CLRAggregateFunction;
                    break;
                case C_CLRStoredProcedure:
                    result = TObjectType.CLRStoredProcedure;
                    break;
                case C_CLRScalarFunction:
                    result = TObjectType.CLRScalarFunction;
                    break;
                case C_CLRTableFunction:
                    result = TObjectType.CLRTableFunction;
                    break;
                case C_CLRTrigger:
                    result = TObjectType.CLRTrigger;
                    break;
                case C_ServiceQueue:
                    result = TObjectType.ServiceQueue;
                    break;
                case C_Synonym:
                    result = TObjectType.Synonym;
                    break;
                case C_InternalTable:
                    result = TObjectType.InternalTable;
                    break;
                case C_PlanGuide:
                    result = TObjectType.PlanGuide;
                    break;
                case C_TableType:
                    result = TObjectType.TableType;
                    break;
                case C_SequenceObject:
                    result = TObjectType.SequenceObject;
                    break;
                default:
                    // Short codes land here too. "V" is not a full description, so this method
                    // gives Unknow for it, and only ShortStringToObjectType resolves it.
                    result = TObjectType.Unknow;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps the readable lower-case aliases, for example "check cns" gives CheckConstraint. The
        /// match is exact and case-sensitive, so "View" does not match the alias "view". No method
        /// here turns a type back into its alias.
        /// </summary>
        public static TObjectType AliasStringToObjectType(string strType)
        {
            TObjectType result = TObjectType.Unknow;
            // For example "CLR trigger" gives CLRTrigger, while "clr trigger" gives Unknow,
            // because the CLR aliases keep their upper-case letters.
            switch (strType)
            {
                case C_CheckConstraintAlias:
                    result = TObjectType.CheckConstraint;
                    break;
                case C_ForeignKeyConstraintAlias:
                    result = TObjectType.ForeignKeyConstraint;
                    break;
                case C_LogAlias:
                    result = TObjectType.Log;
                    break;
                case C_DefaultAlias:
                    result = TObjectType.Default;
                    break;
                case C_InLinedTableFunctionAlias:
                    result = TObjectType.InLinedTableFunction;
                    break;
                case C_StoredProcedureAlias:
                    result = TObjectType.StoredProcedure;
                    break;
                case C_PrimaryKeyConstraintAlias:
                    result = TObjectType.PrimaryKeyConstraint;
                    break;
                case C_ReplicationFilterStoredProcedureAlias:
                    result = TObjectType.ReplicationFilterStoredProcedure;
                    break;
                case C_SystemTableAlias:
                    result = TObjectType.SystemTable;
                    break;
                case C_TableFunctionAlias:
                    result = TObjectType.TableFunction;
                    break;
                case C_TriggerAlias:
                    result = TObjectType.Trigger;
                    break;
                case C_UserTableAlias:
                    result = TObjectType.UserTable;
                    break;
                case C_UniqueConstraintAlias:
                    result = TObjectType.UniqueConstraint;
                    break;
                // "view" here and "View" in FullStringToObjectType differ only in case, so the
                // same word reaches a different method depending on its first letter.
                case C_ViewAlias:
                    result = TObjectType.View;
                    break;
                case C_RuleAlias:
                    result = TObjectType.Rule;
                    break;
                case C_ExtendedStoredProcedureAlias:
                    result = TObjectType.ExtendedStoredProcedure;
                    break;
                case C_ScalarFunctionAlias:
                    result = TObjectType.ScalarFunction;
                    break;
                case C_CLRAggregateFunctionAlias:
                    result = TObjectType.CLRAggregateFunction;
                    break;
                case C_CLRStoredProcedureAlias:
                    result = TObjectType.CLRStoredProcedure;
                    break;
                case C_CLRScalarFunctionAlias:
                    result = TObjectType.CLRScalarFunction;
                    break;
                case C_CLRTableFunctionAlias:
                    result = TObjectType.CLRTableFunction;
                    break;
                case C_CLRTriggerAlias:
                    result = TObjectType.CLRTrigger;
                    break;
                case C_ServiceQueueAlias:
                    result = TObjectType.ServiceQueue;
                    break;
                case C_SynonymAlias:
                    result = TObjectType.Synonym;
                    break;
                case C_InternalTableAlias:
                    result = TObjectType.InternalTable;
                    break;
                case C_PlanGuideAlias:
                    result = TObjectType.PlanGuide;
                    break;
                case C_TableTypeAlias:
                    result = TObjectType.TableType;
                    break;
                case C_SequenceObjectAlias:
                    result = TObjectType.SequenceObject;
                    break;

                default:
                    // Full descriptions also land here. For example "View" is not an alias, so
                    // ObjectTypeShortStringToFullString finds no type for it and returns the text
                    // unchanged.
                    result = TObjectType.Unknow;
                    break;
            }
            return result;
        }


        /// <summary>
        /// Example: "SQL DML trigger" gives Trigger and then "TR". A text that is not an exact full
        /// description gives Unknow, and the result is an empty string.
        /// </summary>
        public static string ObjectTypeFullStringToShortString(string strType)
        {
            // The result is never null, even for null input, because FullStringToObjectType turns
            // null into Unknow before the short lookup. For example " UNIQUE constraint", with its
            // leading space, gives UniqueConstraint and then "UQ".
            return ObjectTypeToShortString(FullStringToObjectType(strType));
        }

        /// <summary>
        /// Accepts either a catalog code or an alias, for example "V" and "view" both give "View".
        /// The code is tried first. The alias lookup only runs when the code gives Unknow, so a
        /// code would win over an equal alias.
        /// </summary>
        public static string ObjectTypeShortStringToFullString(string strType)
        {
            // Example: "PK" matches here directly. "primary key cns" misses here, gives Unknow and
            // is then resolved by the alias lookup below.
            TObjectType aType = ShortStringToObjectType(strType);
            // Unknow is the miss signal for both lookups. For example "Unknown" is neither a code
            // nor an alias, so it takes the last branch and comes back as the same text.
            if (aType == TObjectType.Unknow)
            {
               // This second lookup lets readable names typed by a user resolve to the same full
               // description as catalog codes.
               aType = AliasStringToObjectType(strType);
            }
            // The type here comes from one of the two lookups. ObjectTypeToFullString has a case
            // for every type they can return, so this branch always yields a non-empty
            // description.
            if (aType != TObjectType.Unknow)
            {
                // For "UQ" or "unique cns" this returns " UNIQUE constraint" with its leading
                // space. Text that is trimmed after this call no longer matches
                // FullStringToObjectType on the way back.
                return ObjectTypeToFullString(aType);
            }
            else
            {
                // Text that is neither a code nor an alias comes back unchanged rather than empty,
                // and null comes back as null. Callers can therefore show the original text for
                // types this helper does not know.
                return strType;
            }
        }

        #endregion
    }
}
