/*
 * Shared enums for the game's options menu, timer display, puzzle kinds, ad placements,
 * notifications, camera rotation and sounds. Also holds a struct of six Vector3 points per
 * dodecahedron sticker.
 */
using Microsoft.Xna.Framework;

namespace CubeXNA
{
    public enum Option
    {
        Timer,
        Sound,
        Controls,
        NightMode,
        RemoveAds,
        Share,
        MoreGames,
        Privacy,
        PrivacySettings,
        Cancel,
        OptionsCount
    };

    public enum TimerMode
    {
        TimeAndMoves,
        OnlyTime,
        OnlyMoves,
        Hidden
    };

    public enum PuzzleType
    {
        /// <summary>
        /// None is -1 so real puzzle kinds start at 0, and PuzzlesCount evaluates to 3.
        /// </summary>
        None = -1,

        Cube = 0,
        Pyramid = 1,
        Dodecahedron = 2,

        PuzzlesCount
    }

    public enum AdPlacement
    {
        None = 0,
        DontLike = 1,
        Shuffle = 2,
        Win = 3,
        NextPuzzle = 4,
        FailedRewarded = 5,
        GameCenter = 6,
        SolverStart = 7,
        SolverFinish = 8
    };

    public enum NotificationsType
    {
        Default,
        Complete,
        Difficulty
    }

    public enum CameraRotationMode
    {
        Horizontal,
        Free,

        ModesCount,
        /// <summary>
        /// TowardStartCorner aliases Horizontal (0) and TowardStartEdge aliases ModesCount (2), so
        /// the edge mode falls outside the range ModesCount counts.
        /// </summary>
        TowardStartCorner = Horizontal,
        TowardStartEdge = ModesCount
    }

    public enum soundList
    {
        /// <summary>
        /// count evaluates to 7, the number of sounds listed before it.
        /// </summary>
        click, error, sample1, sample2, sample3, win1, win2, count
    };

    struct DodecahedronSticker
    {
        public Vector3 ptRight, ptCommon0, ptCommon1, ptLeft,
            ptRightJ1, ptCommon1J1;
    };    
}
