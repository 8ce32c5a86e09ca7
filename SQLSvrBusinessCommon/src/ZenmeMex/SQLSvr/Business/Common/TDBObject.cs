/*
 * Identifies a database object by database, schema and name plus an object type, and turns that
 * type into the matching scan job subtype. Constructors fill the fields directly or, when the type
 * is given as text, convert it with TDBAccessHelper.StrToObjectType first. ToString joins the
 * quoted parts into a dotted three-part name.
 */
using System;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public struct TDBObject
    {
        public TCommonScanJobSubType GetScanJobSubType()
        {
            TCommonScanJobSubType result;
            switch (Type)
            {
                // Ordinary and extended stored procedures both map to the single Procedure
                // subtype.
                case TObjectType.StoredProcedure:
                case TObjectType.ExtendedStoredProcedure:
                    result = TCommonScanJobSubType.Procedure;
                    break;
                case TObjectType.View:
                    result = TCommonScanJobSubType.View;
                    break;
                case TObjectType.ScalarFunction:
                    result = TCommonScanJobSubType.ScalarFunction;
                    break;
                case TObjectType.InLinedTableFunction:
                    result = TCommonScanJobSubType.InlineFunction;
                    break;
                case TObjectType.Default:
                    result = TCommonScanJobSubType.Default;
                    break;
                case TObjectType.TableFunction:
                    result = TCommonScanJobSubType.TableFunction;
                    break;
                case TObjectType.Trigger:
                    result = TCommonScanJobSubType.Trigger;
                    break;
                case TObjectType.Rule:
                    result = TCommonScanJobSubType.Rule;
                    break;
                // Any type not listed, including Unknow set by the three-argument constructor,
                // yields Unknown.
                default:
                    result = TCommonScanJobSubType.Unknown;
                    break;
            }
            return result;
        }

        public TDBObject(string aDatabase, string aSchema, string aName)
        {
            Name = aName;
            Database = aDatabase;
            Schema = aSchema;
            Type = TObjectType.Unknow;
        }

        public TDBObject(string aDatabase, string aSchema, string aName, TObjectType aType)
        {
            Name = aName;
            Database = aDatabase;
            Schema = aSchema;
            Type = aType;
        }

        /// <summary>
        /// The text type is parsed first and then handed to the typed constructor, so unrecognized
        /// text gets whatever StrToObjectType returns.
        /// </summary>
        public TDBObject(string aDatabase, string aSchema, string aName, string aType) : this(aDatabase, aSchema, aName, TDBAccessHelper.StrToObjectType(aType))
        {
        }

        public override string ToString()
        {
            // Only Database, Schema and Name are used, each passed through
            // QuotationAndBracketString before joining with dots.
            return TDBAccessHelper.QuotationAndBracketString(Database) + "." + TDBAccessHelper.QuotationAndBracketString(Schema) + "." + TDBAccessHelper.QuotationAndBracketString(Name);
        }

        public string Name;
        /// <summary>
        /// No constructor assigns Server, and ToString leaves it out.
        /// </summary>
        public string Server;
        public string Database;
        public string Schema;
        public TObjectType Type;
    }
}
