/*
 * Converts a direction vector into an angle in degrees, measured from +Y toward +X, from 0 up to
 * but not including 360.
 */
using UnityEngine;

namespace utils {
    public class Utils : MonoBehaviour {

        public static float getDegree(Vector2 direction) {
            float rotateZ = Mathf.Atan2 (direction.x, direction.y) / Mathf.PI * 180f;
            // For example, (-1, 0) gives -90 from Atan2, which becomes 270. (1, 0) gives 90 and is
            // left unchanged.
            if (rotateZ < 0.0f) {
                rotateZ += 360.0f;
            }
            return rotateZ;
        }
    }
}
