// Stand-in for UnityEngine.U2D's SpriteAtlas: placeholder art.
namespace UnityEngine.U2D
{
    /// <summary>A blank atlas: GetSprite gives a blank sprite with the asked name; the atlas lists none (spriteCount 0).</summary>
    public class SpriteAtlas : Object
    {
        public int spriteCount
        {
            get { return 0; }
        }

        public Sprite GetSprite(string name)
        {
            Sprite sprite = (Sprite)System.Activator.CreateInstance(typeof(Sprite), true);
            sprite.name = name;
            return sprite;
        }
    }
}
