namespace Zenlevel.Core.Mvc.View
{
	/// <summary>
	/// ViewLayer is responsible for storing, registering 
	/// and removing <see cref="IView"/>s. 
	/// 
	/// Responsible for creation and destruction of the respective <see cref="IView">IViews</see>.
	/// </summary>
    public interface IViewLayer<TMessageIdType>
    {
        /// <summary>
        /// Establishes a bond between this view-layer to the facade
        /// </summary>
        /// <param name="facade">The facade to which it should be bonded</param>
        void BindOwnerFacade(IFacade<TMessageIdType> facade);

        /// <summary>
        /// Attaches an <see cref="IView"/>
        /// </summary>
        void AttachView(IView<TMessageIdType> view);

        /// <summary>
        /// Detaches a specific <see cref="IView"/> 
        /// </summary>
        /// <param name="viewName">Name of the <see cref="IView"/></param>
        IView<TMessageIdType> DetachView(string viewName);

        /// <summary>
        /// Fetches an <see cref="IView"/>
        /// </summary>
        /// <param name="viewName">Name of the <see cref="IView"/></param>
		/// <returns>Returns the <see cref="IView"/> instance if found</returns>
        IView<TMessageIdType> FetchView(string viewName);

        /// <summary>
        /// Determines if a specific <see cref="IView"/> is attached
        /// </summary>
        /// <param name="viewName">The of the <see cref="IView"/></param>
        bool HasView(string viewName);
    }
}
