using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Controller
{
	/// <summary>
	/// An action is the invoked function in respone to a message.
	/// This service is accessable within the action for communication, <see cref="IDataProvider"/> access and more.
	/// </summary>
    public interface IAction<TMessageIdType>
    {
        /// <summary>
        /// Runs once per created instance; the instance is not reused for later messages.
        /// </summary>
        void Execute(IMessage<TMessageIdType> message);
        /// <summary>
        /// Called before Execute so the action can reach the facade.
        /// </summary>
        void BindOwnerFacade(IFacade<TMessageIdType> facade);
    }
}
