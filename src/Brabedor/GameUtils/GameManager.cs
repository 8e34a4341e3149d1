using UnityEngine;

namespace Brabedor.GameUtils {
    /// <summary>
    /// On the camera. After ScreenShake each Update moves it off its rest by a random offset up to
    /// the shake, which falls from amount by damping a second; at 0 it is back at rest.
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
