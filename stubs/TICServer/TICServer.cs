// Stand-in for the TIC (Toad Intelligence Central) server's WS-Discovery side: answers each WS-Discovery 1.1 Probe
// on UDP multicast (239.255.255.250:3702) with one ProbeMatches listing the endpoints given on the command line.
// Each argument is the JSON of one endpoint; it travels URL-encoded in the path after /discovery/tic/, where
// TICServiceFinder reads it. Hand-written because Mono 6.8's DiscoveryService cannot send its ad-hoc replies
// ("cannot send messages without RemoteEndpointMessageProperty"). Run it only inside a network namespace made for
// the purpose (see the README), never on the machine's network.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Xml.Linq;

static class TICServer
{
    static readonly XNamespace S = "http://www.w3.org/2003/05/soap-envelope", A = "http://www.w3.org/2005/08/addressing",
        D = "http://docs.oasis-open.org/ws-dd/ns/discovery/2009/01";

    static void Main(string[] args)
    {
        var addresses = args.Select(json => "http://" + Dns.GetHostName() + "/discovery/tic/" + HttpUtility.UrlEncode(json)).ToArray();
        var udp = new UdpClient(new IPEndPoint(IPAddress.Any, 3702));
        udp.JoinMulticastGroup(IPAddress.Parse("239.255.255.250"));
        Console.WriteLine("TIC server: {0} endpoint(s) announced", addresses.Length);
        while (true)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            XElement message;
            try { message = XElement.Parse(Encoding.UTF8.GetString(udp.Receive(ref from)).TrimStart('\uFEFF')); }
            catch (System.Xml.XmlException) { continue; }
            var probe = message.Element(S + "Body")?.Element(D + "Probe");
            // These endpoints declare no Types or Scopes, so a Probe asking for any does not match them.
            if (probe == null || probe.Elements().Any(e => e.Name.Namespace == D))
                continue;
            var reply = new XElement(S + "Envelope", new XAttribute(XNamespace.Xmlns + "s", S), new XAttribute(XNamespace.Xmlns + "a", A),
                new XElement(S + "Header",
                    new XElement(A + "Action", new XAttribute(S + "mustUnderstand", 1), D.NamespaceName + "/ProbeMatches"),
                    new XElement(A + "MessageID", "urn:uuid:" + Guid.NewGuid()),
                    new XElement(A + "RelatesTo", (string)message.Element(S + "Header")?.Element(A + "MessageID")),
                    new XElement(A + "To", A.NamespaceName + "/anonymous")),
                new XElement(S + "Body", new XElement(D + "ProbeMatches", addresses.Select(a => new XElement(D + "ProbeMatch",
                    new XElement(A + "EndpointReference", new XElement(A + "Address", a)), new XElement(D + "MetadataVersion", 1))))));
            var data = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
            udp.Send(data, data.Length, from);
        }
    }
}
