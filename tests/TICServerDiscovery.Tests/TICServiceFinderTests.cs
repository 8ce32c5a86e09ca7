/*
 * Runs the discovery program against a test server inside a fresh Linux network namespace, so
 * their multicast traffic stays on that namespace's loopback. The test creates the namespace,
 * turns on loopback with multicast, starts the server with the endpoint JSON, waits for the
 * server's first line of output, runs the finder and checks its output. It always removes the
 * namespace afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class TICServiceFinderTests
{
    // Find through the stand-in TIC server, both inside a network namespace made here: the good endpoints come
    // back comma-joined in order, the announcements with malformed JSON are skipped.
    [Fact]
    public void FindJoinsAnnouncedServersAndSkipsMalformedJson()
    {
        // An 8-hex-digit random suffix, as in "tic001-3f9a0c2b", keeps namespace names apart
        // across runs.
        string ns = "tic001-" + Guid.NewGuid().ToString("N").Substring(0, 8), dir = AppDomain.CurrentDomain.BaseDirectory;
        Run("ip", "netns add " + ns);
        Process server = null;
        try
        {
            foreach (var step in new[] { "link set lo up", "link set lo multicast on", "route add 224.0.0.0/4 dev lo" })
                Run("ip", $"-n {ns} {step}");
            var endpoints = new[] { "{\"a\":{\"schema\":\"http\",\"host\":\"tic1\",\"port\":\"8080\",\"local_path\":\"/tic\"}}",
                "{\"b\":{\"schema\":\"https\",\"host\":\"tic2\",\"port\":\"8443\",\"local_path\":\"/api\"}}",
                "{\"c\":{\"schema\" \"http\"}}", "{\"d\":{\"schema\":\"http\"," }; // malformed: the parser's two kinds of error
            // Each JSON string is wrapped in quotes with its inner quotes backslash-escaped, so it
            // arrives as a single argument.
            server = Start("ip", $"netns exec {ns} mono \"{Path.Combine(dir, "TICServer.exe")}\" " +
                string.Join(" ", endpoints.Select(e => "\"" + e.Replace("\"", "\\\"") + "\"")));
            // Blocks until that line appears, so the finder cannot run before the server listens.
            server.StandardOutput.ReadLine(); // written once it listens
            Assert.Equal("http://tic1:8080/tic,https://tic2:8443/api", Run("ip", $"netns exec {ns} mono \"{Path.Combine(dir, "TICFind.exe")}\"").Trim());
        }
        finally
        {
            if (server != null) { server.Kill(); server.WaitForExit(); }
            Run("ip", "netns del " + ns);
        }
    }

    static Process Start(string file, string args) => Process.Start(new ProcessStartInfo(file, args)
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });

    /// <summary>
    /// Reads stdout to the end before WaitForExit, so a full pipe cannot stall the child. Stderr is
    /// read only to build the failure message.
    /// </summary>
    static string Run(string file, string args)
    {
        using (var p = Start(file, args))
        {
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.True(p.ExitCode == 0, file + " " + args + ": " + p.StandardError.ReadToEnd());
            return output;
        }
    }
}
