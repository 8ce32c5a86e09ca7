/*
 * Groups four string values that travel together as one argument object; it has no behaviour.
 */
namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class SGAGraphArgument
    {
        public string SetID;
        public string ConnectionProfile;
        public string Database;
        public string Argument;
    }
}
