// Stand-in for UnityEngine.U2D: SpriteAtlas holding a list of sprites.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        private readonly List<Sprite> sprites = new List<Sprite>();

        public int spriteCount
        {
            get { return sprites.Count; }
        }

        public string tag
        {
            get { return name; }
        }

        public bool isVariant
        {
            get { return false; }
        }

        // Host helper: the sprites the atlas holds.
        public void SetSprites(IEnumerable<Sprite> atlasSprites)
        {
            sprites.Clear();
            sprites.AddRange(atlasSprites ?? Enumerable.Empty<Sprite>());
        }

        public int GetSprites(Sprite[] sprites)
        {
            if (sprites == null)
            {
                return 0;
            }
            int n = Math.Min(sprites.Length, this.sprites.Count);
            for (int i = 0; i < n; i++)
            {
                sprites[i] = Object.Instantiate(this.sprites[i]);
            }
            return n;
        }

        public int GetSprites(Sprite[] sprites, string name)
        {
            if (sprites == null)
            {
                return 0;
            }
            int n = 0;
            foreach (Sprite s in this.sprites.Where(s => s.name == name))
            {
                if (n >= sprites.Length)
                {
                    break;
                }
                // In this stub the matching sprites go into the array as they are, not cloned,
                // whereas Unity's GetSprites with a name fills the array with clones, as the
                // one-argument overload here does.
                sprites[n++] = s;
            }
            return n;
        }

        public Sprite GetSprite(string name)
        {
            Sprite s = sprites.FirstOrDefault(x => x.name == name);
            return s == null ? null : Object.Instantiate(s);
        }

        public bool CanBindTo(Sprite sprite)
        {
            return sprites.Contains(sprite);
        }
    }
}
