/*
 * Delegate returning an int queue value for a command and a set of engine wrappers.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate int TGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList);
}
