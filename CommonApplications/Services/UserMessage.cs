/*
 * An empty public class: it declares no fields, methods or events.
 */
namespace ZenmeMex.Common.Applications.Services
{
    public class UserMessage
    {
    }
}
