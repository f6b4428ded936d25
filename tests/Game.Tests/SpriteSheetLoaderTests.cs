using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using TexturePackerLoader;
using Xunit;

namespace Game.Tests;

// The loader gets the running app's GraphicsDevice (the "Game window" collection).
[Collection("Game window")]
public class SpriteSheetLoaderTests
{
    static SpriteSheet Load(string root, string image)
    {
        SpriteSheet sheet = null;
        App.OnGame(() => sheet = new SpriteSheetLoader(new ContentManager(App.Game.Services, root), App.Game.GraphicsDevice).Load(image));
        return sheet;
    }

    [Fact]
    public void ShippedAtlasHoldsEveryFrameGame1Asks()
    {
        var sheet = Load("Content", "atlas.png");

        foreach (var name in "arrow cup fade like lock new next cube2 ng0 settings share spinner tip tip_off_3 undo unlock".Split(' '))
            Assert.True(sheet.Sprite(name).Size.X > 0, name);
        // Game1 stretches fade over the screen from (0,0); the buttons are drawn about their centres.
        Assert.Equal(Vector2.Zero, sheet.Sprite("fade").Origin);
        Assert.Equal(sheet.Sprite("settings").Size / 2, sheet.Sprite("settings").Origin);
    }

    [Fact]
    public void RotatedFrameReadsItsFlagSizeAndPivot()
    {
        var dir = Path.Combine(AppContext.BaseDirectory, "LoaderTest");
        Directory.CreateDirectory(dir);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Content", "atlas.png"), Path.Combine(dir, "sheet.png"), true);
        File.WriteAllText(Path.Combine(dir, "sheet.txt"), "bar;1;10;20;40;100;100;40;0.25;0.5\n");

        var frame = Load("LoaderTest", "sheet.png").Sprite("bar");

        Assert.True(frame.IsRotated);
        Assert.Equal(new Rectangle(10, 20, 40, 100), frame.SourceRectangle);
        Assert.Equal(new Vector2(100, 40), frame.Size);
        Assert.Equal(new Vector2(20, 25), frame.Origin);
    }
}
