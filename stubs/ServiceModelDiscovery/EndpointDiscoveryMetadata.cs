// Stand-in for System.ServiceModel.Discovery.EndpointDiscoveryMetadata: the address of one discovered endpoint.
namespace System.ServiceModel.Discovery
{
    public class EndpointDiscoveryMetadata
    {
        public EndpointAddress Address { get; set; }
    }
}
