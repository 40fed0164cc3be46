using System.Collections.Generic;

namespace Zenlevel.Core.Mvc.Model
{
	/// <summary>
	/// Manages <see cref="IDataProvider"/>s
	/// </summary>
    public class ModelLayer<TMessageIdType> : IModelLayer<TMessageIdType>
    {
        /// <summary>
        /// A reference to the owner <see cref="IFacade"/>
        /// </summary>
        protected IFacade<TMessageIdType> OwnerFacade;

        /// <summary>
        /// The <see cref="Dictionary{TKey,TValue}"/> instance holding all <see cref="IDataProvider"/>s
        /// </summary>
        protected Dictionary<string,IDataProvider<TMessageIdType>> providerCollection;

        /// <summary>
        /// Constructor
        /// </summary>
        public ModelLayer()
        {
            this.providerCollection = new Dictionary<string, IDataProvider<TMessageIdType>>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
		/// <param name="providers">A collection of <see cref="IDataProvider"/> instances</param>
        public ModelLayer(IEnumerable<IDataProvider<TMessageIdType>> providers)
        {
            // A duplicate name in the sequence throws part way through, leaving the earlier
            // providers attached.
            this.providerCollection = new Dictionary<string, IDataProvider<TMessageIdType>>();
            foreach (var provider in providers)
            {
                // No facade is bound yet here; BindOwnerFacade hands it on to these providers.
                this.AttachDataProvider(provider);
            }
        }

        public void BindOwnerFacade(IFacade<TMessageIdType> facade)
        {
            OwnerFacade = facade;
            // Providers already held, such as those given to the constructor, get the facade too.
            foreach (var provider in this.providerCollection.Values)
            {
                provider.BindOwnerFacade(facade);
            }
        }

        /// <summary>
        /// Attach a <see cref="IDataProvider"/> to this <see cref="ModelLayer"/>
        /// </summary>
		/// <param name="provider">The <see cref="IDataProvider"/> instance to attach</param>
        public void AttachDataProvider(IDataProvider<TMessageIdType> provider)
        {
            // OwnerFacade is bound only after OnBeforeAttach, so that hook cannot send messages.
            provider.OnBeforeAttach();
            provider.BindOwnerFacade(this.OwnerFacade);
            // Dictionary.Add throws on a duplicate name; the provider's OnBeforeAttach and binding
            // have already run by then.
            this.providerCollection.Add(provider.Name, provider);
            provider.OnAfterAttach();
        }

        /// <summary>
        /// Removes an <see cref="IDataProvider"/> from the <see cref="ModelLayer"/>
        /// </summary>
		/// <param name="providerName">The name of the <see cref="IDataProvider.Name">IDataProviders name</see> property</param>
        public IDataProvider<TMessageIdType> DetachDataProvider(string providerName)
        {
            // Unknown names return null and call no hooks.
            IDataProvider<TMessageIdType> provider = null;
            this.providerCollection.TryGetValue(providerName, out provider);

            if (provider != null)
            {
                provider.OnBeforeDetach();
                // Unlike views, a provider is not removed from any message channel on detach.
                this.providerCollection.Remove(providerName);
                provider.OnAfterDetach();
            }
            return provider;
        }

        /// <summary>
        /// Fetches an <see cref="IDataProvider"/> from the <see cref="ModelLayer"/>
        /// </summary>
		/// <param name="providerName">The name of the <see cref="IDataProvider.Name">IDataProviders name</see> property</param>
        public IDataProvider<TMessageIdType> FetchDataProvider(string providerName)
        {
            IDataProvider<TMessageIdType> provider = null;
            this.providerCollection.TryGetValue(providerName, out provider);

            return provider;
        }

        /// <summary>
        /// Determines if the <see cref="ModelLayer"/> includes a specific <see cref="IDataProvider"/>
        /// </summary>
		/// <param name="providerName">The name of the <see cref="IDataProvider.Name">IDataProviders name</see> property</param>
        public bool HasDataProvider(string providerName)
        {
            return this.providerCollection.ContainsKey(providerName);
        }
	}
}
