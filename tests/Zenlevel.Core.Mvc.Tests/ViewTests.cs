/*
 * LoggingView records its lifecycle hooks and every message it receives. It registers interest in
 * Ping and Other once attached. ViewTests sends Ping, Other and Pong, and then two more messages
 * after detaching. The log must show only the interested messages received between attaching and
 * detaching.
 */
using System.Collections.Generic;
using Xunit;
using Zenlevel.Core.Mvc.Messaging;
using Zenlevel.Core.Mvc.View;

namespace Zenlevel.Core.Mvc.Tests
{
    /// <summary>
    /// Logs its hooks, with whether it is bound then, and the messages it receives
    /// </summary>
    public class LoggingView : View<Id>
    {
        /// <summary>
        /// The hooks run and messages received, in order
        /// </summary>
        public readonly List<string> Log = new List<string>();

        public LoggingView(string name) : base(name)
        {
        }

        public override void OnBeforeAttach()
        {
            this.Log.Add("before attach, bound " + (this.OwnerFacade != null));
        }

        public override void OnAfterAttach()
        {
            // This reads OwnerFacade and calls HasView, so it relies on the view being bound and
            // already stored when the hook runs; the log records "stored True".
            this.Log.Add("after attach, bound " + (this.OwnerFacade != null) + ", stored " + this.OwnerFacade.HasView(this.Name));
            // Interest is registered only here, so the view never receives Pong.
            this.AddMessageInterest(Id.Ping);
            this.AddMessageInterest(Id.Other);
        }

        public override void OnBeforeDetach()
        {
            this.Log.Add("before detach");
        }

        public override void OnAfterDetach()
        {
            this.Log.Add("after detach");
        }

        public override void ReceiveMessage(IMessage<Id> message)
        {
            this.Log.Add("received " + message.Id);
        }
    }

    public class ViewTests
    {
        [Fact]
        public void AttachedViewReceivesItsInterestsAndSendsUntilDetached()
        {
            var facade = new Facade<Id>();
            var view = new LoggingView("main");
            var pongs = new Recorder();
            facade.AddMessageListener(Id.Pong, pongs);

            facade.AttachView(view);
            Assert.Same(facade, view.OwnerFacade);
            Assert.True(facade.HasView("main"));
            Assert.Same(view, facade.FetchView("main"));

            facade.SendMessage(Id.Ping);
            facade.SendMessage(Id.Other);
            // Pong is not among the view's interests, so no "received Pong" entry appears.
            facade.SendMessage(Id.Pong);
            // A view's own send reaches the facade's Pong listener. It lands at index 1 because
            // the send just before it came first.
            view.SendMessage(Id.Pong, "from view");
            Assert.Equal("from view", pongs.Received[1].Data);

            Assert.Same(view, facade.DetachView("main"));
            Assert.False(facade.HasView("main"));
            // After detaching, these sends add nothing to the view's log.
            facade.SendMessage(Id.Ping);
            facade.SendMessage(Id.Other);

            Assert.Equal(new[]
            {
                "before attach, bound False",
                "after attach, bound True, stored True",
                "received Ping",
                "received Other",
                "before detach",
                "after detach"
            }, view.Log);
        }
    }
}
