using Xunit;

public class EscapeTests : Play
{
    [Fact]
    public void StartShowsHelpOnLiving3()
    {
        string screen = Open().Screen();
        Assert.Contains("view: LIVING3  buttons: left right  banner", screen);
        Assert.Contains("help: help1", screen);
    }
}
