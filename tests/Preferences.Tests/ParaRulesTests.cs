/*
 * Tests the registry-backed preference layer, the XML settings helper and the development branch
 * of the preference dialog. Each test works in its own fresh subkey under the preferences key.
 * Typed values are read and written through TParaBase, and the raw text each one leaves in the
 * registry is checked. TParaHelper is driven over both an XmlDocument and a forward-only XmlReader
 * built from one settings string. The last test writes DevT to the shared preferences key, opens a
 * dialog subclass for each value and checks whether the navigation tree has a development branch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using Xunit;
using ZenmeMex.Oracle.SQLab;

namespace ZenmeMex.Preferences.Tests
{
    public class ParaRulesTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own empty
        /// subkey.
        /// </summary>
        private readonly RegistryKey FKey;

        public ParaRulesTests()
        {
            // Must come first: Init writes the version file that names the preferences key
            // regHKCUParameter points at.
            Env.Init();
            // The "N" format gives 32 hex digits without hyphens, so every run gets a distinct
            // subkey name.
            FKey = TParaBase.regHKCUParameter.CreateSubKey("rules-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void ValuesAreStoredAsTextAndMissingOnesTakeTheirDefault()
        {
            // Reading a missing value returns the default and also stores it, which is why the
            // next line already finds "T".
            Assert.True(TParaBase.GetKeyBoolValue(FKey, "Flag", true));
            Assert.Equal("T", FKey.GetValue("Flag"));
            // Booleans are kept as the text "T" or "F", not as DWORDs.
            Assert.True(TParaBase.SetKeyValue(FKey, "Flag", false));
            Assert.Equal("F", FKey.GetValue("Flag"));

            Assert.Equal(2m, TParaBase.GetKeyDecimalValue(FKey, "Num", 2m));
            Assert.True(TParaBase.SetKeyValue(FKey, "Num", 1.5m));
            // The decimal is written without a thousands separator and with a dot, so 1.5m is
            // stored as "1.5".
            Assert.Equal("1.5", FKey.GetValue("Num"));

            // The text is trimmed before it is written, so "  a " is stored as "a".
            Assert.True(TParaBase.SetKeyValue(FKey, "Str", "  a "));
            Assert.Equal("a", FKey.GetValue("Str"));

            // A value under its pre-7.4 name moves to the suffixed name; the plain name then takes the default.
            FKey.SetValue("Old", "5");
            Assert.Equal("9", TParaBase.GetKeyStringValue(FKey, "Old", "9", " (before7_4)"));
            Assert.Equal("5", FKey.GetValue("Old (before7_4)"));
        }

        [Fact]
        public void PropertiesWriteOnlyChangedValuesAndTakePresetsByLevel()
        {
            // Max is seeded before construction; the constructor keeps the stored 50 over the 100
            // it was given, and writes the missing Min and Predefine from its arguments.
            FKey.SetValue("Spin - Max", "50");
            var spin = new TParaBase.SpeProp(FKey, "Spin", 10, 1, 100, 1, "10,20,30");
            Assert.Equal(50m, spin.Max);
            Assert.Equal("1", FKey.GetValue("Spin - Min"));
            Assert.Equal("10,20,30", FKey.GetValue("Spin - Predefine"));

            FKey.SetValue("Spin", "77");
            // Value is set back to 10, the value it already held, so nothing is written and the
            // outside "77" survives; only the change to 25 reaches the registry.
            spin.Value = 10;
            spin.SaveValueToReg();
            Assert.Equal("77", FKey.GetValue("Spin"));
            spin.Value = 25;
            spin.SaveValueToReg();
            Assert.Equal("25", FKey.GetValue("Spin"));

            // Level 1 picks the second preset (20) and -1 leaves the value as it was; 3 lies past
            // the three presets and throws.
            spin.UpdateValueWithLevel(1);
            Assert.Equal(20m, spin.Value);
            spin.UpdateValueWithLevel(-1);
            Assert.Equal(20m, spin.Value);
            Assert.Throws<IndexOutOfRangeException>(() => spin.UpdateValueWithLevel(3));

            // The enum is read from the member's name.
            FKey.SetValue("Mode", "Yes");
            Assert.Equal(TParaBase.TUserExperienceFeedback.Yes, new TParaBase.RadProp_Generic<TParaBase.TUserExperienceFeedback>(FKey, "Mode", TParaBase.TUserExperienceFeedback.No).Value);
            // Text that is no member falls back to the typed default, which is written back.
            FKey.SetValue("Mode", "bogus");
            Assert.Equal(TParaBase.TUserExperienceFeedback.No, new TParaBase.RadProp_Generic<TParaBase.TUserExperienceFeedback>(FKey, "Mode", TParaBase.TUserExperienceFeedback.No).Value);
            Assert.Equal("No", FKey.GetValue("Mode"));
        }

        /// <summary>
        /// Set A has two levels: Low, with two sections and a quota of 1.5, and High, which is
        /// empty with a quota of 3. Set B has no levels but names High as its default.
        /// </summary>
        private const string C_Settings =
            "<AllSettings>" +
            "<Set Name='A' DefaultLevelName='Low'><Desc>first</Desc><Note/>" +
            "<Level Name='Low' TotalQuota='1.5'><Section Name='S1'><Option Name='o1'>v1</Option><Option Name='o2'><![CDATA[v2]]></Option></Section>" +
            "<Section Name='S2'><Option Name='o3'>v3</Option></Section></Level>" +
            "<Level Name='High' TotalQuota='3'/></Set>" +
            "<Set Name='B' DefaultLevelName='High'><Desc>second</Desc></Set>" +
            "</AllSettings>";

        private static XmlReader Reader()
        {
            XmlReader r = XmlReader.Create(new StringReader(C_Settings));
            // One Read places the reader on the AllSettings root element, the position the helper
            // methods start from.
            r.Read();
            return r;
        }

        [Fact]
        public void TheHelperFindsSetsLevelsSectionsAndOptions()
        {
            var doc = new XmlDocument();
            doc.LoadXml(C_Settings);
            // By index, levels count in document order within the set, so 0 is Low and 1 is High;
            // a set that is not there gives null.
            Assert.Equal("High", TParaHelper.GoToLevel(doc, "A", 1).GetAttribute("Name"));
            Assert.Equal("Low", TParaHelper.GoToLevel(doc, "A", 0).GetAttribute("Name"));
            Assert.NotNull(TParaHelper.GoToLevel(doc, "A", "High"));
            Assert.Null(TParaHelper.GoToLevel(doc, "C", "Low"));

            using (XmlReader r = Reader())
            {
                // After ReadToSection, ReadNextOption returns options only up to the end of S1, so
                // o3 in S2 is never read; CDATA comes back as plain text.
                Assert.True(TParaHelper.ReadToSection(r, "A", "Low", "S1"));
                var options = new List<string>();
                string name, value;
                while (TParaHelper.ReadNextOption(r, out name, out value)) options.Add(name + "=" + value);
                Assert.Equal(new[] { "o1=v1", "o2=v2" }, options);
            }

            List<IntSet> sets;
            // A forward-only reader is used up by each helper call, so every call gets a new one.
            using (XmlReader r = Reader()) sets = TParaHelper.GetSetNames(r);
            // The selected level starts as DefaultLevelName, even for B, which has no Level
            // elements.
            Assert.Equal(new[] { "A/Low/first", "B/High/second" }, sets.Select(s => s.Name + "/" + s.SelectedLevelName + "/" + s.Desc));
            using (XmlReader r = Reader())
                Assert.Equal(new[] { "Low:1.5", "High:3" }, TParaHelper.GetLevels(r, "A").Select(l => l.Name + ":" + l.TotalQuota.ToString(System.Globalization.CultureInfo.InvariantCulture)));

            // The selections of all sets are serialised to XML and B's entry is changed to Low;
            // each set then picks its own entry, so A keeps Low and B becomes Low.
            string selected = TParaHelper.UpdatedSelectedLvXml(TParaHelper.GetSelectedLvForSetXml(sets), "B", "Low");
            IntSet a = sets[0], b = sets[1];
            a.SetSelectedLvName(selected);
            b.SetSelectedLvName(selected);
            Assert.Equal("Low", a.SelectedLevelName);
            Assert.Equal("Low", b.SelectedLevelName);
        }

        /// <summary>An edition's dialog that has development pages.</summary>
        private class DevPreference : frmSQLabPreference
        {
            public readonly ucPrefBase DevPage = new ucPrefBase { Name = "ucDevPage" };

            protected override Dictionary<string, ucPrefBase> DoCreateDevelopmentOptions()
            {
                // The dictionary key becomes the caption of the child node under "Development
                // Options".
                return new Dictionary<string, ucPrefBase> { { "Dev Page", DevPage } };
            }
        }

        [Fact]
        public void TheDevelopmentBranchShowsOnlyWhenDevTIsT()
        {
            // "F" runs first, then "T", so one run checks both that the branch is absent and that
            // it is present.
            foreach (string devT in new[] { "F", "T" })
            {
                TParaBase.SetKey(TParaBase.regHKCUParameter, "DevT", devT);
                using (var form = new DevPreference())
                {
                    // Env.Run returns the text of every message box raised while showing; empty
                    // means none was raised.
                    Assert.Empty(Env.Run(() => { form.Show(); Application.DoEvents(); }));
                    TreeListNode root = form.TreeNav.FindNodeByFieldValue(frmBasePreference.NODE_CAPTION, "Development Options");
                    if (devT != "T")
                    {
                        Assert.Null(root);
                        continue;
                    }
                    Assert.NotNull(root);
                    Assert.Equal("Dev Page", root.Nodes[0].GetValue(frmBasePreference.NODE_CAPTION));
                    Assert.Same(form.DevPage, root.Nodes[0].Tag);
                    // The branch node and its first child both carry the same page in Tag.
                    Assert.Same(form.DevPage, root.Tag);
                    Assert.IsType<DevExpress.XtraEditors.PanelControl>(form.DevPage.Parent);
                }
            }
            // Removes DevT so that later dialogs are built without it.
            TParaBase.DeleteValue(TParaBase.regHKCUParameter, "DevT");
        }
    }
}
