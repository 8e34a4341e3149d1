// Stand-in for the Unity engine, which can't be had here: the UI and rendering members that src/ calls.
namespace UnityEngine.Rendering {
    public enum ShadowCastingMode {
        Off,
        On
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Image : Component {
        public Sprite sprite;
    }
}
