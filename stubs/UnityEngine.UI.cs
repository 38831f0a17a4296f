// Stand-in for Unity's UI (UnityEngine.UI), part of the engine stand-in: the graphics that the game's
// scripts write to and fade, without drawing them.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);

        // Sets the alpha at once: no rendering, so nothing to fade over time.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            color.a = alpha;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Button : Behaviour
    {
    }
}
