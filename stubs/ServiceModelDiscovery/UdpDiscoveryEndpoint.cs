// Stand-in for System.ServiceModel.Discovery.UdpDiscoveryEndpoint: the WS-Discovery multicast group and port.
namespace System.ServiceModel.Discovery
{
    public class UdpDiscoveryEndpoint
    {
        public static readonly Uri DefaultIPv4MulticastAddress = new Uri("soap.udp://239.255.255.250:3702/");

        public Uri MulticastAddress { get; } = DefaultIPv4MulticastAddress;
    }
}
