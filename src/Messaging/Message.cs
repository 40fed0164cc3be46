namespace Zenlevel.Core.Mvc.Messaging
{
    /// <summary>
    /// A generic abstract message
    /// </summary>
    /// <typeparam name="TMessageIdType">The type of the message id</typeparam>
    public class Message<TMessageIdType> : IMessage<TMessageIdType>
    {
        /// <summary>
        /// The id is fixed at construction; only Data can change after sending.
        /// </summary>
        public TMessageIdType Id { get { return id; } }
        private readonly TMessageIdType id;

        public object Data { get; set; }
        
        public Message(TMessageIdType messageId)
        {
            this.id = messageId;
        }

        public Message(TMessageIdType messageId, object data)
        {
            this.id = messageId;
            // Data stays settable, so any listener may change it for those that run after it.
            Data = data;
        }
    }
}
