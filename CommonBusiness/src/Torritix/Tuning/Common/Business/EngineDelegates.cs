namespace Torritix.Tuning.Common.Business
{
    //This delegate is called when there is a event.
    public delegate void EngineEventHandler(string aXml);
}
