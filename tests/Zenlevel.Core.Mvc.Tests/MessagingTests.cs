/*
 * Tests listener delivery. One test covers routing by id, delivery order, and removal from one id
 * or from every id. The other checks that listeners added or removed during a broadcast only count
 * from the next broadcast.
 */
using System.Linq;
using Xunit;
using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Tests
{
    public class MessagingTests
    {
        [Fact]
        public void ListenerReceivesMessagesOfItsIdInOrderUntilRemoved()
        {
            var facade = new Facade<Id>();
            var listener = new Recorder();
            var other = new Recorder();
            facade.AddMessageListener(Id.Ping, listener);
            facade.AddMessageListener(Id.Pong, listener);
            facade.AddMessageListener(Id.Other, other);

            // A prebuilt message reaches listeners as the same instance, which is checked at index
            // 0 below.
            var sent = new Message<Id>(Id.Ping, "first");
            facade.SendMessage(sent);
            Assert.Single(listener.Received);
            // Sending with no data gives the delivered message null data, as the Data check below
            // expects.
            facade.SendMessage(Id.Pong);
            facade.SendMessage(Id.Ping, "third");

            Assert.Same(sent, listener.Received[0]);
            Assert.Equal(new[] { Id.Ping, Id.Pong, Id.Ping }, listener.Received.Select(m => m.Id));
            Assert.Equal(new object[] { "first", null, "third" }, listener.Received.Select(m => m.Data));
            Assert.Empty(other.Received);

            // Removal returns true only when the listener was registered for that id, so the
            // second call returns false.
            Assert.True(facade.RemoveMessageListener(Id.Ping, listener));
            Assert.False(facade.RemoveMessageListener(Id.Ping, listener));
            facade.SendMessage(Id.Ping);
            Assert.Equal(3, listener.Received.Count);

            // The overload without an id removes the listener from every id it has left, so the
            // Pong listener is gone as well.
            Assert.True(facade.RemoveMessageListener(listener));
            Assert.False(facade.RemoveMessageListener(listener));
            facade.SendMessage(Id.Pong);
            Assert.Equal(3, listener.Received.Count);
        }

        [Fact]
        public void ListenersChangedDuringBroadcastTakeEffectFromTheNextOne()
        {
            var facade = new Facade<Id>();
            var leaving = new Recorder();
            var joining = new Recorder();
            var staying = new Recorder();
            // While being delivered the first Ping, leaving removes itself and adds joining.
            leaving.OnReceive = message =>
            {
                facade.RemoveMessageListener(Id.Ping, leaving);
                facade.AddMessageListener(Id.Ping, joining);
            };
            facade.AddMessageListener(Id.Ping, leaving);
            facade.AddMessageListener(Id.Ping, staying);

            facade.SendMessage(Id.Ping);
            Assert.Single(leaving.Received);
            Assert.Single(staying.Received);
            // joining got nothing and staying still got the message, so this broadcast used the
            // listener set from before the change.
            Assert.Empty(joining.Received);

            facade.SendMessage(Id.Ping);
            Assert.Single(leaving.Received);
            Assert.Equal(2, staying.Received.Count);
            // On the next broadcast the change applies: leaving is skipped and joining receives.
            Assert.Single(joining.Received);
        }
    }
}
