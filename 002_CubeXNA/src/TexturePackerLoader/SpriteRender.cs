/*
 * Draws atlas frames through a wrapped SpriteBatch and undoes the quarter-turn that rotated frames
 * are packed in. The full overload turns such frames back, swaps horizontal and vertical flips to
 * suit the turned frame, mirrors the origin for any flip, then makes one SpriteBatch.Draw call.
 * The uniform-scale overload only widens its scale to a vector and forwards. Calls must fall
 * between the batch's Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TexturePackerLoader
{
    public class SpriteRender
    {
        private SpriteBatch spriteBatch;

        public SpriteRender(SpriteBatch spriteBatch)
        {
            this.spriteBatch = spriteBatch;
        }

        public void Draw(SpriteFrame sprite, Vector2 position, Color color, float rotation,
                              Vector2 scale, SpriteEffects spriteEffects = SpriteEffects.None, float layerDepth = 0)
        {
            const float ClockwiseNinetyDegreeRotation = (float)(System.Math.PI / 2);

            var origin = sprite.Origin;

            // Compensate for non-square source rectangles when rotated.
            if (sprite.IsRotated)
            {
                // A frame packed rotated lies a quarter-turn clockwise in the texture, so
                // subtracting π/2 brings it back upright on screen.
                rotation -= ClockwiseNinetyDegreeRotation;

                // After the quarter-turn, the texture's x axis runs along screen y, so a flip
                // asked for on one screen axis must be applied to the other texture axis. The
                // combined FlipHorizontally|FlipVertically value matches neither case and passes
                // through unchanged.
                switch (spriteEffects)
                {
                    // Flip horizontally.
                    case SpriteEffects.FlipHorizontally:
                        spriteEffects = SpriteEffects.FlipVertically;
                        break;
                    // Flip vertically.
                    case SpriteEffects.FlipVertically:
                        spriteEffects = SpriteEffects.FlipHorizontally;
                        break;
                }
            }

            // If we mirror the sprite, we also need to mirror the origin.
            switch (spriteEffects)
            {
                // Flip horizontally.
                case SpriteEffects.FlipHorizontally:
                    // Example: on a source 100 wide, an origin X of 30 becomes 70 when flipped
                    // horizontally, so the same pixel of the art stays on the draw position.
                    origin.X = sprite.SourceRectangle.Width - origin.X;
                    break;

                // Flip vertically.
                case SpriteEffects.FlipVertically:
                    origin.Y = sprite.SourceRectangle.Height - origin.Y;
                    break;
            }

            spriteBatch.Draw(
                sprite.Texture,
                position,
                sprite.SourceRectangle,
                color,
                rotation,
                origin,
                scale,
                spriteEffects,
                layerDepth);
        }

        public void Draw(SpriteFrame sprite, Vector2 position, Color color, float rotation = 0.0f, float scale = 1.0f,
            SpriteEffects spriteEffects = SpriteEffects.None, float layerDepth = 0)
        {
            Draw(
                sprite,
                position,
                color,
                rotation,
                new Vector2(scale, scale),
                spriteEffects,
                layerDepth);
        }
    }
}
