using System.Linq;

namespace Torritix.Tuning.Common.Business
{
    // This delegate is called when the tab control receive message from engine
    public delegate void TReceiveMessageFromEng(object aCommand, object aMessageSend, string aMessageReturn);
}
