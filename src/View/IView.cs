using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.View
{
    /// <summary>
    /// Views can listen to <see cref="IMessage"/>s and can send messages
    /// </summary>
    public interface IView<TMessageIdType> : IMessageListener<TMessageIdType>
    {
        /// <summary>
        /// Called on attach after OnBeforeAttach; OwnerFacade is unset until then.
        /// </summary>
        void BindOwnerFacade(IFacade<TMessageIdType> facade);

        IFacade<TMessageIdType> OwnerFacade { get; }

        /// <summary>
        /// The view name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The view instance
        /// </summary>
        object ViewObject { get; set; }
        
        /// <summary>
        /// Called synchronously for each message id the view registered interest in.
        /// </summary>
        void ReceiveMessage(IMessage<TMessageIdType> message);

        /// <summary>
        /// <see cref="ViewLayer"/> invokes this methods on attaching a <see cref="IView"/>
        /// </summary>
        void OnBeforeAttach();
        /// <summary>
        /// <see cref="ViewLayer"/> invokes this methods on attaching a <see cref="IView"/>
        /// </summary>
        void OnAfterAttach();
        /// <summary>
        /// <see cref="ViewLayer"/> invokes this methods on removing a <see cref="IView"/>
        /// </summary>
        void OnBeforeDetach();
        /// <summary>
        /// <see cref="ViewLayer"/> invokes this methods on removing a <see cref="IView"/>
        /// </summary>
        void OnAfterDetach();
    }
}
