/*
 * Checks SQL Server business classes with no connection. Each dialect test builds an access
 * helper, sets its server version by reflection, and checks the SQL text and parameters that
 * version's dialect produces. Other tests read and write classification rules in the registry and
 * turn an older version's keys into current settings. The static constructor must run first: it
 * fixes the database type, names the registry branch, clears that branch and seeds two rules.
 * Tests run one at a time because they share the registry, the static Rules key and the thread's
 * culture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Business.Common.SQLClassification;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// SQL Server business common without a server: the SQL dialect chosen per server version, the parameters the SQL
/// is built with, classification rules kept in the registry, and settings taken over from an older version's keys.
/// Settings go to HKCU\Software\Quest Software\(product)\tests-013, emptied before the first registry access.
/// </summary>
public class BusinessCommonTests
{
    /// <summary>
    /// Order matters here: the version file is written and the branch emptied before the first
    /// registry access, so every setting the tests read or write lands in a fresh branch.
    /// </summary>
    static BusinessCommonTests()
    {
        TBaseCommon.DatabaseType = TDatabaseType.SQL_Server;
        // The file's text is the subkey name under which settings are kept, so the tests never
        // touch a real installation's settings.
        File.WriteAllText(TBaseCommon.GetSideBySideVersionFilename(), "tests-013");
        // Leftovers from an earlier run are removed. Otherwise the R001_2 saved by the
        // classification test would remain, the next free ID would become R001_3, and the list of
        // value names would hold extra entries.
        using (RegistryKey product = Registry.CurrentUser.CreateSubKey(@"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER))
            if (product.OpenSubKey("tests-013") != null) product.DeleteSubKeyTree("tests-013");
        // Seeded before any test method that names TParaSCC is compiled: Mono runs its type initializer (which
        // reads the rules) at that point.
        Rules = TParaBase.regHKCUParameter.CreateSubKey("General").CreateSubKey("SQL Classification").CreateSubKey("Rules");
        // These two seeded rules are what the classification test reads back: a count rule with 12
        // and a disabled sort rule with 5000.
        Rules.SetValue("R001_1", R001);
        Rules.SetValue("R006_1", R006);
    }

    /// <summary>
    /// Kept open for the whole run so the classification test can list the value names after it
    /// saves.
    /// </summary>
    static readonly RegistryKey Rules;

    /// <summary>A helper whose server reported aVersion (what TConnectionManager.RequestLoginInfo fills in).</summary>
    static TDBAccessHelper HelperOn(DBVersions aVersion)
    {
        TDBAccessHelper helper = new TDBAccessHelper("ConnectionProfile_sa,Sales@srv(SQLNative)");
        // The private version field is set directly, as a login would fill it in; SQLText picks
        // its dialect class from this value alone, so no server is needed.
        typeof(TDBAccessHelper).GetField("FDBVersion", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, aVersion);
        return helper;
    }

    [Fact]
    public void Each_server_version_gets_its_SQL_dialect()
    {
        // An unknown version gives no dialect at all, not a default one.
        Assert.Null(HelperOn(DBVersions.Unknown).SQLText);

        SQLLib sql2000 = HelperOn(DBVersions.SQL2000).SQLText;
        Assert.Equal(typeof(SQLLib), sql2000.GetType());
        // The 2000 dialect reaches another database through the two-dot form on the old system
        // tables.
        Assert.Contains("FROM [Sales]..[sysobjects]", sql2000.GetObjectsByTypeSQL("[Sales]", "U"));
        Assert.Equal("EXEC [Sales]..sp_depends @a", sql2000.GetDependentObjectsSQL("[Sales]", "dbo.T"));

        SQLLib sql2005 = HelperOn(DBVersions.SQL2005).SQLText;
        Assert.Equal(typeof(SQLLib2K5), sql2005.GetType());
        // From 2005 on, the dialect queries the sys catalog views instead.
        Assert.Contains("FROM [Sales].[sys].[all_objects]", sql2005.GetObjectsByTypeSQL("[Sales]", "U"));

        foreach (DBVersions v in new[] { DBVersions.SQL2008, DBVersions.SQL2008R2 })
        {
            SQLLib sql = HelperOn(v).SQLText;
            Assert.Equal(typeof(SQLLib2K8), sql.GetType());
            Assert.Contains("from [Sales].sys.dm_sql_referenced_entities(@a, 'OBJECT')", sql.GetDependentObjectsSQL("[Sales]", "dbo.T"));
            Assert.Contains("not in (34, 35, 99, 240)", sql.GetSQLTypes);
        }
        // 2012 and the releases the connection layer reports after it.
        foreach (DBVersions v in new[] { DBVersions.SQL2012, DBVersions.SQL2014, DBVersions.SQL2016, DBVersions.SQL2017 })
            Assert.Equal(typeof(SQLLib2k12), HelperOn(v).SQLText.GetType());

        // Azure reaches only the connected database: no database part in the catalog query.
        SQLLib azure = HelperOn(DBVersions.SQLAzure).SQLText;
        Assert.Equal(typeof(SQLLibAzure), azure.GetType());
        // The database argument "[Sales]" is dropped here, unlike in the other dialects.
        Assert.StartsWith("SELECT s.name schemaname,o.name,o.type FROM [sys].[all_objects]", azure.GetObjectsByTypeSQL("[Sales]", "U"));

        // The dialect is kept while the version stays and rebuilt when it changes.
        TDBAccessHelper helper = HelperOn(DBVersions.SQL2005);
        // Repeated reads return the same cached instance while the version is unchanged.
        Assert.Same(helper.SQLText, helper.SQLText);
    }

    [Fact]
    public void Object_lists_bind_type_codes_and_names_as_parameters()
    {
        TDBAccessHelper helper = HelperOn(DBVersions.SQL2005);
        ObjectTypeStringInfo procedures = helper.SQLText.ObjectTypeToString(TObjectType.StoredProcedure);
        // Stored procedures map to more than one type code, so the SQL has to bind a list of
        // parameters.
        Assert.True(procedures.IsMultipleString);

        // What GetObjectsByType(db, schema, StoredProcedure) sends: type codes @0.., the schema @a.
        string sql = helper.SQLText.GetObjectsInTypeSQL(TDBAccessHelper.BracketString("Sa]les"),
            helper.ConstructTObjectTypeStringPara(procedures.TypeString), "dbo");
        // BracketString doubles a closing bracket inside the name, so "Sa]les" becomes "[Sa]]les]"
        // and the name cannot end the identifier early.
        Assert.Contains("FROM [Sa]]les].[sys].[all_objects]", sql);
        Assert.Contains("o.type in (@0, @1)", sql);
        Assert.Contains("@a", sql);
        // The schema name never appears in the text; it is bound as @a.
        Assert.DoesNotContain("dbo", sql);
        var codes = helper.CreateSqlParametersByTObjectTypeString(procedures.TypeString);
        // Parameter names count up from @0 with one per code, so the two codes P and RF become @0
        // and @1.
        Assert.Equal(new[] { "@0=P", "@1=RF" }, codes.Select(p => p.ParameterName + "=" + p.Value));
    }

    [Fact]
    public void Dropping_a_virtual_index_quotes_its_names_inside_the_dynamic_SQL()
    {
        SQLLib sql = HelperOn(DBVersions.SQL2005).SQLText;
        // DropVirtualIndex brackets each name; a quote is doubled inside the N'...' batch.
        string drop = sql.DropVirtualIndexSQL(TDBAccessHelper.BracketString("Sales"), TDBAccessHelper.BracketString("dbo"),
            TDBAccessHelper.BracketString("Orders"), TDBAccessHelper.BracketString("ix_O'Neil"));
        // The drop runs as dynamic SQL in an N'...' literal, switching to the database first.
        Assert.StartsWith("EXEC sp_executesql N'use [Sales]", drop);
        // The quote in ix_O'Neil is doubled so it does not end the literal.
        Assert.EndsWith("drop index [dbo].[Orders].[ix_O''Neil]'", drop);
    }

    [Fact]
    public void Index_columns_are_read_from_the_named_database_and_schema()
    {
        // What GeTalbeColumnsOfIndex sends: the table @a, the schema @b, the database as given.
        string columns = HelperOn(DBVersions.SQL2005).SQLText.GetIndexColumnsInfoOfAnTable("Sales", "dbo", "Orders");
        Assert.Contains("FROM [Sales].sys.indexes", columns);
        // As in the object lists, the schema is bound as a parameter, here @b.
        Assert.Contains("s.name = @b", columns);
    }

    [Fact]
    public void Index_columns_on_SQL_Server_2000_are_read_from_the_named_database()
    {
        string columns = HelperOn(DBVersions.SQL2000).SQLText.GetIndexColumnsInfoOfAnTable("Sales", "sales", "Orders");
        Assert.Contains("FROM [Sales]..sysobjects", columns);
        // On 2000 the schema is the owner, found by joining sysusers in the same database.
        Assert.Contains("JOIN [Sales]..sysusers", columns);
        Assert.Contains("sUser.name = @b", columns);
    }

    [Fact]
    public void The_login_database_is_read_from_the_profile_string()
    {
        string withDb = TConnectionManager.BuildConnectProfileString(new ConnectionProfile { LoginName = "sa", ServerName = "srv", ConnectToDatabase = "Sales", AuthMode = SQLSvrAuthMode.SQLAuth });
        Assert.Equal("Sales", TDBAccessHelper.ExtractTheConnectToDatabase(withDb));
        Assert.Equal("Sales", new TDBAccessHelper(withDb).ConnectToDatabase);
        // A profile with no database part gives an empty string, not null, and so does an empty
        // input.
        Assert.Equal("", TDBAccessHelper.ExtractTheConnectToDatabase("ConnectionProfile_sa@srv(SQLNative)"));
        Assert.Equal("", TDBAccessHelper.ExtractTheConnectToDatabase(""));
    }

    /// <summary>
    /// The attributes carry the rule's ID, type, on/off state and class; the child elements carry
    /// the type's own settings.
    /// </summary>
    const string R001 = "<Rule RuleID=\"R001_1\" Type=\"R001\" Enabled=\"True\" Classification=\"Problematic\"><Name>Many objects</Name><Count>12</Count><ExcludingInserted>False</ExcludingInserted><ExcludingDeleted>True</ExcludingDeleted></Rule>";
    /// <summary>
    /// The class is written in lower case here; the test expects it to read back as Complex all the
    /// same.
    /// </summary>
    const string R006 = "<Rule RuleID=\"R006_1\" Type=\"R006\" Enabled=\"False\" Classification=\"complex\"><Name>Big sorts</Name><Operation>Sort</Operation><Size>5000</Size></Rule>";

    [Fact]
    public void Classification_rules_are_kept_in_the_registry_and_rebuilt_by_type()
    {
        TSCRulesManager manager = new TSCRulesManager();
        // The rules come from the registry through TParaSCC, where the static constructor seeded
        // them.
        manager.LoadFromXml(TParaComm.TParaSCC.Instance.RulesXml);
        TSCRule count = manager.Rules.Single(r => r.Type == TSCRuleTypes.R001);
        TSCRule sort = manager.Rules.Single(r => r.Type == TSCRuleTypes.R006);
        // BuildRule picks the rule class from the Type attribute, so R001 gives TSCR001.
        Assert.Equal("TSCR001", count.GetType().Name);
        Assert.Equal(12, count.GetValue(HtmlLinkActions.SelectObjCount));
        Assert.Equal(TClassificationType.Problematic, count.ClassificationType);
        // The ExcludingInserted element, False in the seeded XML, sets this flag.
        Assert.False(count.ExcludingInsertedSimuTempTable);
        Assert.True(count.IsValid && count.Enabled);
        Assert.Equal("Sort", sort.GetValue(HtmlLinkActions.SelectOperation));
        Assert.Equal(5000, sort.GetValue(HtmlLinkActions.SelectEstRows));
        Assert.Equal(TClassificationType.Complex, sort.ClassificationType);
        Assert.False(sort.Enabled);

        // An edited set goes back: the dropped rule leaves the registry, a new one gets the next free ID.
        count.ChangeValue(HtmlLinkActions.SelectObjCount, 0);
        // A count of 0 makes the rule invalid.
        Assert.False(count.IsValid);
        manager.Delete(sort);
        TSCRule added = manager.BuildRule(TSCRuleTypes.R001, R001.Replace("<Count>12", "<Count>3"));
        manager.Add(added);
        // R001_1 is taken, so the new rule of the same type gets suffix 2.
        Assert.Equal("R001_2", added.ID);
        // Assigning the XML writes the set back, which removes R006_1's value from the registry.
        TParaComm.TParaSCC.Instance.RulesXml = manager.ToXml();

        Assert.Equal(new[] { "R001_1", "R001_2" }, Rules.GetValueNames().OrderBy(n => n));
        Assert.Contains("<Count>3</Count>", (string)Rules.GetValue("R001_2"));
        // After the save, this update parameter reads true.
        Assert.True(TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.SQLScanAndUIAReportTable_Update));
    }

    [Fact]
    public void A_fractional_rule_size_reads_back_under_another_decimal_separator()
    {
        // Culture is per thread, so it is restored in finally to keep later tests on this thread
        // from parsing numbers under de-DE.
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        try
        {
            // These three rule types carry an average row size that can be fractional.
            foreach (TSCRuleTypes type in new[] { TSCRuleTypes.R003, TSCRuleTypes.R004, TSCRuleTypes.R007 })
            {
                // The rule is written under a culture with a decimal comma and read back under one
                // with a decimal point; the value must still come out as 1.5.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                // An empty XML string still gives a rule of that type, whose size is set next.
                TSCRule rule = new TSCRulesManager().BuildRule(type, "");
                rule.ChangeValue(HtmlLinkActions.SelectEstRowsAvgRowsSize, 1.5m);
                string xml = rule.ToXml();
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Assert.Equal(1.5m, new TSCRulesManager().BuildRule(type, xml).GetValue(HtmlLinkActions.SelectEstRowsAvgRowsSize));
            }
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void Settings_of_a_version_before_7_are_taken_from_its_keys()
    {
        // Passing false means a missing key raises no error, so leftovers from an earlier run are
        // cleared either way.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\tests-013-old", false);
        using (RegistryKey old = Registry.CurrentUser.CreateSubKey(@"Software\tests-013-old"))
        {
            // For 6.5/6.6 this "1" migrates to "Set AnsiNull off", while 6.0's key with "1"
            // migrates to on (checked below).
            old.CreateSubKey("DBSetting").SetValue("Ansi_Nulls option", "1");
            old.OpenSubKey("DBSetting", true).SetValue("Quoted Identifier option", "0");
            old.CreateSubKey("ExecutionPlan").SetValue("FullTableScanWarningThreshold", 500, RegistryValueKind.DWord);
            old.CreateSubKey("Optimization").SetValue("AnsiSQL Level", "7");
            old.CreateSubKey("IndexAdvisor").SetValue("Default Prefix of Index Name", "QIX_");

            var list = new List<TMigrateRegistry.ListOfRegValue>();
            // The list is filled by reference, one entry per migrated value, each with its key
            // path parts and the new value.
            new TMigrateRegistry().MigrateSomeRegistryValuesFromOldVersionBelow700(TMigrationSupportedVersion.QSOSS65Or66, old, ref list);
            // Joined with no separator, the parts give the full key paths used in the expected
            // dictionary.
            var got = list.ToDictionary(v => string.Join("", v.aRegistryKey), v => v.aRegistryValue);

            Assert.Equal(new Dictionary<string, string>
            {
                [@"Preferences\General\Database Settings\Set Ansi_nulls On"] = "Set AnsiNull off",
                [@"Preferences\General\Database Settings\Set Quoted Identifier"] = "Set Quoted Identifier on",
                [@"Preferences\General\Execution Plan\FullTableScanWarningThreshold"] = "500",
                [@"Preferences\Tuning Lab\Result\AnsiSQL Level"] = "Full",
                [@"Preferences\Tuning Lab\Index Generation\Default Prefix of Index Name"] = "QIX_",
            }, got);

            // 6.0 kept "Set Ansi_nulls On" with 1 meaning on.
            old.OpenSubKey("DBSetting", true).SetValue("Set Ansi_nulls On", "1");
            // Cleared so that only the 6.0 run's entries are searched.
            list.Clear();
            new TMigrateRegistry().MigrateSomeRegistryValuesFromOldVersionBelow700(TMigrationSupportedVersion.QSOSS650, old, ref list);
            // The second key part holds the value name that is looked up.
            Assert.Equal("Set AnsiNull on", list.First(v => v.aRegistryKey[1] == "Set Ansi_nulls On").aRegistryValue);
        }
        // The old-version branch is removed again, so the registry holds nothing of it after the
        // test.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\tests-013-old", false);
    }
}
