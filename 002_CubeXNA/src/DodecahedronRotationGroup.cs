/*
 * Holds two integer arrays, sides and segments, kept as the references passed to the constructor.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Input;

using System.Timers;

namespace CubeXNA
{
    internal struct DodecahedronRotationGroup
    {
        public int[] sides;
        public int[] segments;
        
        public DodecahedronRotationGroup(int[] _sides, int[] _segments)
        {
            sides = _sides;
            segments = _segments;
        }
    }
}
