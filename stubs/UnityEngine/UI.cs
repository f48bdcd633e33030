// Stand-in for Unity's UI (UnityEngine.UI, not Unity's code), with only the members that the Slime
// scripts, the example and the tests call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Font font;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Selectable : Component
    {
        public enum Transition { ColorTint, SpriteSwap }

        public Transition transition;
        public SpriteState spriteState;
    }

    public class Button : Selectable { }

    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, disabledSprite;
    }
}
