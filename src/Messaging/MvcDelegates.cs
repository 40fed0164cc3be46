namespace Zenlevel.Core.Mvc.Messaging
{
    /// <summary>
    /// A delegate for handling received messages.
    /// </summary>
    public delegate void ReceiveMessageDelegate<TMessageIdType>(IMessage<TMessageIdType> message); 
}
