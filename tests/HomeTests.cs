using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        Run("tap Settings");
        Assert.True(UIHomeManager.instance.setting.activeSelf);
        Assert.False(UIHomeManager.instance.home.activeSelf);
        Run("tap CloseSettings");
        Assert.False(UIHomeManager.instance.setting.activeSelf);
        Assert.True(UIHomeManager.instance.home.activeSelf);
    }
}
