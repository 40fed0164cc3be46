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
    public interface IFacade<TMessageIdType>
    {
        /// <summary>
        /// Binds a <see cref="IMessageChannel"/> specific implementation to the
        /// <see cref="IFacade"/> instance
        /// </summary>
        void BindMessageChannel(IMessageChannel<TMessageIdType> channel);

        /// <summary>
        /// Add a <see cref="IMessageListener"/> for a named message
        /// </summary>
        void AddMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener);

        /// <summary>
        /// Remove a <see cref="IMessageListener"/> for a named message
        /// </summary>
        bool RemoveMessageListener(TMessageIdType messageId, IMessageListener<TMessageIdType> listener);

        /// <summary>
		/// Remove a <see cref="IMessageListener"/> for for all named messages
		/// </summary>
		bool RemoveMessageListener(IMessageListener<TMessageIdType> listener);

        /// <summary>
        /// Send a <see cref="IMessage"/> 
        /// </summary>
        /// <param name="message">The message to send</param>
        void SendMessage(IMessage<TMessageIdType> message);

        /// <summary>
        /// Send a <see cref="IMessage"/>
        /// </summary>
        /// <param name="messageId">The message id</param>
        void SendMessage(TMessageIdType messageId);

        /// <summary>
        /// Send a <see cref="IMessage"/>
        /// </summary>
        /// <param name="messageId">The message id</param>
        /// <param name="data">The additional data to send</param>
        void SendMessage(TMessageIdType messageId, object data);

        /// <summary>
        /// Attach an <see cref="IDataProvider"/>
        /// </summary>
        void AttachDataProvider(IDataProvider<TMessageIdType> provider);

        /// <summary>
        /// Remove an <see cref="IDataProvider"/>
        /// </summary>
        /// <param name="providerName">Name of the <see cref="IDataProvider"/></param>
        IDataProvider<TMessageIdType> DetachDataProvider(string providerName);

        /// <summary>
        /// Returns an <see cref="IDataProvider"/>
        /// </summary>
        /// <param name="providerName">Name of the <see cref="IDataProvider"/></param>
        IDataProvider<TMessageIdType> FetchDataProvider(string providerName);

        /// <summary>
        /// Determines if an <see cref="IDataProvider"/> with the specific name is available
        /// </summary>
        /// <param name="providerName">Name of the <see cref="IDataProvider"/></param>
        bool HasDataProvider(string providerName);

        /// <summary>
        /// Attach an <see cref="IAction"/> for a specific message
        /// </summary>
        /// <typeparam name="TActionType">The <see cref="IAction"/> to attach</typeparam>
        void AttachActionForMessage<TActionType>(TMessageIdType messageId);

        /// <summary>
        /// Remove an <see cref="IAction"/> for a specific message
        /// </summary>
        void DetachActionForMessage(TMessageIdType messageId);
        
        /// <summary>
        /// Determines if an <see cref="IAction"/> is attached to a specific message id
        /// </summary>
        bool HasActionForMessage(TMessageIdType messageId);

        /// <summary>
        /// Attach an <see cref="IView"/> 
        /// </summary>
        void AttachView(IView<TMessageIdType> view);

        /// <summary>
        /// Remove an <see cref="IView"/>
        /// </summary>
        /// <param name="viewName">The name of the <see cref="IView"/> instance to detach</param>
        IView<TMessageIdType> DetachView(string viewName);

        /// <summary>
        /// Returns an <see cref="IView"/>
        /// </summary>
        /// <param name="viewName">The name of the <see cref="IView"/> instance to return</param>
        IView<TMessageIdType> FetchView(string viewName);

        /// <summary>
        /// Determines if an <see cref="IView"/> with the specific name is available
        /// </summary>
        bool HasView(string viewName);
    }
}
