using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void HostStartsAGameAlone()
    {
        Host("Alice");
        Click("StartButton");

        Assert.Equal(5, Cards("HandContent").Length);
        Assert.Equal(6, Cards("QueueFrontHalf").Length);
        Assert.Equal(6, Cards("QueueBackHalf").Length);
        Assert.Equal("1 / 3", Text("ActualDay"));

        // A shuffle may leave a card where it was: of two cards, some seeds keep the order.
        foreach (string card in Cards("ActionDeck").Skip(2))
        {
            Put(card, "ActionDiscardPile");
        }
        Assert.Contains(Enumerable.Range(0, 16), seed =>
        {
            string first = Cards("ActionDeck")[0];
            Random.InitState(seed);
            Script<ActionDeck>("ActionDeck").Shuffle();
            return Cards("ActionDeck")[0] == first;
        });
        NoExceptions();
    }
}
