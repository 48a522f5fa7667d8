using UnityEngine;
using Xunit;

public class SmokeTests : Scene
{
    [Fact]
    public void Opener()
    {
        var o = Obj("boot");
        o.AddComponent<opener>();
        Run(0.5f);
        Assert.Equal("titleLogos", Application.loadedLevelName);
    }
}
