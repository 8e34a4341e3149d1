using UnityEngine;

namespace Brabedor.GameUtils {
    /// <summary>
    /// On the camera. After ScreenShake each Update moves it off its resting place by a random
    /// offset no longer than the shake, which starts at amount and falls by damping a second; at 0
    /// the camera is back at rest.
    /// </summary>
    public class GameManager : MonoBehaviour {
        private float shake;
        private float shakeDamping;
        private Vector3 restPosition;

        public void ScreenShake(float amount, float damping) {
            if (shake <= 0)
                restPosition = transform.position;
            shake = amount;
            shakeDamping = damping;
        }

        void Update() {
            if (shake > 0) {
                transform.position = restPosition + (Vector3)(Random.insideUnitCircle * shake);
                shake -= shakeDamping * Time.deltaTime;
                if (shake <= 0)
                    transform.position = restPosition;
            }
        }
    }
}
