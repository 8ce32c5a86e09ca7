/*
 * Result kinds of an integration call, with None as the default value.
 */
namespace Torritix.Tuning.Common.Business.Integration
{
    public enum QAITReturnType
    {
        None,
        OnReturnSQL,
        OnRunScript,
        OnOpenScript,
        OnAnalyzeObject        
    }
}
