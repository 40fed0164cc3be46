namespace Zenlevel.Core.Mvc.Model
{
    /// <summary>
    /// Contains all <see cref="IDataProvider"/> classes
    /// </summary>
    public interface IModelLayer<TMessageIdType>
    {
        /// <summary>
        /// Established a bond between this model-layer the owner facade
        /// </summary>
        void BindOwnerFacade(IFacade<TMessageIdType> facade);
        
        /// <summary>
        /// This method attaches a specific <see cref="IDataProvider"/>
        /// </summary>
        /// <param name="provider">The specific <see cref="IDataProvider"/> instance</param>
        void AttachDataProvider(IDataProvider<TMessageIdType> provider);

        /// <summary>
        /// This method removes a <see cref="IDataProvider"/> with a given name
        /// </summary>
        /// <param name="providerName">Name of the <see cref="IDataProvider"/></param>
        /// <returns>The aquired <see cref="IDataProvider">instance</see></returns>
        IDataProvider<TMessageIdType> DetachDataProvider(string providerName);

        /// <summary>
        /// This method returns a <see cref="IDataProvider"/> with a given name
        /// </summary>
        /// <param name="providerName">Name of the <see cref="IDataProvider"/></param>
        /// <returns>The aquired <see cref="IDataProvider">provider</see></returns>
        IDataProvider<TMessageIdType> FetchDataProvider(string providerName);

        /// <summary>
        /// Determines if an <see cref="IDataProvider"/> is attached
        /// </summary>
        /// <param name="providerName">Name of the <see cref="IDataProvider"/></param>
        bool HasDataProvider(string providerName);
    }
}
