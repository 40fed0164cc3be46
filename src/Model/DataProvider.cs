using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Model
{
	/// <summary>
	/// An abstract implementation of the <see cref="IDataProvider"/> interface
	/// </summary>
    public abstract class DataProvider<TMessageIdType> : IDataProvider<TMessageIdType>
    {
		/// <summary>
		/// Reference to the owner <see cref="IFacade"/> instance
		/// </summary>
        protected IFacade<TMessageIdType> OwnerFacade;
        /// <summary>
        /// Fixed at construction and used as the key in the model layer.
        /// </summary>
        private readonly string name;
        private object data;

        /// <summary>
        /// Implements the <see cref="IDataProvider.Name"/> property
        /// </summary>
		/// <value>
		/// Used by <see cref="ModelLayer"/> to log <see cref="IDataProvider"/> instances
		/// </value>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Implements the <see cref="IDataProvider.Data"/> property
        /// </summary>
        public object Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The provider name</param>
        protected DataProvider(string name)
        {
            this.name = name;
            // Initialize runs from the base constructor, before any derived constructor body, so
            // overrides see derived fields still at their defaults.
            this.Initialize();
        }

        /// <summary>
        /// Hook for derived providers; called once during construction, before any facade is bound.
        /// </summary>
        protected virtual void Initialize()
        {

        }

        /// <summary>
        /// Send a <see cref="IMessage"/> 
        /// </summary>
		/// <param name="message">The message to send</param>
        public virtual void SendMessage(IMessage<TMessageIdType> message)
        {
            // Valid only after the provider has been attached, since OwnerFacade is null before
            // that.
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
		/// <param name="messageData">The additional data to send</param>
        public virtual void SendMessage(TMessageIdType messageId, object messageData)
        {
            OwnerFacade.SendMessage(messageId,messageData);
        }

        public void BindOwnerFacade(IFacade<TMessageIdType> facade)
        {
            OwnerFacade = facade;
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
    }
}
