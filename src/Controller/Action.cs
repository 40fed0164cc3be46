using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Controller
{
	/// <summary>
	/// An abstract implementation of the <see cref="IAction"/> interface
	/// </summary>
    public abstract class Action<TMessageIdType> : IAction<TMessageIdType>
    {
		/// <summary>
		/// Reference to the owner <see cref="IFacade"/> instance
		/// </summary>
        protected IFacade<TMessageIdType> OwnerFacade;

		/// <summary>
		/// Constructor
		/// </summary>
        protected Action()
        {
            
        }

        /// <summary>
        /// This method is the invoked action body. This method should also
		/// send a <see cref="IMessage"/> indicating the action execution ended.
        /// </summary>
		/// <param name="message">The message to send</param>
        public abstract void Execute(IMessage<TMessageIdType> message);
        /// <summary>
        /// Bound by the controller layer just before Execute is called.
        /// </summary>
        public void BindOwnerFacade(IFacade<TMessageIdType> facade)
        {
            OwnerFacade = facade;
        }

        /// <summary>
        /// Send a <see cref="IMessage"/> 
        /// </summary>
		/// <param name="message">The message to send</param>
        public virtual void SendMessage(IMessage<TMessageIdType> message)
        {
            // OwnerFacade is null until the action is bound, so sending from a constructor fails.
            OwnerFacade.SendMessage(message);
        }

        /// <summary>
        /// Send a <see cref="IMessage"/>
        /// </summary>
		/// <param name="messageId">The message id</param>
        public virtual void SendMessage(TMessageIdType messageId)
        {
            OwnerFacade.SendMessage(messageId);
        }

        /// <summary>
        /// Send a <see cref="IMessage"/>
        /// </summary>
		/// <param name="messageId">The message id</param>
		/// <param name="data">The additional data to send</param>
        public virtual void SendMessage(TMessageIdType messageId, object data)
        {
            OwnerFacade.SendMessage(messageId,data);
        }
    }
}
