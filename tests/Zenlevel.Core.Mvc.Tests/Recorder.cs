using System.Collections.Generic;
using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Tests
{
    /// <summary>
    /// The message ids of the tests
    /// </summary>
    public enum Id
    {
        Ping,
        Pong,
        Other
    }

    /// <summary>
    /// A listener that keeps every message it receives and then runs an optional handler
    /// </summary>
    public class Recorder : IMessageListener<Id>
    {
        /// <summary>
        /// The received messages, in order
        /// </summary>
        public readonly List<IMessage<Id>> Received = new List<IMessage<Id>>();

        /// <summary>
        /// Runs after a message is kept
        /// </summary>
        public System.Action<IMessage<Id>> OnReceive;

        /// <summary>
        /// Returns the handling method
        /// </summary>
        public ReceiveMessageDelegate<Id> GetReceiveMessageDelegate()
        {
            return message =>
            {
                this.Received.Add(message);
                this.OnReceive?.Invoke(message);
            };
        }
    }
}
