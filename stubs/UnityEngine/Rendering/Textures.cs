// Stand-in for UnityEngine's Texture, Texture2D and Sprite: blank images that keep their size and names.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
        // A sprite always has a texture; a blank sprite a blank one.
        public Texture2D texture { get; private set; } = new Texture2D();

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture != null ? texture.name : "" };
        }
    }
}
