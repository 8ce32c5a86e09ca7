// Stand-in for System.ServiceModel.Discovery.FindResponse: the endpoints a Find gathered.
using System.Collections.ObjectModel;

namespace System.ServiceModel.Discovery
{
    public class FindResponse
    {
        public Collection<EndpointDiscoveryMetadata> Endpoints { get; } = new Collection<EndpointDiscoveryMetadata>();
    }
}
