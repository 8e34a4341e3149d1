using UnityEngine;

namespace Brabedor.GameUtils {
    /// <summary>
    /// The scene's game-manager object; manager is the GameManager on the camera.
    /// </summary>
    public class GMS : MonoBehaviour {
        private static GMS _instance;
        public GameManager manager;

        void Awake() {
            _instance = this;
        }

        public static GMS instance {
            get { return _instance; }
        }
    }
}
