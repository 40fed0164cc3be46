/*
 * LoggingProvider records each lifecycle hook and whether OwnerFacade was set when it ran.
 * ModelTests attaches one, looks it up by name, sends through it and detaches it. It then compares
 * the hook log against the expected order.
 */
using System.Collections.Generic;
using Xunit;
using Zenlevel.Core.Mvc.Model;

namespace Zenlevel.Core.Mvc.Tests
{
    /// <summary>
    /// Logs its hooks, with whether it is bound then
    /// </summary>
    public class LoggingProvider : DataProvider<Id>
    {
        /// <summary>
        /// The hooks run, in order
        /// </summary>
        public readonly List<string> Log = new List<string>();

        public LoggingProvider(string name) : base(name)
        {
        }

        public override void OnBeforeAttach()
        {
            // OwnerFacade is still null here, so the entry reads "bound False".
            this.Log.Add("before attach, bound " + (this.OwnerFacade != null));
        }

        public override void OnAfterAttach()
        {
            // By the after-attach hook the facade is set, so the entry reads "bound True".
            this.Log.Add("after attach, bound " + (this.OwnerFacade != null));
        }

        public override void OnBeforeDetach()
        {
            this.Log.Add("before detach");
        }

        public override void OnAfterDetach()
        {
            this.Log.Add("after detach");
        }
    }

    public class ModelTests
    {
        [Fact]
        public void AttachedProviderIsFoundWithItsDataAndSendsUntilDetached()
        {
            var facade = new Facade<Id>();
            var provider = new LoggingProvider("items");
            // Data set before attaching is kept and returned by FetchDataProvider.
            provider.Data = new[] { "apples" };
            var listener = new Recorder();
            facade.AddMessageListener(Id.Ping, listener);

            facade.AttachDataProvider(provider);
            Assert.True(facade.HasDataProvider("items"));
            Assert.Same(provider, facade.FetchDataProvider("items"));
            Assert.Equal(new[] { "apples" }, facade.FetchDataProvider("items").Data);

            // A message sent by an attached provider reaches the facade's listeners with its data.
            provider.SendMessage(Id.Ping, "changed");
            Assert.Equal("changed", Assert.Single(listener.Received).Data);

            // Detaching returns the removed provider and runs the two detach hooks, which appear
            // last in the log.
            Assert.Same(provider, facade.DetachDataProvider("items"));
            Assert.False(facade.HasDataProvider("items"));
            Assert.Equal(new[] { "before attach, bound False", "after attach, bound True", "before detach", "after detach" }, provider.Log);
        }
    }
}
