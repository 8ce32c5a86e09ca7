// Stand-in for System.ServiceModel.Discovery.DiscoveryClient (client side of WS-Discovery 1.1 ad-hoc Probe over
// UDP multicast). Mono 6.8's own DiscoveryClient never receives an answer: its ClientBase(InstanceContext,
// ServiceEndpoint) builds a plain ChannelFactory, so the duplex callback loop that would take ProbeMatches never runs.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace System.ServiceModel.Discovery
{
    public class DiscoveryClient
    {
        static readonly XNamespace S = "http://www.w3.org/2003/05/soap-envelope", A = "http://www.w3.org/2005/08/addressing",
            D = "http://docs.oasis-open.org/ws-dd/ns/discovery/2009/01";
        readonly UdpDiscoveryEndpoint endpoint;
        readonly UdpClient udp = new UdpClient(AddressFamily.InterNetwork);

        public DiscoveryClient(UdpDiscoveryEndpoint endpoint) { this.endpoint = endpoint; }

        // Sends one Probe to the group and gathers every ProbeMatch that answers it until the criteria's Duration ends.
        public FindResponse Find(FindCriteria criteria)
        {
            string id = "urn:uuid:" + Guid.NewGuid();
            var probe = new XElement(S + "Envelope", new XAttribute(XNamespace.Xmlns + "s", S), new XAttribute(XNamespace.Xmlns + "a", A),
                new XElement(S + "Header",
                    new XElement(A + "Action", new XAttribute(S + "mustUnderstand", 1), D.NamespaceName + "/Probe"),
                    new XElement(A + "MessageID", id),
                    new XElement(A + "ReplyTo", new XElement(A + "Address", A.NamespaceName + "/anonymous")),
                    new XElement(A + "To", new XAttribute(S + "mustUnderstand", 1), "urn:docs-oasis-open-org:ws-dd:ns:discovery:2009:01")),
                new XElement(S + "Body", new XElement(D + "Probe")));
            byte[] data = Encoding.UTF8.GetBytes(probe.ToString(SaveOptions.DisableFormatting));
            Uri group = endpoint.MulticastAddress;
            udp.Send(data, data.Length, new IPEndPoint(IPAddress.Parse(group.Host), group.Port));

            var response = new FindResponse();
            var seen = new HashSet<string>();
            DateTime end = DateTime.UtcNow + criteria.Duration;
            for (TimeSpan left; (left = end - DateTime.UtcNow) > TimeSpan.Zero;)
            {
                udp.Client.ReceiveTimeout = Math.Max(1, (int)left.TotalMilliseconds);
                var from = new IPEndPoint(IPAddress.Any, 0);
                XElement reply;
                try { reply = XElement.Parse(Encoding.UTF8.GetString(udp.Receive(ref from)).TrimStart('\uFEFF')); }
                catch (SocketException) { break; }
                catch (Xml.XmlException) { continue; }
                XElement header = reply.Element(S + "Header");
                // Over UDP each message may come more than once; only answers to this Probe count.
                if ((string)header?.Element(A + "RelatesTo") != id || !seen.Add((string)header.Element(A + "MessageID")))
                    continue;
                foreach (XElement match in reply.Element(S + "Body")?.Element(D + "ProbeMatches")?.Elements(D + "ProbeMatch") ?? new XElement[0])
                    response.Endpoints.Add(new EndpointDiscoveryMetadata { Address = new EndpointAddress((string)match.Element(A + "EndpointReference").Element(A + "Address")) });
            }
            return response;
        }

        public void Close() { udp.Close(); }
    }
}
