using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Controller
{
    /// <summary>
	/// A action-layer is responsible for establishing relationships between
	/// messages and <see cref="IAction"/> instances.
	/// 
	/// An <see cref="IAction"/> is the invoked function resulting from a message.
	/// </summary>
    public interface IControllerLayer<TMessageIdType> : IMessageListener<TMessageIdType>
    {
        /// <summary>
        /// Binds this action layer to an owner facade, in case it has not done it by now
        /// </summary>
        void BindOwnerFacade(IFacade<TMessageIdType> facade);

        /// <summary>
		/// Implements <see cref="IMessageListener.ReceiveMessage"/> to execute an <see cref="IAction"/> for a received <see cref="IMessage"/>.
		/// </summary>
		/// <param name="message">The message</param>
        void ExecuteActionForMessage(IMessage<TMessageIdType> message);

        /// <summary>
        /// Attach an action to a <see cref="IMessage"/>
        /// </summary>
        void AttachActionForMessage<TActionType>(TMessageIdType messageId);

        /// <summary>
        /// Deattach an action from a <see cref="IMessage"/>
        /// </summary>
        void DetachActionForMessage(TMessageIdType messageId);

        /// <summary>
		/// Determines if a <see cref="IMessage"/> id already has an <see cref="IAction "/>attached. 
		/// </summary>
        bool HasActionForMessage(TMessageIdType messageId);
    }
}
