using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.View
{
    /// <summary>
    /// An abstract view
    /// </summary>
    public abstract class View<TMessageIdType> : IView<TMessageIdType>
    {
        public const string NAME = "View";
        
        /// <summary>
        /// Set when the view is attached; null before that, so message interest can only be added
        /// after attachment.
        /// </summary>
        public IFacade<TMessageIdType> OwnerFacade { get; protected set; }

        public string Name { get; protected set;}

        public object ViewObject { get; set;}

        /// <summary>
        /// Views built this way all share the name "View", so only one of them can be attached at a
        /// time.
        /// </summary>
        public View() : this(NAME, null)
	    {
	    }

        public View(string viewName) : this(viewName,null)
        {
            
        }

        public View(string viewName, object viewObject)
        {
	        // A null name falls back to NAME.
	        Name = viewName ?? NAME;
            ViewObject = viewObject;
            // Runs from the base constructor, before derived constructor bodies and before any
            // facade is bound.
            InitializeView();
        }


        protected virtual void InitializeView() { }

        /// <summary>
        /// Add a <see cref="IMessageListener"/> for a specific id
        /// </summary>
        public void AddMessageInterest(TMessageIdType messageId)
        {
			// Requires the view to be attached, since OwnerFacade is null before that.
			OwnerFacade.AddMessageListener(messageId, this);
        }

        /// <summary>
        /// Removes a <see cref="IMessageListener"/> for a specific id
        /// </summary>
        public void RemoveMessageInterest(TMessageIdType messageId)
        {
			OwnerFacade.RemoveMessageListener(messageId, this);
        }

        public void BindOwnerFacade(IFacade<TMessageIdType> facade)
        {
            OwnerFacade = facade;
        }

        /// <summary>
        /// Recevies a <see cref="IMessage"/> for a specific id, in case the id was added
        /// </summary>
		/// <param name="message">The messag to receive</param>
        public virtual void ReceiveMessage(IMessage<TMessageIdType> message)
        {
        }

        /// <summary>
        /// Send a <see cref="IMessage"/> 
        /// </summary>
		/// <param name="message">The message to send</param>
        public void SendMessage(IMessage<TMessageIdType> message)
        {
            OwnerFacade.SendMessage(message);
        }

        /// <summary>
        /// Send a <see cref="IMessage"/>
        /// </summary>
		/// <param name="messageId">The message id</param>
        public void SendMessage(TMessageIdType messageId)
        {
			OwnerFacade.SendMessage(messageId);
        }

        /// <summary>
        /// Send a <see cref="IMessage"/>
        /// </summary>
		/// <param name="messageId">The message id</param>
		/// <param name="data">The additional data to send</param>
        public void SendMessage(TMessageIdType messageId, object data)
        {
			OwnerFacade.SendMessage(messageId, data);
        }

        public virtual void OnBeforeAttach()
        {
        }

        public virtual void OnAfterAttach()
        {
        }

        public virtual void OnBeforeDetach()
        {
        }

        public virtual void OnAfterDetach()
        {
        }

        public ReceiveMessageDelegate<TMessageIdType> GetReceiveMessageDelegate()
        {
            // The virtual method is bound, so a derived override is what receives the messages.
            return new ReceiveMessageDelegate<TMessageIdType>(this.ReceiveMessage);
        }
    }
}
