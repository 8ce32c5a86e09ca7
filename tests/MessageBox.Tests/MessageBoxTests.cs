/*
 * Drives the message dialogs through real WinForms windows. Answer starts a 50 ms timer before the
 * blocking ShowMessage call; the timer ticks inside the dialog's modal loop, finds the open
 * frmMessageDialog, lets the test inspect it and clicks the button for the wanted result. All
 * collects controls of one type by walking the control tree. Parallel test runs are disabled
 * because the tests share Application.OpenForms, ShowMessage.OwnerForm, a registry key,
 * TMessageDialog.ShowedDialog and a static resource manager that one test replaces by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenmeMex.MessageBox;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenmeMex.MessageBox.Tests
{
    public class MessageBoxTests
    {
        /// <summary>Calls a ShowMessage method; once its dialog is open, lets inspect look at it and presses the button of press.</summary>
        private static DialogResult Answer(Func<DialogResult> call, DialogResult press, Action<Form> inspect = null)
        {
            // A WinForms timer ticks on the UI thread, so it fires while call() is blocked in the
            // dialog's message loop, and it is disposed once call returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.OfType<frmMessageDialog>().FirstOrDefault();
                    // If the dialog is not open yet, the tick does nothing and the next tick tries
                    // again.
                    if (dlg == null) return;
                    // Stopping first keeps a later tick from inspecting or clicking a second time.
                    timer.Stop();
                    inspect?.Invoke(dlg);
                    Button btn = All<Button>(dlg).FirstOrDefault(b => b.DialogResult == press);
                    // If no button carries the wanted result, closing the form still ends the
                    // modal loop, so call returns and the test cannot hang.
                    if (btn != null) btn.PerformClick(); else dlg.Close();
                };
                timer.Start();
                return call();
            }
        }

        private static List<T> All<T>(Control parent) where T : Control
        {
            List<T> list = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T t) list.Add(t);
                // Parents are listed before their children, depth first, and the button order in
                // the assertions follows this order.
                list.AddRange(All<T>(c));
            }
            return list;
        }

        [Fact]
        public void EachKindOpensOverTheOwnerWithItsCaptionAndReturnsTheButtonPressed()
        {
            // Each entry gives the call, the button to press, the caption expected and the buttons
            // expected in order. A blank " " caption falls back to the kind's own caption, while a
            // non-blank caption is used as given.
            var kinds = new (Func<DialogResult> call, DialogResult press, string caption, DialogResult[] buttons)[]
            {
                (() => ShowMessage.Warning("content", "header", MessageBoxButtons.OKCancel), DialogResult.Cancel, "Warning", new[] { DialogResult.OK, DialogResult.Cancel }),
                (() => ShowMessage.Error("content", "header", MessageBoxButtons.RetryCancel), DialogResult.Retry, "Error", new[] { DialogResult.Retry, DialogResult.Cancel }),
                (() => ShowMessage.Information("content", "header", MessageBoxButtons.OK), DialogResult.OK, "Information", new[] { DialogResult.OK }),
                (() => ShowMessage.Question("content", "header", MessageBoxButtons.YesNoCancel), DialogResult.No, "Question", new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }),
                (() => ShowMessage.Confirmation("content", "header", MessageBoxButtons.YesNo), DialogResult.Yes, "High Performance Optimization", new[] { DialogResult.Yes, DialogResult.No }),
                (() => ShowMessage.Others("content", "header", MessageBoxButtons.AbortRetryIgnore), DialogResult.Ignore, Application.ProductName, new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }),
                (() => ShowMessage.Warning("content", " ", "header", MessageBoxButtons.OK), DialogResult.OK, "Warning", new[] { DialogResult.OK }),
                (() => ShowMessage.Error("content", "Own caption", "header", MessageBoxButtons.OK), DialogResult.OK, "Own caption", new[] { DialogResult.OK }),
            };
            using (Form host = new Form())
            {
                // The host is shown so that it can own the dialogs.
                host.Show();
                ShowMessage.OwnerForm = host;
                try
                {
                    foreach (var kind in kinds)
                    {
                        Form shown = null, owner = null;
                        string[] texts = null;
                        DialogResult[] buttons = null;
                        DialogResult result = Answer(kind.call, kind.press, dlg =>
                        {
                            shown = dlg;
                            owner = dlg.Owner;
                            // Only visible labels are taken, and the header must come before the
                            // content.
                            texts = All<Label>(dlg).Where(l => l.Visible).Select(l => l.Text).ToArray();
                            buttons = All<Button>(dlg).Select(b => b.DialogResult).ToArray();
                        });
                        Assert.Equal(kind.press, result);
                        Assert.Same(host, owner);
                        Assert.Equal(kind.caption, shown.Text);
                        Assert.Equal(new[] { "header", "content" }, texts);
                        Assert.Equal(kind.buttons, buttons);
                        // The dialog is disposed once the call has returned.
                        Assert.True(shown.IsDisposed);
                    }
                }
                finally { ShowMessage.OwnerForm = null; }
            }
        }

        [Fact]
        public void OnceOnlyBoxTickedNotToShowAgainReturnsTheSameAnswerWithoutShowing()
        {
            // A test-only subkey under the current user is used and deleted again in finally.
            const string keyPath = @"Software\ZenmeMex.MessageBox.Tests";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                try
                {
                    // Only show varies between calls. The answer is stored in key under the name
                    // of the MessageBoxID.
                    Func<MessageBoxShow, DialogResult> call = show => ShowMessage.Warning("long", null, null, null, MessageBoxButtons.YesNo, key,
                        MessageBoxID.LongOptimizationProcessWarning, show, true);
                    bool offered = false;
                    // AllTheTime never offers the choice and leaves the key alone.
                    Assert.Equal(DialogResult.Yes, Answer(() => call(MessageBoxShow.AllTheTime), DialogResult.Yes,
                        dlg => offered = All<CheckBox>(dlg).Single().Visible));
                    Assert.False(offered);
                    // With AllTheTime the checkbox is hidden and nothing is written.
                    Assert.Null(key.GetValue("LongOptimizationProcessWarning"));

                    Assert.Equal(DialogResult.No, Answer(() => call(MessageBoxShow.OnceOnly), DialogResult.No, dlg =>
                    {
                        CheckBox chk = All<CheckBox>(dlg).Single();
                        offered = chk.Visible;
                        chk.Checked = true;
                    }));
                    Assert.True(offered);
                    // Ticking the box stores "False" under the ID's name.
                    Assert.Equal("False", key.GetValue("LongOptimizationProcessWarning"));

                    bool shownAgain = false;
                    // The third call returns the remembered No without opening a dialog, so the
                    // inspect callback never runs even though Yes would have been pressed.
                    Assert.Equal(DialogResult.No, Answer(() => call(MessageBoxShow.OnceOnly), DialogResult.Yes, dlg => shownAgain = true));
                    Assert.False(shownAgain);
                }
                finally { Registry.CurrentUser.DeleteSubKeyTree(keyPath); TMessageDialog.ShowedDialog.Clear(); }
            }
        }

        private class EngineTexts : ResourceManager
        {
            /// <summary>
            /// Only ARG7 has a text, and it has a single placeholder; every other name gets null.
            /// </summary>
            public override string GetString(string name, CultureInfo culture) { return name == "ARG7" ? "Object {0} was not found." : null; }
        }

        [Fact]
        public void EngineErrorCodeWithTildeArgumentsBecomesItsText()
        {
            // The shipped texts are empty, so the embedded resource shows only that the codes are known.
            Assert.Equal("", ErrorCodeTranslator.ErrorCodeToStr(ErrorCodeTranslator.TranslatorDatabaseType.Oracle, "ER01000"));
            // An unknown code, the SQL_Server type or an empty code all give null.
            Assert.Null(ErrorCodeTranslator.ErrorCodeToStr(ErrorCodeTranslator.TranslatorDatabaseType.Oracle, "ER99999"));
            Assert.Null(ErrorCodeTranslator.ErrorCodeToStr(ErrorCodeTranslator.TranslatorDatabaseType.SQL_Server, "ER01000"));
            Assert.Null(ErrorCodeTranslator.ErrorCodeToStr(ErrorCodeTranslator.TranslatorDatabaseType.Oracle, ""));

            // Replaces the static resourceMan of the resource class so that ARG7 has a text; the
            // original is put back in finally because the field is shared.
            FieldInfo manager = typeof(ErrorCodeTranslator).Assembly.GetType("ZenmeMex.MessageBox.rcQSOO_Eng_ErrorExpception")
                .GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
            object shipped = manager.GetValue(null);
            manager.SetValue(null, new EngineTexts());
            try
            {
                Func<string, string> parse = s => ErrorCodeTranslator.TryParseEngineTildeErrorArguments(ErrorCodeTranslator.TranslatorDatabaseType.Oracle, s);
                // Everything after the first tilde fills {0}, so later tildes stay part of the
                // argument, as in "A~B".
                Assert.Equal("Object SCOTT.EMP was not found.", parse("ARG7~SCOTT.EMP"));
                Assert.Equal("Object A~B was not found.", parse("ARG7~A~B"));
                // Without a tilde, the text is returned with its placeholder unfilled.
                Assert.Equal("Object {0} was not found.", parse("ARG7"));
                // An unknown code, a code without the ARG prefix or the SQL_Server type returns
                // the input unchanged.
                Assert.Equal("ARG8~x", parse("ARG8~x"));
                Assert.Equal("ER7~x", parse("ER7~x"));
                Assert.Equal("ARG7~x", ErrorCodeTranslator.TryParseEngineTildeErrorArguments(ErrorCodeTranslator.TranslatorDatabaseType.SQL_Server, "ARG7~x"));
            }
            finally { manager.SetValue(null, shipped); }
        }

        [Fact]
        public void BetaMessageOffersTheResetOnlyForAnExpiredVersionAskedByQAIT()
        {
            // open returns the first label's text and the number of visible buttons.
            Func<string, bool, (string, int)> open = (msg, qait) =>
            {
                using (frmBetaMessage f = new frmBetaMessage(msg, "caption", qait))
                {
                    f.Show();
                    return (All<Label>(f).First().Text, All<Button>(f).Count(b => b.Visible));
                }
            };
            // Only an expired version asked for by QAIT changes the text to the reset message and
            // shows a second button.
            Assert.Equal(("BetaMsgExpiredAndReset", 2), open("BetaMsgVersionExpired", true));
            Assert.Equal(("BetaMsgVersionExpired", 1), open("BetaMsgVersionExpired", false));
            Assert.Equal(("BetaMsgInvalidVersion", 1), open("BetaMsgInvalidVersion", true));
        }
    }
}
