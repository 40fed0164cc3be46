using System.Collections.Generic;
using Zenlevel.Core.Mvc;
using Zenlevel.Core.Mvc.Controller;
using Zenlevel.Core.Mvc.Messaging;
using Zenlevel.Core.Mvc.Model;
using Zenlevel.Core.Mvc.View;

/// <summary>
/// The message ids of the example
/// </summary>
public enum MessageId
{
    Add,
    Changed
}

/// <summary>
/// Holds the list of items
/// </summary>
public class ItemProvider : DataProvider<MessageId>
{
    /// <summary>
    /// The provider name
    /// </summary>
    public const string NAME = "Items";

    /// <summary>
    /// Constructor
    /// </summary>
    public ItemProvider() : base(NAME)
    {
        this.Data = new List<string>();
    }
}

/// <summary>
/// Appends the message data to the items and tells that they changed
/// </summary>
public class AddItemAction : Action<MessageId>
{
    /// <summary>
    /// Appends the item
    /// </summary>
    public override void Execute(IMessage<MessageId> message)
    {
        var items = (List<string>)this.OwnerFacade.FetchDataProvider(ItemProvider.NAME).Data;
        items.Add((string)message.Data);
        this.SendMessage(MessageId.Changed);
    }
}

/// <summary>
/// Prints the items whenever they change
/// </summary>
public class ItemView : View<MessageId>
{
    /// <summary>
    /// Constructor
    /// </summary>
    public ItemView() : base("Items")
    {
    }

    /// <summary>
    /// Registers interest in changes once attached
    /// </summary>
    public override void OnAfterAttach()
    {
        this.AddMessageInterest(MessageId.Changed);
    }

    /// <summary>
    /// Prints the items
    /// </summary>
    public override void ReceiveMessage(IMessage<MessageId> message)
    {
        var items = (List<string>)this.OwnerFacade.FetchDataProvider(ItemProvider.NAME).Data;
        System.Console.WriteLine("Items: " + string.Join(", ", items));
    }
}

/// <summary>
/// Sends one "add" message for each command-line argument
/// </summary>
public static class Program
{
    /// <summary>
    /// Entry point
    /// </summary>
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            System.Console.WriteLine("usage: Zenlevel.Core.Mvc.Example ITEM [ITEM ...]");
            return 0;
        }

        var facade = new Facade<MessageId>();
        facade.AttachDataProvider(new ItemProvider());
        facade.AttachActionForMessage<AddItemAction>(MessageId.Add);
        facade.AttachView(new ItemView());

        foreach (var item in args)
        {
            facade.SendMessage(MessageId.Add, item);
        }
        return 0;
    }
}
