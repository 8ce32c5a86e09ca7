namespace Torritix.Tuning.Common.Business
{
    // This delegate is called when is calling in Windows message context.
    public delegate object TExecuteInUI(object aObject, object bObject);    
}
