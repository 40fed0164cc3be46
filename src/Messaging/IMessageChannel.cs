namespace Zenlevel.Core.Mvc.Messaging
{
    /// <summary>
    /// A medium responsible for handling comunication between message senders 
    /// and message listeners. Hence it logs all <see cref="IMessageListener"/> instances
    /// and passes <see cref="IMessage"/>s to the appropriate message listeners for sender 
    /// controlled message IDs.
    /// </summary>
    public interface IMessageChannel<TMessageIdType>
    {
        /// <summary>
        /// Sends a message
        /// </summary>
        void BroadcastMessage(IMessage<TMessageIdType> message);

        /// <summary>
        /// Adds an <see cref="IMessageListener"/>
        /// </summary>
        /// <param name="messageId">The message id</param>
        /// <param name="listener">The message listener instance</param>
        void AddMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener);

        /// <summary>
        /// Removes an <see cref="IMessageListener"/>
        /// </summary>
        /// <param name="messageId">The message id</param>
        /// <param name="listener">The message listener instance</param>
        bool RemoveMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener);

        /// <summary>
        /// Removes an <see cref="IMessageListener"/>
        /// </summary>
        /// <param name="listener">The message listener instance</param>
        bool RemoveMessageListener(IMessageListener<TMessageIdType> listener);
    }
}
