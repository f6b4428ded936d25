/*
 * Loads a TexturePacker sprite sheet: the image <content root>/<name> and its data file beside it
 * with the extension .txt, one frame a line as name;rotated;x;y;w;h;width;height;pivotX;pivotY
 * (rotated is 0 or 1, the pivot is normalized; a line starting with # is a comment). Both files are
 * opened through TitleContainer, so the content root resolves as the content manager's does.
 */
using System.Globalization;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TexturePackerLoader
{
    public class SpriteSheetLoader
    {
        private readonly ContentManager contentManager;
        private readonly GraphicsDevice graphicsDevice;

        public SpriteSheetLoader(ContentManager contentManager, GraphicsDevice graphicsDevice)
        {
            this.contentManager = contentManager;
            this.graphicsDevice = graphicsDevice;
        }

        public SpriteSheet Load(string imageResource)
        {
            var imagePath = Path.Combine(contentManager.RootDirectory, imageResource);

            Texture2D texture;
            using (var stream = TitleContainer.OpenStream(imagePath))
            {
                // SpriteBatch's AlphaBlend expects premultiplied colours, as the content pipeline
                // would give them.
                texture = Texture2D.FromStream(graphicsDevice, stream, DefaultColorProcessors.PremultiplyAlpha);
            }

            var sheet = new SpriteSheet();
            using (var reader = new StreamReader(TitleContainer.OpenStream(Path.ChangeExtension(imagePath, "txt"))))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }

                    var cols = line.Split(';');
                    var sourceRectangle = new Rectangle(int.Parse(cols[2]), int.Parse(cols[3]), int.Parse(cols[4]), int.Parse(cols[5]));
                    var size = new Vector2(int.Parse(cols[6]), int.Parse(cols[7]));
                    var pivotPoint = new Vector2(float.Parse(cols[8], CultureInfo.InvariantCulture), float.Parse(cols[9], CultureInfo.InvariantCulture));

                    sheet.Add(cols[0], new SpriteFrame(texture, sourceRectangle, size, pivotPoint, cols[1] == "1"));
                }
            }

            return sheet;
        }
    }
}
