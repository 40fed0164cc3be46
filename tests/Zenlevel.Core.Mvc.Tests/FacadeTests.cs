/*
 * Tests a facade built from caller-supplied layers, and what happens on duplicate attaches and on
 * detaching unknown names. The first test checks that providers given to ModelLayer are bound to
 * the facade. It then checks that binding a new channel redirects the facade's sends away from the
 * listeners it already had.
 */
using Xunit;
using Zenlevel.Core.Mvc.Controller;
using Zenlevel.Core.Mvc.Messaging;
using Zenlevel.Core.Mvc.Model;
using Zenlevel.Core.Mvc.View;

namespace Zenlevel.Core.Mvc.Tests
{
    public class FacadeTests
    {
        [Fact]
        public void FacadeFromCustomLayersBindsGivenProvidersAndUsesTheBoundChannel()
        {
            var provider = new LoggingProvider("items");
            var model = new ModelLayer<Id>(new IDataProvider<Id>[] { provider });
            var facade = new Facade<Id>(model, new ViewLayer<Id>(), new ControllerLayer<Id>());
            var listener = new Recorder();
            facade.AddMessageListener(Id.Ping, listener);

            // The provider was only handed to ModelLayer, yet its send reaches the facade's
            // listener, so the facade bound it.
            provider.SendMessage(Id.Ping);
            Assert.Single(listener.Received);

            var channel = new MessageChannel<Id>();
            var channelListener = new Recorder();
            channel.AddMessageListener(Id.Ping, channelListener);
            facade.BindMessageChannel(channel);
            facade.SendMessage(Id.Ping);

            // The old listener still holds one message, so after BindMessageChannel the send went
            // only to the new channel.
            Assert.Single(listener.Received);
            Assert.Single(channelListener.Received);
        }

        [Fact]
        public void DuplicatesThrowAndUnknownDetachesReturnNull()
        {
            var facade = new Facade<Id>();
            facade.AttachActionForMessage<ControllerTests.PingAction>(Id.Ping);
            // A second action for the same id is rejected with ArgumentException.
            Assert.Throws<System.ArgumentException>(() => facade.AttachActionForMessage<ControllerTests.PingAction>(Id.Ping));

            facade.AttachView(new LoggingView("main"));
            var duplicate = new LoggingView("main");
            // Assert.Throws matches the exact type, so a duplicate view name throws a plain
            // Exception.
            Assert.Throws<System.Exception>(() => facade.AttachView(duplicate));
            // An empty log shows that none of the duplicate's hooks ran before the throw.
            Assert.Empty(duplicate.Log);

            // Detaching an unknown name returns null instead of throwing.
            Assert.Null(facade.DetachView("unknown"));
            Assert.Null(facade.DetachDataProvider("unknown"));
        }
    }
}
