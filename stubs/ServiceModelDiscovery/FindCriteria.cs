// Stand-in for System.ServiceModel.Discovery.FindCriteria: how long a Find waits for answers (20 s by default).
namespace System.ServiceModel.Discovery
{
    public class FindCriteria
    {
        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(20);
    }
}
