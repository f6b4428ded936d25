/*
 * Maps frame names to SpriteFrame objects, and can merge in another sheet by copying its entries.
 */
using System.Collections.Generic;

namespace TexturePackerLoader
{
    public class SpriteSheet
    {
        private readonly IDictionary<string, SpriteFrame> spriteList;

        public SpriteSheet()
        {
            this.spriteList = new Dictionary<string, SpriteFrame>();
        }
        public void Add(string name, SpriteFrame sprite)
        {
            // Dictionary.Add throws ArgumentException on a duplicate name, so each name can be
            // added only once.
            spriteList.Add(name, sprite);
        }
        public void Add(SpriteSheet otherSheet)
        {
            foreach (var sprite in otherSheet.spriteList)
            {
                // A name already present makes the merge throw partway through, and the entries
                // copied before it stay.
                spriteList.Add(sprite);
            }
        }

        public SpriteFrame Sprite(string sprite)
        {
            // An unknown name throws KeyNotFoundException instead of returning null.
            return spriteList[sprite];
        }
    }
}
