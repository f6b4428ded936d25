/*
 * Holds one atlas frame's texture, source rectangle, size and rotation flag. It turns a normalized
 * pivot into a pixel origin within the source rectangle, which SpriteRender then uses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TexturePackerLoader
{
    public class SpriteFrame
    {
        public SpriteFrame(Texture2D texture, Rectangle sourceRect, Vector2 size, Vector2 pivotPoint, bool isRotated)
        {
            this.Texture = texture;
            this.SourceRectangle = sourceRect;
            this.Size = size;

            // For a rotated frame the pivot axes swap and the new X is inverted. Pivot (0.25, 0.5)
            // on a 40×100 source gives origin (40×0.5, 100×0.25) = (20, 25); unrotated, it would
            // be (10, 50).
            this.Origin = isRotated ? new Vector2(sourceRect.Width * (1 - pivotPoint.Y), sourceRect.Height * pivotPoint.X) : new Vector2(sourceRect.Width * pivotPoint.X, sourceRect.Height * pivotPoint.Y);
            this.IsRotated = isRotated;
        }

        public Texture2D Texture { get; private set; }

        public Rectangle SourceRectangle { get; private set; }

        public Vector2 Size { get; private set; }

        public bool IsRotated { get; private set; }

        public Vector2 Origin { get; private set; }
    }
}
