using System.Text.RegularExpressions;
using CubeXNA;
using Xunit;

namespace Game.Tests;

// The device's console: dialogs the game shows take typed answers on the game's thread.
[Collection("Game window")]
public class DeviceTests
{
    // Settings, then Night mode, then On, typed as the dialogs number them: the game goes dark, the
    // choice is kept in the preferences, and the dismissed dialogs give the game its screen back.
    [Fact]
    public void NightModeTypedOnTheDeviceDarkensTheGameAndIsKept()
    {
        int shown = App.Printed.Length;
        App.OnGame(() => App.Game.OnSettings(null, null));
        App.Type(Regex.Match(App.Printed.Substring(shown), @"(\d+): (✓ )?Night mode").Groups[1].Value);
        App.Type(Regex.Match(App.Printed.Substring(shown), @"(\d+): (✓ )?On\n").Groups[1].Value);
        App.OnGame(() => { });

        Assert.True(App.Field<bool>("darkThemeActive"));
        Assert.Equal(2, Helper.StorageGetInt("selected_theme", 0));
        Assert.False(Game1.dialogPresented);
    }

    // "Follow the system" (selected theme 0, API 29 and up): the device's dark theme, switched on the console,
    // reaches the game through the activity's configuration change.
    [Fact]
    public void SystemThemeFollowsTheDevicesDarkTheme()
    {
        App.OnGame(() => Activity1.me.OnThemeSelected(0));
        Assert.False(App.Field<bool>("darkThemeActive"));
        App.Type("night");
        Assert.True(App.Field<bool>("darkThemeActive"));
        App.Type("night");
        Assert.False(App.Field<bool>("darkThemeActive"));
    }
}
