/*
 * Exercises module messaging between queues, the temp-file hand-off of SQL with an external
 * caller, and the assembly loader that keeps loads out of the calling domain. The messaging tests
 * share one static Main queue. Its message callback defers to OnOpenModule, so each test assigns
 * that delegate before sending. The command-line tests install a request decoder once, write
 * numbered request files, and poll until the processor has consumed them and recorded the caller's
 * handle in a per-module ini file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Integration;

/// <summary>The main form's part in module messaging: it answers OpenModule by creating the module's queue.</summary>
public class MessageQueueTests
{
    /// <summary>
    /// Built once for the class. Its first callback handles messages that reach Main and passes
    /// only the message text to whatever OnOpenModule holds at that moment.
    /// </summary>
    static readonly TMessageQueue Main;
    /// <summary>
    /// Read inside the lambda rather than captured at construction, so reassigning it in a test
    /// changes Main's behaviour without rebuilding the queue.
    /// </summary>
    static Func<string, string> OnOpenModule;

    static MessageQueueTests()
    {
        Main = new TMessageQueue(TMessageLocation.Main, (cmd, send, msg) => OnOpenModule(msg), (cmd, obj) => null);
    }

    [Fact]
    public void Message_to_an_unregistered_module_makes_Main_open_it_then_reaches_it()
    {
        string asked = null, received = null;
        // Acts as the main form: it records the open request, constructs an Analyzer queue so that
        // location has a receiver, and replies Complete. The assertions show that this reply lets
        // the pending Hello message go on to the new queue.
        OnOpenModule = msg =>
        {
            asked = msg;
            new TMessageQueue(TMessageLocation.Analyzer, (c, s, m) => { received = m; return "done"; }, (c, o) => null);
            return "<OpenModule>Complete</OpenModule>";
        };

        // With true the test reads received and MessageReturn straight after the call. The last
        // test passes false and has to poll instead.
        Main.InsertMessageToQueue(TMessageLocation.Analyzer, "<Hello/>", null, null, true);

        Assert.Equal("<OpenModule>Analyzer</OpenModule>", asked);
        Assert.Equal("<Hello/>", received);
        // MessageReturn on the sending queue holds the receiving handler's result, here the
        // Analyzer lambda's "done".
        Assert.Equal("done", Main.MessageReturn);
    }

    [Fact]
    public void Opening_fails_unless_Main_replies_Complete_and_for_locations_without_a_module()
    {
        int asked = 0;
        // Every open request is answered Failed, so no SingleSQLab receiver appears and the send
        // throws. The count shows Main was asked exactly once.
        OnOpenModule = msg => { asked++; return "<OpenModule>Failed</OpenModule>"; };
        Assert.ThrowsAny<Exception>(() => Main.SendMessageImmediately(TMessageLocation.SingleSQLab, null, null, "x"));
        Assert.Equal(1, asked);

        // A location with no module to open never reaches Main.
        Assert.ThrowsAny<Exception>(() => Main.SendMessageImmediately(TMessageLocation.None, null, null, "x"));
        // Still one, so the None send threw without running Main's callback.
        Assert.Equal(1, asked);
    }

    [Fact]
    public void Closing_one_module_leaves_the_queues_of_the_others_working()
    {
        string received = null;
        // The Scanner queue is disposed before anything is sent to Inspector, checking that one
        // queue's disposal does not stop delivery to another.
        var closing = new TMessageQueue(TMessageLocation.Scanner, (c, s, m) => "", (c, o) => null);
        var staying = new TMessageQueue(TMessageLocation.Inspector, (c, s, m) => { received = m; return "ok"; }, (c, o) => null);
        closing.Dispose();

        staying.InsertMessageToQueue(TMessageLocation.Inspector, "<Hi/>", null, null, true);

        Assert.Equal("<Hi/>", received);
        Assert.Equal("ok", staying.MessageReturn);
    }

    [Fact]
    public void A_module_answering_a_message_may_send_through_its_own_queue_and_wait()
    {
        var received = new System.Collections.Concurrent.ConcurrentQueue<string>();
        TMessageQueue queue = null;
        // queue is assigned before any message is handled, so the handler can capture it and post
        // through it.
        queue = new TMessageQueue(TMessageLocation.Outlines, (c, s, m) =>
        {
            received.Enqueue(m);
            if (m == "<First/>")
                queue.InsertMessageToQueue(TMessageLocation.Outlines, "<Second/>", null, null, true);
            return "";
        }, (c, o) => null);

        // false returns without waiting, so the loop polls up to 100 times at 50 ms each, about
        // five seconds, until two messages have arrived.
        queue.InsertMessageToQueue(TMessageLocation.Outlines, "<First/>", null, null, false);
        for (int i = 0; i < 100 && received.Count < 2; i++)
            Thread.Sleep(50);

        Assert.Equal(new[] { "<First/>", "<Second/>" }, received.ToArray());
    }
}

/// <summary>An external caller (QAIT) hands SQL over in a temp XML file and gets the result back the same way.</summary>
public class CmdLineProcessorTests
{
    /// <summary>
    /// Runs once before any test in the class and sets a static hook, so the decoder stays
    /// installed for every later request in the process.
    /// </summary>
    static CmdLineProcessorTests()
    {
        // The host decodes the request file and names the module that serves it.
        TCmdLineProcessor.DecodeCmdLineXML = file => TCmdLineProcessor.LABOPT_PREFIX + XDocument.Load(file).Root.Element("ModuleID").Value;
    }

    /// <summary>
    /// Replies share the QSO7 prefix with requests. Callers take a snapshot before and after to
    /// isolate the file just written.
    /// </summary>
    static string[] ReturnFiles() => Directory.GetFiles(Path.GetTempPath(), "QSO7*.xml");

    /// <summary>Writes the caller's request file and hands its number over as message 1027 does; waits until it is read.</summary>
    static void Request(string module, string handle, string callerData)
    {
        // Random.Next excludes its upper bound, so numbers run 10000 to 99998. The processor is
        // given only this number and must find QSO7<number>.xml in the temp directory by itself.
        int number = new Random().Next(10000, 99999);
        string request = Path.GetTempPath() + "QSO7" + number + ".xml";
        string ini = Path.GetTempPath() + TCmdLineProcessor.LABOPT_PREFIX + module + ".ini";
        new XElement("QAIT", new XElement("ModuleID", module),
            new XElement("Command", new XElement("Handle", handle), new XElement("CallerData", callerData))).Save(request);
        TCmdLineProcessor.ParseQAITXml(number);
        // Waits until the request file is gone, the ini exists and it contains "=" plus this
        // handle. Timing out leaves the request file in place and fails the next assertion.
        for (int i = 0; i < 100 && (File.Exists(request) || !File.Exists(ini) || !File.ReadAllText(ini).Contains("=" + handle)); i++)
            Thread.Sleep(50);
        Assert.False(File.Exists(request));
    }

    [Fact]
    public void Caller_request_is_read_and_its_handle_and_data_come_back_with_the_returned_SQL()
    {
        // Eight random hex characters keep the module id, and with it the ini name, unique per
        // run.
        string module = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string ini = Path.GetTempPath() + TCmdLineProcessor.LABOPT_PREFIX + module + ".ini";
        // Holds a newline, an equals sign, an ampersand and angle brackets, so the round trip
        // covers XML escaping and characters that matter in ini lines.
        string callerData = "line1\nkey=value & <tag>";
        try
        {
            Request(module, "4141", "old");
            Request(module, "4242", callerData); // a second request from the caller replaces the first
            Assert.True(TCmdLineProcessor.QAITRequest);

            var before = ReturnFiles();
            // Must create exactly one new reply file, since Single below throws on none or
            // several. The reply carries the handle from the latest request, 4242.
            TCmdLineProcessor.ReturnSQL(new QAITReturnDataRequest
            {
                FromModule = TMessageLocation.SQLab, ModuleID = module, TabHandle = "",
                RetType = QAITReturnType.OnReturnSQL, ReturnData = "select 1 from dual"
            });
            string reply = ReturnFiles().Except(before).Single();
            try
            {
                var root = XDocument.Load(reply).Root;
                Assert.Equal("ReturnSQL", root.Name.LocalName);
                Assert.Equal("4242", root.Element("Handle").Value);
                // Values are HTML-decoded after XML parsing, so the reply encodes them on top of
                // ordinary XML escaping.
                Assert.Equal("select 1 from dual", System.Net.WebUtility.HtmlDecode(root.Element("SQLText").Value));
                Assert.Equal(callerData, System.Net.WebUtility.HtmlDecode(root.Element("CallerData").Value));
                Assert.EndsWith(root.Element("FileNumber").Value + ".xml", reply);
            }
            finally { File.Delete(reply); }

            // Removing the module's entries leaves no ini file behind, as the next assertion
            // requires.
            TCmdLineProcessor.RemoveQAITiniEntries(TCmdLineProcessor.LABOPT_PREFIX + module);
            Assert.False(File.Exists(ini));
        }
        finally
        {
            // Covers a failure before RemoveQAITiniEntries. File.Delete does not throw when the
            // file is already gone.
            File.Delete(ini);
        }
    }

    [Fact]
    public void A_request_whose_file_is_gone_is_logged_and_the_program_goes_on()
    {
        int number = new Random().Next(10000, 99999);
        // Guarantees no file exists for this number, so DoQAITRequest has to handle the missing
        // file without throwing.
        File.Delete(Path.GetTempPath() + "QSO7" + number + ".xml");

        Assert.Null(Record.Exception(() => TCmdLineProcessor.DoQAITRequest(number)));
    }

    [Fact]
    public void Module_ids_get_the_prefix_of_their_kind_and_generated_ids_count_up()
    {
        // Tuning lab, scanner and plan-guide locations prefix the id with oq_, sc_ and ol_. Main
        // has no prefix and yields an empty string.
        Assert.Equal("oq_7", TCmdLineProcessor.GetModuleID(TMessageLocation.SQLsvr_TuningLab, "7"));
        Assert.Equal("sc_7", TCmdLineProcessor.GetModuleID(TMessageLocation.SQLsvr_Scanner, "7"));
        Assert.Equal("ol_7", TCmdLineProcessor.GetModuleID(TMessageLocation.SQLsvr_ManagePlanGuides, "7"));
        Assert.Equal("", TCmdLineProcessor.GetModuleID(TMessageLocation.Main, "7"));
        // The two calls differ only in the prefix argument. The check parses everything after the
        // first three characters, so if the first result gives 12 the second must give 13.
        string first = TCmdLineProcessor.UpdateModuleIDArray("lab", TBaseCommon.ProductModule.TOAD, TCmdLineProcessor.LABOPT_PREFIX);
        string second = TCmdLineProcessor.UpdateModuleIDArray("lab", TBaseCommon.ProductModule.TOAD, "");
        Assert.Equal(int.Parse(first.Substring(3)) + 1, int.Parse(second.Substring(3)));
    }
}

/// <summary>An assembly loaded through the loader stays in the loader's own domain, so unloading that domain releases it.</summary>
public class DisposableAssemblyLoaderTests
{
    [Fact]
    public void Loaded_assembly_is_not_loaded_into_the_calling_domain()
    {
        string path = Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "System.Data.OracleClient.dll");
        using (var loader = new DisposableAssemblyLoader())
        {
            var loaded = loader.LoadAssembly(path);
            Assert.StartsWith("System.Data.OracleClient,", loaded.ToString());
        }
        // After Dispose, the current domain has no assembly with that simple name, so the load
        // happened outside it.
        Assert.DoesNotContain(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "System.Data.OracleClient");
    }
}
