// Stand-in for UnityEngine.U2D's SpriteAtlas: placeholder art.
namespace UnityEngine.U2D
{
    /// <summary>A blank atlas: GetSprite gives a blank sprite with the asked name; the atlas counts as many sprites as a
    /// blank array holds (Views.BlankArrayLength), so code that lists them by index finds some.</summary>
    public class SpriteAtlas : Object
    {
        public int spriteCount
        {
            get { return Views.BlankArrayLength; }
        }

        public Sprite GetSprite(string name)
        {
            Sprite sprite = (Sprite)System.Activator.CreateInstance(typeof(Sprite), true);
            sprite.name = name;
            return sprite;
        }
    }
}
