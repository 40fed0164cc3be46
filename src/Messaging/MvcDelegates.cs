using Zenlevel.Core.Mvc.Controller;
using Zenlevel.Core.Mvc.View;

namespace Zenlevel.Core.Mvc.Messaging
{
    /// <summary>
    /// A delegate for handling received messages.
    /// </summary>
    public delegate void ReceiveMessageDelegate<TMessageIdType>(IMessage<TMessageIdType> message); 
}
