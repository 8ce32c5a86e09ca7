/*
 * Finds servers on the local network through WS-Discovery over UDP, decodes a JSON description
 * from each matching endpoint's URL path, and returns the server URLs as one comma-separated
 * string. Find is the entry point and delegates to FindService, which probes and parses; the
 * latest list is also kept in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.Web;
using System.ServiceModel.Channels;

namespace Quest.ToadBI.TICServerDiscovery
{
    public class TICServiceFinder
    {
        /// <summary>
        /// Only endpoints whose path contains this segment are used; it is removed before decoding,
        /// leaving the URL-encoded JSON.
        /// </summary>
        private static readonly string PREFIX = "/discovery/tic/";
        private static List<string> _finderResult;

        public static void Find([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string servers)
        {
            servers = "";
            _finderResult = FindService();
            if (_finderResult != null)
            {
                servers = string.Join(",", _finderResult);
            }
        }

        private static List<string> FindService()
        {
            List<string> servers = new List<string>();
            DiscoveryClient client = new DiscoveryClient(new UdpDiscoveryEndpoint());
            // An empty FindCriteria matches any contract, so every responder comes back and is
            // filtered by path below.
            FindResponse response = client.Find(new FindCriteria());
            client.Close();
            if (response.Endpoints.Count == 0)
                return servers;
            String sInUrlString;
            Dictionary<string, Dictionary<string, string>> ticServer;
            string oneServer;
            foreach (var endpoint in response.Endpoints)
            {
                if (endpoint.Address.Uri.LocalPath.IndexOf(PREFIX) != -1)
                {
                    sInUrlString = HttpUtility.UrlDecode(endpoint.Address.Uri.LocalPath.Replace(PREFIX, ""));
                    ticServer = null;
                    try
                    {
                        // The JSON must be an object of objects of strings; if parsing throws, the
                        // endpoint is skipped.
                        ticServer = new JavaScriptSerializer().Deserialize<Dictionary<string, Dictionary<string, string>>>(sInUrlString);
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    if (ticServer == null)
                        continue;
                    foreach (var pair in ticServer)
                    {
                        if (pair.Value == null)
                            continue;
                        string schema, host, port, localPath;
                        // All four keys are required, or the entry is dropped.
                        if (!pair.Value.TryGetValue("schema", out schema) ||
                            !pair.Value.TryGetValue("host", out host) ||
                            !pair.Value.TryGetValue("port", out port) ||
                            !pair.Value.TryGetValue("local_path", out localPath))
                            continue;
                        oneServer = string.Format("{0}://{1}:{2}{3}", schema, host, port, localPath);
                        Uri parsedServer;
                        // Entries that do not form an absolute URI are skipped.
                        if (!Uri.TryCreate(oneServer, UriKind.Absolute, out parsedServer))
                            continue;
                        servers.Add(oneServer);
                    }
                }
            }
            return servers;
        }

    }

}
