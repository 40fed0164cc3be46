using System;
using System.Collections.Generic;
using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.View
{
	/// <summary>
	/// ViewLayer is responsible for storing, registering 
	/// and removing <see cref="IView"/>s. It does not provide
	/// any access to <see cref="IMessageChannel"/> specific methods 
	/// like adding or removing <see cref="IMessageListener"/>s or 
	/// broadcasting <see cref="IMessage"/>s.
	/// 
	/// It also includes methods to add and remove <see cref="IView"/>s, 
	/// but they don't just add to and remove form a collection, 
	/// they also establish a relation to the <see cref="ViewLayer"/>.
	/// </summary>
    public class ViewLayer<TMessageIdType> : IViewLayer<TMessageIdType>
    {
        /// <summary>
        /// A reference of the owner <see cref="IFacade"/> instance
        /// </summary>
        protected IFacade<TMessageIdType> OwnerFacade;

        /// <summary>
        /// A dictionary holding all registered views
        /// </summary>
        protected Dictionary<string,IView<TMessageIdType>> viewCollection;

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewLayer()
        {
            this.viewCollection = new Dictionary<string, IView<TMessageIdType>>();
        }

        public void BindOwnerFacade(IFacade<TMessageIdType> facade)
        {
            OwnerFacade = facade;
        }

        /// <summary>
        /// Attach an <see cref="IView"/> to this ViewLayer
        /// </summary>
		/// <param name="view">The view instance to attach</param>
        public void AttachView(IView<TMessageIdType> view)
        {
            // View names must be unique; a duplicate is rejected before any hook runs, leaving the
            // attached view untouched.
            if (this.viewCollection.ContainsKey(view.Name))
            {
                throw new Exception("A view with the name '" + view.Name + "' is already attached!");
            }

            // The facade is bound after OnBeforeAttach, so that hook must not use OwnerFacade;
            // OnAfterAttach runs when the view is both bound and stored.
            view.OnBeforeAttach();
            view.BindOwnerFacade(this.OwnerFacade);
            this.viewCollection.Add(view.Name, view);
            view.OnAfterAttach();
        }

        /// <summary>
        /// Detach an <see cref="IView"/> from this <see cref="ViewLayer"/>
        /// </summary>
		/// <param name="viewName">The name of the <see cref="IView"/> instance to detach</param>
        public IView<TMessageIdType> DetachView(string viewName)
        {
            if (!this.viewCollection.ContainsKey(viewName))
            {
                // Detaching an unknown name is not an error and returns null.
                return null;
            }

        	var view = viewCollection[viewName];
            view.OnBeforeDetach();

            this.viewCollection.Remove(viewName);
			// The view is unsubscribed from every message id so a detached view receives no more
			// messages.
			OwnerFacade.RemoveMessageListener(view);

            // OnAfterDetach runs once the view is out of the collection and the channel.
            view.OnAfterDetach();
            return view;
        }

        /// <summary>
        /// Returns an <see cref="IView"/> instance if found
        /// </summary>
		/// <param name="viewName">The name of the <see cref="IView"/> instance</param>
        public IView<TMessageIdType> FetchView(string viewName)
        {
            IView<TMessageIdType> view;
            this.viewCollection.TryGetValue(viewName, out view);
            return view;
        }

        /// <summary>
        /// Determines of an <see cref="IView"/> with a specific name is attached
        /// </summary>
		/// <param name="viewName">The name of the <see cref="IView"/> instance</param>
        public bool HasView(string viewName)
        {
            return this.viewCollection.ContainsKey(viewName);
        }
    }
}
