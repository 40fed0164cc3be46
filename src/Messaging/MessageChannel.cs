using System.Collections.Generic;
using System.Linq;

namespace Zenlevel.Core.Mvc.Messaging
{
    /// <summary>
    /// Channel to log message listeners and to pass messages to the appropriate listeners
    /// </summary>
    /// <typeparam name="TMessageIdType">The type of the enum for message IDs</typeparam>
    public class MessageChannel<TMessageIdType> : IMessageChannel<TMessageIdType>
    {
        /// <summary>
        /// A dictionary to log all message listener
        /// </summary>
        private readonly IDictionary<TMessageIdType, IList<IMessageListener<TMessageIdType>>> listenerMap = new Dictionary<TMessageIdType, IList<IMessageListener<TMessageIdType>>>();

        /// <summary>
        /// Send a message to all registered message listeners
        /// </summary>
        /// <param name="message">The message to send</param>
        public void BroadcastMessage(IMessage<TMessageIdType> message)
        {
            // A message id with no registered listener is dropped without error.
            if (this.listenerMap.ContainsKey(message.Id))
            {
                // The listeners are copied first so a handler may add or remove listeners for this
                // id while the loop runs without invalidating the enumeration; changes take effect
                // from the next broadcast.
                var listeners = new List<IMessageListener<TMessageIdType>>(this.listenerMap[message.Id]);
                foreach (var listener in listeners)
                {
                    // The delegate is fetched on every broadcast, so a listener decides at call
                    // time which method handles the message.
                    var singleDelegate = listener.GetReceiveMessageDelegate();
                    singleDelegate(message);
                }
            }
        }

        /// <summary>
        /// Add a message listener for a specific message id
        /// </summary>
        /// <param name="messageId">The message id</param>
        /// <param name="listener">The message listener</param>
        public void AddMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener)
        {
            // The list for an id is created lazily on the first listener and removed again when it
            // empties.
            if (!this.listenerMap.ContainsKey(messageId))
            {
                this.listenerMap[messageId] = new List<IMessageListener<TMessageIdType>>();
            }
            // A listener is stored at most once per id, so adding it twice still delivers each
            // message to it only once.
            if (!this.listenerMap[messageId].Contains(listener))
            {
                this.listenerMap[messageId].Add(listener);
            }
        }

        /// <summary>
        /// Remove a message listener for a specific message id if registered
        /// </summary>
        /// <param name="messageId">The message id</param>
        /// <param name="listener">The message listener</param>
        /// <returns>True if a matching binding was found</returns>
        public bool RemoveMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener)
        {
            var hasMatch = false;
            if (this.listenerMap.ContainsKey(messageId))
            {
                hasMatch = this.listenerMap[messageId].Remove(listener);
                // Empty lists are dropped so that a key present in the map always means at least
                // one listener.
                if (this.listenerMap[messageId].Count < 1)
                {
                    this.listenerMap.Remove(messageId);
                }
            }
            return hasMatch;
        }

        /// <summary>
        /// Remove a message listener independent of the associated message id
        /// </summary>
        /// <param name="listener">The listener to unregister</param>
        /// <returns>True if a matching binding was found</returns>
        public bool RemoveMessageListener(IMessageListener<TMessageIdType> listener)
        {
            var hasMatch = false;

            // The keys are copied to an array because entries may be removed from the map inside
            // the loop.
            foreach (var messageId in this.listenerMap.Keys.ToArray())
            {
                var listeners = this.listenerMap[messageId];
                if (listeners.Contains(listener))
                {
                    listeners.Remove(listener);
                    hasMatch = true;

                    if (listeners.Count < 1)
                    {
                        this.listenerMap.Remove(messageId);
                    }
                }
            }
            return hasMatch;
        }
    }
}
