namespace Zenlevel.Core.Mvc.Model
{
	/// <summary>
	/// A data provider acts primarily as a container for a specific dataset
	/// plus it allows simple access to the dataset via two accessor methods.
	///
	/// A data provider can be access via the <see cref="IFacade">facade</see>
	/// </summary>
    public interface IDataProvider<TMessageIdType>
    {
        /// <summary>
        /// Called by the model layer on attach, after OnBeforeAttach and before OnAfterAttach.
        /// </summary>
        void BindOwnerFacade(IFacade<TMessageIdType> facade);

        /// <summary>
        /// The data-providers name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The dataset, can be any kind of object
        /// </summary>
        object Data { get; set; }

        /// <summary>
        /// <see cref="ModelLayer"/> invokes this methods on attaching a <see cref="IDataProvider"/>
        /// </summary>
        void OnBeforeAttach();
        /// <summary>
        /// <see cref="ModelLayer"/> invokes this methods on attaching a <see cref="IDataProvider"/>
        /// </summary>
        void OnAfterAttach();
        /// <summary>
        /// <see cref="ModelLayer"/> invokes this methods on removing a <see cref="IDataProvider"/>
        /// </summary>
        void OnBeforeDetach();
        /// <summary>
        /// <see cref="ModelLayer"/> invokes this methods on removing a <see cref="IDataProvider"/>
        /// </summary>
        void OnAfterDetach();
    }
}
