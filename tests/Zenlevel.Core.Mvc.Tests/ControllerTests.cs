/*
 * Tests how the facade runs actions for messages. PingAction and StepAction both write into the
 * List<object> that travels as the message data, so each test can read back which action instances
 * ran, in what order, and with which message. TwoStepChain combines two StepActions to check
 * ordering within a chain. The tests cover one action attached for one id, a chain, and a type
 * that is not an action.
 */
using System.Collections.Generic;
using Xunit;
using Zenlevel.Core.Mvc.Controller;
using Zenlevel.Core.Mvc.Messaging;

namespace Zenlevel.Core.Mvc.Tests
{
    public class ControllerTests
    {
        /// <summary>
        /// Logs itself into the message data, then answers with Pong
        /// </summary>
        public class PingAction : Action<Id>
        {
            /// <summary>
            /// The message data must be a List&lt;object&gt;. Adding this lets the test tell
            /// whether two sends were handled by the same instance.
            /// </summary>
            public override void Execute(IMessage<Id> message)
            {
                ((List<object>)message.Data).Add(this);
                // Passing the same data on means the Pong listener receives the log list itself,
                // which the test checks with Assert.Same.
                this.SendMessage(Id.Pong, message.Data);
            }
        }

        /// <summary>
        /// Logs its step and the message into the message data
        /// </summary>
        public class StepAction<TStep> : Action<Id>
        {
            /// <summary>
            /// The step name and then the message object are logged, so the chain test can check
            /// both the order of the steps and that each step saw the same message.
            /// </summary>
            public override void Execute(IMessage<Id> message)
            {
                ((List<object>)message.Data).Add(typeof(TStep).Name);
                ((List<object>)message.Data).Add(message);
            }
        }

        public class First
        {
        }

        public class Second
        {
        }

        public class TwoStepChain : ActionChain<Id>
        {
            public TwoStepChain()
            {
                // The order of these AddAction calls sets the order of the steps in the log:
                // First, then Second.
                this.AddAction<StepAction<First>>();
                this.AddAction<StepAction<Second>>();
            }
        }

        [Fact]
        public void AttachedActionRunsAsNewBoundInstanceForEachMessageUntilDetached()
        {
            var facade = new Facade<Id>();
            var pongs = new Recorder();
            facade.AddMessageListener(Id.Pong, pongs);
            facade.AttachActionForMessage<PingAction>(Id.Ping);
            Assert.True(facade.HasActionForMessage(Id.Ping));

            var log = new List<object>();
            facade.SendMessage(Id.Ping, log);
            facade.SendMessage(Id.Ping, log);

            Assert.Equal(2, log.Count);
            Assert.IsType<PingAction>(log[0]);
            // Different instances at positions 0 and 1 show that each message was handled by a
            // newly created action.
            Assert.NotSame(log[0], log[1]);
            Assert.Equal(2, pongs.Received.Count);
            Assert.Same(log, pongs.Received[0].Data);

            facade.DetachActionForMessage(Id.Ping);
            Assert.False(facade.HasActionForMessage(Id.Ping));
            // With the action detached, this send adds nothing, so the count stays at 2.
            facade.SendMessage(Id.Ping, log);
            Assert.Equal(2, log.Count);
        }

        [Fact]
        public void ActionChainRunsItsActionsInOrderWithTheSameMessageOnEverySend()
        {
            var facade = new Facade<Id>();
            facade.AttachActionForMessage<TwoStepChain>(Id.Ping);

            var log = new List<object>();
            var first = new Message<Id>(Id.Ping, log);
            var second = new Message<Id>(Id.Ping, log);
            facade.SendMessage(first);
            facade.SendMessage(second);

            // Trace: the first send logs "First", first, "Second", first. The second send repeats
            // this pattern with second. That gives eight entries.
            Assert.Equal(new object[] { "First", first, "Second", first, "First", second, "Second", second }, log);
        }

        [Fact]
        public void NonActionTypeIsIgnoredAndMessageWithoutListenerIsDropped()
        {
            var facade = new Facade<Id>();
            // First does not derive from Action, so attaching it has no effect on Ping.
            facade.AttachActionForMessage<First>(Id.Ping);
            var listener = new Recorder();
            facade.AddMessageListener(Id.Ping, listener);

            facade.SendMessage(Id.Ping);
            // No listener or action exists for Other, so this send reaches nothing.
            facade.SendMessage(Id.Other);

            Assert.Single(listener.Received);
        }
    }
}
