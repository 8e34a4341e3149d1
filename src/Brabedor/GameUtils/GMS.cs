using UnityEngine;

namespace Brabedor.GameUtils {
    /// <summary>
    /// The scene's game-manager object; manager is the GameManager on the camera.
    /// </summary>
    public class GMS : MonoBehaviour {
        private static GMS _instance;
        public GameManager manager;

        /// <summary>
        /// Keeps only the GMS that FindObjectOfType returns, as InventoryPanel does.
        /// </summary>
        void Awake() {
            GMS tempInstance = GameObject.FindObjectOfType<GMS>();
            if (tempInstance != this) {
                GameObject.Destroy(this.gameObject);
            } else {
                _instance = tempInstance;
            }
        }

        public static GMS instance {
            get { return _instance; }
        }
    }
}
