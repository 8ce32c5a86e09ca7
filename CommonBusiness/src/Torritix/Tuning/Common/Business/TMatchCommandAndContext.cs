/*
 * Delegate deciding whether two command-and-context pairs match.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate bool TMatchCommandAndContext(object aCommand1, object aCommand2, object aContext1, object aContext2);
}
