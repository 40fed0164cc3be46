namespace Zenlevel.Core.Mvc.Messaging
{
	/// <summary>
	/// A generic Message contract.
	/// </summary>
    /// <typeparam name="TMessageIdType">Typically an enum type for manging the message id's.</typeparam>
    public interface IMessage<TMessageIdType>
    {
        /// <summary>
        /// The message id.
        /// </summary>
        TMessageIdType Id { get; }

        /// <summary>
        /// Holds additional data.
        /// </summary>
        object Data { get; set; }
    }
}
