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
        NoExceptions();
    }
}
