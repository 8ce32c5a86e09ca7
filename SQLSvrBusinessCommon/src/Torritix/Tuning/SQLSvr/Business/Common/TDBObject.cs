/*
 * Describes one database object by name, server, database, schema and type as a value struct, so
 * assignment copies all five fields. GetScanJobSubType maps the object type to a
 * TCommonScanJobSubType, and ToString joins the name parts with dots after passing each through
 * TDBAccessHelper.QuotationAndBracketString. The constructors differ only in which parts they
 * fill: those without a server store "", and those without a type store TObjectType.Unknow.
 */
using System;
using System.Xml.Serialization;
using Torritix.Tuning.Business;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    public struct TDBObject
    {
        public string Name;
        public string Server;
        public string Database;
        public string Schema;
        public TObjectType Type;

        public TCommonScanJobSubType GetScanJobSubType()
        {
            // A type that no case below names, TObjectType.Unknow among them, leaves the result at
            // Unknown.
            TCommonScanJobSubType scanTarget = TCommonScanJobSubType.Unknown;
            switch (Type)
            {
                case TObjectType.Default:
                    scanTarget = TCommonScanJobSubType.Default;
                    break;
                case TObjectType.ScalarFunction:
                    scanTarget = TCommonScanJobSubType.ScalarFunction;
                    break;
                case TObjectType.InLinedTableFunction:
                    scanTarget = TCommonScanJobSubType.InlineFunction;
                    break;
                // Both procedure kinds map to the same Procedure sub-type, so the result cannot
                // tell them apart.
                case TObjectType.StoredProcedure:
                case TObjectType.ExtendedStoredProcedure:
                    scanTarget = TCommonScanJobSubType.Procedure;
                    break;
                case TObjectType.TableFunction:
                    scanTarget = TCommonScanJobSubType.TableFunction;
                    break;
                case TObjectType.Trigger:
                    scanTarget = TCommonScanJobSubType.Trigger;
                    break;
                case TObjectType.View:
                    scanTarget = TCommonScanJobSubType.View;
                    break;
                case TObjectType.Rule:
                    scanTarget = TCommonScanJobSubType.Rule;
                    break;
            }
            return scanTarget;
        }

        public TDBObject(string aServer, string aDatabase, string aSchema, string aName)
        {
            Name = aName;
            Server = aServer;
            Database = aDatabase;
            Schema = aSchema;
            Type = TObjectType.Unknow;
        }

        public TDBObject(string aDatabase, string aSchema, string aName)
        {
            Name = aName;
            Server = "";
            Database = aDatabase;
            Schema = aSchema;
            Type = TObjectType.Unknow;
        }

        public TDBObject(string aDatabase, string aSchema, string aName, TObjectType aType)
        {
            Name = aName;
            Server = "";
            Database = aDatabase;
            Schema = aSchema;
            Type = aType;
        }

        public TDBObject(string aServer, string aDatabase, string aSchema, string aName, TObjectType aType)
        {
            Name = aName;
            Server = aServer;
            Database = aDatabase;
            Schema = aSchema;
            Type = aType;
        }

        public override string ToString()
        {
            // Picks the longest form the set fields allow, starting from server, then database,
            // then schema; an empty part inside that form leaves an empty slot, so Server "S", no
            // Database, Schema "dbo" and Name "T" give Q(S)..Q(dbo).Q(T), where Q is the helper's
            // output.
            string s = "";
            if (!String.IsNullOrEmpty(Server))
            {
                s += TDBAccessHelper.QuotationAndBracketString(Server) + ".";
                s += String.IsNullOrEmpty(Database) ? "." : TDBAccessHelper.QuotationAndBracketString(Database) + ".";
                s += String.IsNullOrEmpty(Schema) ? "." : TDBAccessHelper.QuotationAndBracketString(Schema) + ".";
                s += TDBAccessHelper.QuotationAndBracketString(Name);
            }
            else if (!String.IsNullOrEmpty(Database))
            {
                // Without a server, Database "D" with an empty Schema gives Q(D)..Q(T), and with
                // Schema "dbo" gives Q(D).Q(dbo).Q(T).
                s += TDBAccessHelper.QuotationAndBracketString(Database) + ".";
                s += String.IsNullOrEmpty(Schema) ? "." : TDBAccessHelper.QuotationAndBracketString(Schema) + ".";
                s += TDBAccessHelper.QuotationAndBracketString(Name);
            }
            else if (!String.IsNullOrEmpty(Schema))
            {
                // With only a schema set, the result has two parts and no leading dots.
                s += TDBAccessHelper.QuotationAndBracketString(Schema) + ".";
                s += TDBAccessHelper.QuotationAndBracketString(Name);
            }
            else
            {
                // Name is passed to the helper in every branch, even when it is empty.
                s = TDBAccessHelper.QuotationAndBracketString(Name);
            }

            return s;
        }
    }
}
