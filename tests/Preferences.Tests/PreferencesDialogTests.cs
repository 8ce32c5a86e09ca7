/*
 * Provides the shared test environment and the tests of the SQL Lab preference dialog. Env
 * prepares the registry once per process, reads stored values and reaches private fields through
 * reflection. Its Run method drives modal UI: while the action runs, a WinForms timer polls the
 * open forms every 50 ms, reads and closes message boxes, and passes other modal forms to a
 * callback. The tests open the real dialog, focus pages through its navigation tree, change
 * controls and press OK, Save or Load, then check the registry or the profile XML. Parallel runs
 * are switched off for the assembly because every test shares one registry key and one UI message
 * loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.SQLab;
using ZenmeMex.Preferences;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenmeMex.Preferences.Tests
{
    /// <summary>
    /// Settings go to HKCU\Software\Quest Software\(product)\(SBS.dat version)\Preferences; the tests use a version
    /// of their own, emptied once before the first registry access.
    /// </summary>
    internal static class Env
    {
        /// <summary>
        /// The flag makes the registry cleanup run once per process, so values written by earlier
        /// tests stay in place for later ones.
        /// </summary>
        private static bool FDone;

        public static void Init()
        {
            if (FDone) return;
            FDone = true;
            TBaseCommon.DatabaseType = TDatabaseType.Oracle;
            // The version file decides which subkey the preferences live under, so the tests read
            // and write "tests-002" only.
            File.WriteAllText(TBaseCommon.GetSideBySideVersionFilename(), "tests-002");
            // The one-argument DeleteSubKeyTree throws when the subkey is missing, so it is called
            // only after OpenSubKey finds the subkey.
            using (RegistryKey product = Registry.CurrentUser.CreateSubKey(@"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER))
                if (product.OpenSubKey("tests-002") != null) product.DeleteSubKeyTree("tests-002");
            // The product icon is read beside the executable, which is the test host here.
            typeof(ZenmeMex.Common.TCommon).GetField("FProductIcon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, System.Drawing.SystemIcons.Application);
        }

        public static string Reg(string aName, RegistryKey aKey = null)
        {
            return TParaBase.GetKeyStringValue(aKey ?? TParaBase.regHKCUParameter, aName);
        }

        public static T Field<T>(object aObj, string aName)
        {
            // GetField does not return private fields declared on base classes, so each class up
            // the chain is asked in turn with DeclaredOnly. The nearest declaration wins, and
            // MissingFieldException is thrown when no class has the field.
            for (Type t = aObj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(aObj);
            }
            throw new MissingFieldException(aName);
        }

        /// <summary>
        /// Searches depth first, with each control ahead of its children; aParent itself is never
        /// in the list.
        /// </summary>
        public static List<T> All<T>(Control aParent) where T : Control
        {
            var list = new List<T>();
            foreach (Control c in aParent.Controls)
            {
                if (c is T t) list.Add(t);
                list.AddRange(All<T>(c));
            }
            return list;
        }

        /// <summary>Runs aAction; every message box it opens is read (its texts go to the list returned) and closed,
        /// and every other modal form is handed to aModal.</summary>
        public static List<string> Run(Action aAction, Func<Form, bool> aModal = null)
        {
            var texts = new List<string>();
            // Forms that were open before the action are never touched.
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A WinForms timer ticks on the UI thread only while messages are pumped, such as
            // inside ShowDialog, DoEvents or a message box the action opens; disposing it at the
            // end of the using block stops the polling.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Forms that are not visible yet are skipped without being marked, so a
                        // later tick catches them once they appear.
                        if (seen.Contains(f) || !f.Visible) continue;
                        if (f is frmMessageDialog)
                        {
                            // The box is marked before Close so that it is never read twice.
                            seen.Add(f);
                            texts.AddRange(All<Label>(f).Select(l => l.Text));
                            f.Close();
                        }
                        else if (f.Modal && aModal != null && aModal(f))
                            seen.Add(f);
                    }
                };
                timer.Start();
                aAction();
            }
            return texts;
        }

        /// <summary>Answers the file dialog of Save or Load with aPath: goes to its folder (Mono's dialog starts in
        /// ~/Desktop, which may not exist), types the name and presses the button once the timer's tick is over.</summary>
        public static Func<Form, bool> FileDialog(string aPath)
        {
            return f =>
            {
                // The editable combo box is the file-name field; DropDownList combos are skipped.
                ComboBox name = All<ComboBox>(f).FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                Button accept = All<Button>(f).FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
                // The file view is found by its Mono type name, and ChangeDirectory(object,
                // string) is called through reflection.
                Control view = All<Control>(f).FirstOrDefault(c => c.GetType().Name == "MWFFileView");
                // Returns false until all three controls exist, so the dialog is retried on the
                // next tick.
                if (name == null || accept == null || view == null) return false;
                view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(aPath) });
                name.Text = Path.GetFileName(aPath);
                // BeginInvoke posts the click so that it runs after the tick handler has returned.
                f.BeginInvoke((Action)accept.PerformClick);
                return true;
            };
        }
    }

    public class PreferencesDialogTests
    {
        public PreferencesDialogTests() { Env.Init(); }

        private static frmSQLabPreference Open()
        {
            var form = new frmSQLabPreference();
            // DoEvents lets the load handlers run inside Run, so any message box they raise is
            // caught.
            Assert.Empty(Env.Run(() => { form.Show(); Application.DoEvents(); }));
            return form;
        }

        private static TreeListNode Node(frmBasePreference aForm, string aContent)
        {
            // NODE_CONTENT holds the page class name; Page<T> passes typeof(T).Name.
            return aForm.TreeNav.FindNodeByFieldValue(frmBasePreference.NODE_CONTENT, aContent);
        }

        private static T Page<T>(frmBasePreference aForm) where T : ucPrefBase
        {
            TreeListNode node = Node(aForm, typeof(T).Name);
            // Focusing the node runs inside Run because it can raise message boxes; the node's Tag
            // is the page control.
            Assert.Empty(Env.Run(() => aForm.TreeNav.FocusedNode = node));
            return (T)node.Tag;
        }

        private static List<string> PressOK(Form aForm)
        {
            // The click runs inside Run, so validation messages are collected and closed instead
            // of blocking the test.
            return Env.Run(() => Env.Field<SimpleButton>(aForm, "btnOK").PerformClick());
        }

        [Fact]
        public void OkSavesChangedValuesOfTwoPagesToTheRegistry()
        {
            using (frmSQLabPreference form = Open())
            {
                Assert.Equal("SQL Lab", form.TreeNav.Nodes[0].GetValue(frmBasePreference.NODE_CAPTION));
                // The indexes set here must come back as the stored text checked below: 0 →
                // "Custom", 1 → "ByPlanCost", 4 → "CPU".
                Env.Field<RadioGroup>(Page<ucPrefSQLLabBatchRunSettings>(form), "rdgCustomOptzBatchRun").SelectedIndex = 0;
                Env.Field<RadioGroup>(Page<ucPrefSQLLabOrderTermination>(form), "rdgExecutionOrder").SelectedIndex = 1;
                Env.Field<RadioGroup>(Page<ucPrefSQLabBestAltCriteria>(form), "rdgGoal").SelectedIndex = 4;

                Assert.Empty(PressOK(form));

                // The form may be either disposed or hidden after OK, and both count as closed.
                Assert.True(form.IsDisposed || !form.Visible);
            }
            Assert.Equal("Custom", Env.Reg("SQL Lab - Batch Run Settings"));
            Assert.Equal("ByPlanCost", Env.Reg("SQL Lab - Execution Order"));
            Assert.Equal("CPU", Env.Reg("SQL Lab - Best Alternative Goal"));
        }

        [Fact]
        public void AValueThatFailsValidationKeepsTheDialogOpenWithItsMessage()
        {
            using (frmSQLabPreference form = Open())
            {
                var page = Page<ucPrefSQLLabOrderTermination>(form);
                // This time and spin combination fails the page's validation, which the messages
                // below show.
                Env.Field<TimeEdit>(page, "timeUserDefined").Time = new DateTime(2006, 12, 6, 0, 0, 0);
                Env.Field<SpinEdit>(page, "speExecutionExceed").Value = 7;

                List<string> messages = PressOK(form);

                Assert.Contains(messages, m => m.Contains("Invalid User Defined Time"));
                Assert.True(form.Visible);
                // The failing page keeps the focus, and the spin value of 7 is not written.
                Assert.Same(page, form.TreeNav.FocusedNode.Tag);
                Assert.NotEqual("7", Env.Reg("SQL Lab - Cancellation Delay"));
            }
        }
        [Fact]
        public void SaveWritesTheProfileXmlAndLoadReadsItBack()
        {
            // A unique temp path for each run, deleted in finally whatever the outcome.
            string path = Path.Combine(Path.GetTempPath(), "profile-002-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (frmSQLabPreference form = Open())
                {
                    var page = Page<ucPrefSQLLabOrderTermination>(form);
                    RadioGroup order = Env.Field<RadioGroup>(page, "rdgExecutionOrder");
                    SpinEdit percent = Env.Field<SpinEdit>(page, "speCancelWhenExceed");
                    order.SelectedIndex = 1;
                    percent.Value = 250;

                    // The save dialog is answered with path through Env.FileDialog.
                    Assert.Empty(Env.Run(() => Env.Field<SimpleButton>(form, "btnSave").PerformClick(), Env.FileDialog(path)));

                    var doc = new System.Xml.XmlDocument();
                    doc.Load(path);
                    Assert.Equal("ProfileParam", doc.DocumentElement.Name);
                    // Each page is saved under an element named by its class, and each control as
                    // a Control element with Name and Value; a radio group stores its index. Pages
                    // that were not changed are saved too.
                    Assert.Equal("1", doc.SelectSingleNode("/ProfileParam/ucPrefSQLLabOrderTermination/Control[@Name='rdgExecutionOrder']/@Value").Value);
                    Assert.NotNull(doc.SelectSingleNode("/ProfileParam/ucPrefSQLabBestAltCriteria/Control[@Name='rdgGoal']"));

                    // The controls are moved away from the saved values so that Load has to
                    // restore them.
                    order.SelectedIndex = 0;
                    percent.Value = 100;
                    Assert.Empty(Env.Run(() => Env.Field<SimpleButton>(form, "btnLoad").PerformClick(), Env.FileDialog(path)));

                    Assert.Equal(1, order.SelectedIndex);
                    Assert.Equal(250, percent.Value);
                }
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void TheUserExperienceDialogRecordsTheChoice()
        {
            using (var form = new frmUserExperience())
            {
                DialogResult result = DialogResult.None;
                // ShowDialog blocks, so the callback ticks chkNo and presses OK; returning true
                // marks the form as handled.
                List<string> messages = Env.Run(() => result = form.ShowDialog(), f =>
                {
                    Env.Field<CheckEdit>(f, "chkNo").Checked = true;
                    Env.Field<SimpleButton>(f, "btnOK").PerformClick();
                    return true;
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Empty(messages);
            }
            // Both values live in a subkey named by USER_EXPERIENCE_FEEDBACK and read "F", which
            // CollectUserExperienceCheck then reports as No.
            RegistryKey key = TParaBase.regHKCUParameter.OpenSubKey(TParaBase.USER_EXPERIENCE_FEEDBACK);
            Assert.Equal("F", Env.Reg(TParaBase.USER_EXPERIENCE_FEEDBACK, key));
            Assert.Equal("F", Env.Reg(TParaBase.SHOW_USER_EXPERIENCE_FEEDBACK_ON_NEXT_STARTUP, key));
            Assert.Equal(TParaBase.TUserExperienceFeedback.No, TParaBase.CollectUserExperienceCheck());
        }
    }
}
