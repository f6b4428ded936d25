using System.Reflection;
using Android.App;
using CubeXNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace Game.Tests;

// A finger on MonoGame's TouchPanel, one step a frame, read by Game1's Update and GestureMove.
[Collection("Game window")]
public class GestureTests
{
    static readonly System.Action<int, TouchLocationState, Vector2> touch = typeof(TouchPanel)
        .GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static, [typeof(int), typeof(TouchLocationState), typeof(Vector2)])
        .CreateDelegate<System.Action<int, TouchLocationState, Vector2>>();

    static Puzzle Puzzle => App.Field<Puzzle>("puzzle");
    static BasicEffect Effect => App.Field<BasicEffect>("basicEffect");

    // A fresh 3x3 cube to practise on, free camera: the new-game button, then cube, 3x3x3, Practice and Don't allow typed on the device.
    static void NewPractice()
    {
        string[] lines = ["0", "1", "negative", "negative"];
        App.Frames(f =>
        {
            if (f == 0)
            {
                App.Game.SetCameraRotationMode(CameraRotationMode.Free);
                App.Game.OnNewGame(null, null);
            }
            else if (f % 3 == 0 && f / 3 <= lines.Length)
                Device.Command(lines[f / 3 - 1]);
            return f == 30;
        });
    }

    // A finger pressed at `from` (from the puzzle's centre on screen) and drawn by `by`; answers whether it pressed a piece.
    internal static bool Swipe(Vector2 from, Vector2 by, System.Action eachFrame = null)
    {
        bool pressedPiece = false;
        Vector2 start = Vector2.Zero;
        App.Frames(f =>
        {
            if (f == 0)
            {
                var centre = App.Game.GraphicsDevice.Viewport.Project(Vector3.Zero, App.Field<Matrix>("projectionMatrix"), Effect.View, Effect.World);
                start = new Vector2(centre.X, centre.Y) + from;
                touch(1, TouchLocationState.Pressed, start);
            }
            else if (f == 2)
                pressedPiece = Puzzle.IsPiecePressed();
            else if (f <= 8)
                touch(1, TouchLocationState.Moved, start + by * (f - 2) / 6);
            else
                touch(1, TouchLocationState.Released, start + by);
            eachFrame?.Invoke();
            return f == 9;
        });
        return pressedPiece;
    }

    [Fact]
    public void SwipeOverAPieceTurnsItsLayerAndCountsTheTurn()
    {
        NewPractice();
        Assert.True(Swipe(new Vector2(-160, 0), new Vector2(0, 120)));

        App.Frames(f => Puzzle.Turn == 1 && !App.Field<bool>("rot"));
        Assert.False(Puzzle.IsSolved());
    }

    [Fact]
    public void DragOffThePuzzleSpinsTheViewAndTurnsNoLayer()
    {
        NewPractice();
        Matrix before = default, after = default;
        App.OnGame(() => before = Effect.World);

        Assert.False(Swipe(new Vector2(-300, 300), new Vector2(200, 0)));

        App.OnGame(() => after = Effect.World);
        Assert.True(Vector3.Distance(Vector3.Transform(Vector3.UnitX, before), Vector3.Transform(Vector3.UnitX, after)) > 0.1f);
        Assert.Equal(0, Puzzle.Turn);
        Assert.True(Puzzle.IsSolved());
    }
}
