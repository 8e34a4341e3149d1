using UnityEngine;

namespace Brabedor.GameUtils {
    /// <summary>
    /// Sits on the camera and shakes it.
    /// </summary>
    public class GameManager : MonoBehaviour {
        private float shake;
        private float shakeDamping;
        private Vector3 restPosition;

        /// <summary>
        /// From now on each Update moves the transform off its resting place by a random offset no
        /// longer than the shake, which starts at amount and falls by damping each second; at 0 the
        /// transform is back where it rested.
        /// </summary>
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
