using System;
using System.Collections.Generic;
using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Controller
{
    /// <summary>
    /// Represnets an abstract action chain
    /// </summary>
    public abstract class ActionChain<TMessageIdType> : IAction<TMessageIdType>
    {
        /// <summary>
        /// Holds a reference to the owner <see cref="IFacade"/> instance
        /// </summary>
        protected IFacade<TMessageIdType> OwnerFacade;

        /// <summary>
        /// Action types queued by AddAction, run in insertion order.
        /// </summary>
        private readonly IList<Type> actions;

        /// <summary>
        /// Constructor
        /// </summary>
        protected ActionChain()
        {
            this.actions = new List<Type>();
        }

        /// <summary>
        /// Executes the action chain, hence is executes every registered action one after another.
        /// It executes the actions in the order they are added using the AddAction method
        /// </summary>
        public void Execute(IMessage<TMessageIdType> message)
        {
            // Each action is removed after it runs, so a chain instance executes its actions once;
            // a second Execute does nothing.
            while (this.actions.Count > 0)
            {
                var currentActionType = this.actions[0];
                // Each step needs a public parameterless constructor; a type that is not an
                // IAction is skipped but still removed.
                var actionInstance = Activator.CreateInstance(currentActionType);

                if (actionInstance is IAction<TMessageIdType> action)
                {
                    action.BindOwnerFacade(OwnerFacade);
                    // Every step receives the same message the chain was started with.
                    action.Execute(message);
                }

                this.actions.RemoveAt(0);
            }
        }

        public void BindOwnerFacade(IFacade<TMessageIdType> facade)
        {
            OwnerFacade = facade;
        }

        /// <summary>
        /// Add an actions to the action chain
        /// </summary>
        /// <typeparam name="TActionType">The type of the action to add</typeparam>
        protected void AddAction<TActionType>()
        {
           this.actions.Add(typeof(TActionType));
        }
    }
}
