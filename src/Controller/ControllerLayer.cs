using System;
using System.Collections.Generic;
using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Controller
{
	/// <summary>
	/// Controller layer is responsible for establishing relationships between
	/// <see cref="IMessage">IMessages</see> and <see cref="IAction">IActions</see>
	/// </summary>
    public class ControllerLayer<TMessageIdType> :  IControllerLayer<TMessageIdType>
	{
	    /// <summary>
	    /// Action map
	    /// </summary>
	    protected Dictionary<TMessageIdType, Type> actionMap = new Dictionary<TMessageIdType, Type>();

		/// <summary>
		/// Holds a reference to the owner <see cref="IFacade"/> instance
		/// </summary>
        protected IFacade<TMessageIdType> OwnerFacade;

		/// <summary>
		/// Binds this controller layer to its owner facade
		/// </summary>
		/// <param name="facade">The owner facade</param>
        public void BindOwnerFacade(IFacade<TMessageIdType> facade)
        {
            OwnerFacade = facade;
        }

        /// <summary>
        /// Implements <see cref="IMessageListener.ReceiveMessage"/> to execute an <see cref="IAction"/> for a received <see cref="IMessage"/>
        /// </summary>
		/// <param name="message">The received message</param>
        public void ExecuteActionForMessage(IMessage<TMessageIdType> message)
        {
            // A message is handled by at most one action type, the one attached to its id.
			Type actionType;
            actionMap.TryGetValue(message.Id, out actionType);

            if (actionType != null)
            {
                // A new action instance is created for every message, so actions keep no state
                // between messages; the type needs a public parameterless constructor or this
                // throws.
                var actionInstance = Activator.CreateInstance(actionType);
                // A type that does not implement IAction is created and then silently ignored.
                if (actionInstance is IAction<TMessageIdType> action)
                {
                    // The facade is bound before Execute so the action can send messages and reach
                    // providers and views.
                    action.BindOwnerFacade(OwnerFacade);
					action.Execute(message);
                }
            }
        }

        /// <summary>
        /// Attach an action to a <see cref="IMessage"/> 
        /// </summary>
		/// <param name="messageId">The specified message id</param>
		/// <typeparam name="TActionType">The type of the action to attach</typeparam>
        public void AttachActionForMessage<TActionType>(TMessageIdType messageId)
        {
            // Dictionary.Add throws when the id already has an action, so detach first to replace
            // it.
            actionMap.Add(messageId, typeof(TActionType));
            // OwnerFacade must be bound before attaching; the channel ignores the repeated
            // registration of this layer for the same id.
            OwnerFacade.AddMessageListener(messageId, this);
        }

        /// <summary>
        /// Deattach an action from a specific <see cref="IMessage"/>
        /// </summary>
		/// <param name="messageId">The specified message id</param>
        public void DetachActionForMessage(TMessageIdType messageId)
        {
			// Removing an unknown id is a no-op in both the map and the channel.
			actionMap.Remove(messageId);
            OwnerFacade.RemoveMessageListener(messageId, this);
        }

        /// <summary>
        /// Determines if a specific message id has already an action attached
        /// </summary>
		/// <param name="messageId">The specified message id</param>
    	public bool HasActionForMessage(TMessageIdType messageId)
    	{
			return actionMap.ContainsKey(messageId);
    	}

        /// <summary>
        /// Returns the <see cref="ReceiveMessageDelegate"/> of this <see cref="IMessageListener"/>
        /// </summary>
    	public ReceiveMessageDelegate<TMessageIdType> GetReceiveMessageDelegate()
    	{
    		return new ReceiveMessageDelegate<TMessageIdType>(ExecuteActionForMessage);
    	}
	}
}
