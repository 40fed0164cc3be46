using Zenlevel.Core.Mvc.Controller;
using Zenlevel.Core.Mvc.Messaging;
using Zenlevel.Core.Mvc.Model;
using Zenlevel.Core.Mvc.View;

namespace Zenlevel.Core.Mvc
{
	/// <summary>
	/// High-level interface to the mvc-implementation, includes methods for handling
	/// messages, instances of <see cref="IView"/>, <see cref="IDataProvider"/> and <see cref="IAction"/>
	/// </summary>
    public class Facade<TMessageIdType> : IFacade<TMessageIdType>
	{
        /// <summary>
        /// Holds a reference to the <see cref="IMessageChannel"/> instance
        /// </summary>
	    protected IMessageChannel<TMessageIdType> messageChannel;

        /// <summary>
        /// Holds a reference to the <see cref="IModelLayer"/> instance
        /// </summary>
        protected IModelLayer<TMessageIdType> modelLayer;

        /// <summary>
        /// Holds a reference to the <see cref="IViewLayer"/> instance
        /// </summary>
        protected IViewLayer<TMessageIdType> viewLayer;

        /// <summary>
        /// Holds a reference to the <see cref="IControllerLayer"/> instance
        /// </summary>
        protected IControllerLayer<TMessageIdType> controllerLayer;

		/// <summary>
		/// Constructor
		/// </summary>
        public Facade()
        {
            // The default constructor builds the standard layers; use the other constructor to
            // supply custom ones.
            this.modelLayer = new ModelLayer<TMessageIdType>();
            this.viewLayer = new ViewLayer<TMessageIdType>();
            this.controllerLayer = new ControllerLayer<TMessageIdType>();

            // Layers are bound to this facade before anything is attached, because attach calls
            // hand the layer's facade on to views, providers and actions.
            this.modelLayer.BindOwnerFacade(this);
            this.viewLayer.BindOwnerFacade(this);
            this.controllerLayer.BindOwnerFacade(this);

            // The channel is bound last; any messaging done by the layers during construction
            // would find no channel yet.
            this.BindMessageChannel(new MessageChannel<TMessageIdType>());
        }

        /// <summary>
        /// Constructor
        /// </summary>
		/// <param name="modelLayer">The type of the model layer</param>
		/// <param name="viewLayer">The type of the view layer</param>
		/// <param name="controllerLayer">The type of the controller layer</param>
        public Facade(IModelLayer<TMessageIdType> modelLayer, IViewLayer<TMessageIdType> viewLayer, IControllerLayer<TMessageIdType> controllerLayer)
		{
		    // The supplied layers are taken as they are and rebound to this facade, replacing any
		    // earlier owner.
		    this.modelLayer = modelLayer;
		    this.viewLayer = viewLayer;
		    this.controllerLayer = controllerLayer;

            this.modelLayer.BindOwnerFacade(this); 
            this.viewLayer.BindOwnerFacade(this);
            this.controllerLayer.BindOwnerFacade(this);

            // A fresh empty channel is always created, so registrations from a previously used
            // channel are not carried over.
            this.BindMessageChannel(new MessageChannel<TMessageIdType>());
		}

        /// <summary>
        /// Binds a <see cref="IMessageChannel"/> to this facade
        /// </summary>
		/// <param name="channel">The message channel to bind</param>
        public void BindMessageChannel(IMessageChannel<TMessageIdType> channel)
        {
            // Replacing the channel discards all current listener registrations, including those
            // of views and the controller layer.
            this.messageChannel = channel;
        }

        /// <summary>
        /// Add a <see cref="IMessageListener"/> for a specific <see cref="IMessage"/>
        /// </summary>
		/// <param name="messageId">The specific message</param>
		/// <param name="listener">The message listener to add</param>
        public void AddMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener)
        {
			// Registering the same listener twice for one id has no further effect.
			messageChannel.AddMessageListener(messageId, listener);
        }

        /// <summary>
        /// Removes a <see cref="IMessageListener"/> from a specific <see cref="IMessage"/>
        /// </summary>
		/// <param name="messageId">The specific message</param>
		/// <param name="listener">The message listener to remove</param>
		/// <returns>True if the specific binding was found</returns>
        public bool RemoveMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener)
        {
			return messageChannel.RemoveMessageListener(messageId, listener);
        }

        /// <summary>
        /// Removes a <see cref="IMessageListener"/> from any <see cref="IMessage"/>
        /// </summary>
		/// <param name="listener">The message listener to remove</param>
		/// <returns>True if the specific binding was fouund</returns>
		public bool RemoveMessageListener(IMessageListener<TMessageIdType> listener)
		{
			return messageChannel.RemoveMessageListener(listener);
		}

        /// <summary>
        /// Send a message
        /// </summary>
		/// <param name="message">The message to send</param>
        public void SendMessage(IMessage<TMessageIdType> message)
        {
            // Delivery is synchronous: this returns only after every listener and action for the
            // id has run.
            messageChannel.BroadcastMessage(message);
        }

        /// <summary>
        /// Send a message
        /// </summary>
		/// <param name="messageId">The message id representing the specific message</param>
        public void SendMessage(TMessageIdType messageId)
        {
            // The message built here carries no data.
            this.SendMessage(new Message<TMessageIdType>(messageId));
        }

        /// <summary>
        /// Send a message
        /// </summary>
		/// <param name="messageId">The message id representing the specific message</param>
		/// <param name="data">Additional information to send with the message</param>
        public void SendMessage(TMessageIdType messageId, object data)
        {
			this.SendMessage(new Message<TMessageIdType>(messageId, data));
        }

        /// <summary>
        /// Attach data provider
        /// </summary>
		/// <param name="provider">The <see cref="IDataProvider"/> instance to attach</param>
        public void AttachDataProvider(IDataProvider<TMessageIdType> provider)
        {
            // Fails with an exception when a provider of the same name is already attached.
            this.modelLayer.AttachDataProvider(provider);
        }

        /// <summary>
        /// Detach a <see cref="IDataProvider"/>
        /// </summary>
        /// <param name="providerName">The name of the <see cref="IDataProvider"/></param>
        /// <returns>A detached or null</returns>
        public IDataProvider<TMessageIdType> DetachDataProvider(string providerName)
        {
            // Returns null when no provider with this name is attached.
            return this.modelLayer.DetachDataProvider(providerName);
        }

        /// <summary>
        /// Returns a <see cref="IDataProvider"/> if one or null
        /// </summary>
		/// <param name="providerName">The name of the <see cref="IDataProvider"/> instance</param>
        public IDataProvider<TMessageIdType> FetchDataProvider(string providerName)
        {
            return this.modelLayer.FetchDataProvider(providerName);
        }

        /// <summary>
        /// Determines if an <see cref="IDataProvider"/> was found for a specific provider name
        /// </summary>
        /// <param name="providerName">The name of the <see cref="IDataProvider"/> instance</param>
        public bool HasDataProvider(string providerName)
        {
            return this.modelLayer.HasDataProvider(providerName);
        }

        /// <summary>
        /// Attach an action to a message
        /// </summary>
		/// <param name="messageId">The message id</param>
		/// <typeparam name="TActionType">The <see cref="IAction"/> to attach</typeparam>
        public void AttachActionForMessage<TActionType>(TMessageIdType messageId)
        {
            // Throws when the id already has an action attached.
            this.controllerLayer.AttachActionForMessage<TActionType>(messageId);
        }

        /// <summary>
        /// Deattach an actions for a message
        /// </summary>
		/// <param name="messageId">The message id</param>
        public void DetachActionForMessage(TMessageIdType messageId)
        {
            this.controllerLayer.DetachActionForMessage(messageId);
        }

        /// <summary>
        /// Determines if a specific message for an action exists
        /// </summary>
		/// <param name="messageId">The message id</param>
        public bool HasActionForMessage(TMessageIdType messageId)
        {
			return this.controllerLayer.HasActionForMessage(messageId);
        }

        /// <summary>
        /// Attach an <see cref="IView"/> 
        /// </summary>
		/// <param name="view">The view instance to attach</param>
        public void AttachView(IView<TMessageIdType> view)
        {
            // Throws when a view with the same name is already attached.
            this.viewLayer.AttachView(view);
        }

        /// <summary>
        /// Remove an <see cref="IView"/>
        /// </summary>
        /// <param name="viewName">The name of the view instance to remove</param>
        /// <returns>The detached view instance or null</returns>
        public IView<TMessageIdType> DetachView(string viewName)
        {
            // Also removes the view from every message id it listened to.
            return this.viewLayer.DetachView(viewName);
        }

        /// <summary>
        /// Returns a specific <see cref="IView"/>
        /// </summary>
		/// <param name="viewName">The name of the view instance</param>
        public IView<TMessageIdType> FetchView(string viewName)
        {
            return viewLayer.FetchView(viewName);
        }

        /// <summary>
        /// Determines if a specific view instance exists
        /// </summary>
        /// <param name="viewName">The name of the view instance</param>
        public bool HasView(string viewName)
        {
            return viewLayer.HasView(viewName);
        }
	}
}
