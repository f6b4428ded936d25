using System;
using System.IO;
using Microsoft.Xna.Framework;
using TexturePackerLoader;
using Xunit;

namespace Game.Tests;

// A bare MonoGame game gives the loader a real GraphicsDevice, so these need a display (xvfb-run).
[Collection("Game window")]
public class SpriteSheetLoaderTests
{
    sealed class Probe : Microsoft.Xna.Framework.Game
    {
        readonly string image;
        public SpriteSheet Sheet;

        public Probe(string root, string image)
        {
            new GraphicsDeviceManager(this);
            Content.RootDirectory = root;
            this.image = image;
        }

        protected override void LoadContent() => Sheet = new SpriteSheetLoader(Content, GraphicsDevice).Load(image);
    }

    static SpriteSheet Load(string root, string image)
    {
        using var game = new Probe(root, image);
        game.RunOneFrame();
        return game.Sheet;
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
