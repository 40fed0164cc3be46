namespace Zenlevel.Core.Mvc.Messaging
{
    /// <summary>
    /// Used for listening on a message
    /// </summary>
    public interface IMessageListener<TMessageIdType>
    {
        /// <summary>
        /// Returns the handling method
        /// </summary>
        ReceiveMessageDelegate<TMessageIdType> GetReceiveMessageDelegate();        
    }
}
