/*
 * Shows or hides the attached GameObject and keeps a flag, so isShowing reflects the last show()
 * or hide() call rather than the object's active state.
 */
using UnityEngine;

namespace ui{
    public class Form : MonoBehaviour {

        bool _isShowing = false;

        public virtual void show() {
            setShowing (true);
            gameObject.SetActive (true);
        }

        public void hide() {
            setShowing (false);
            gameObject.SetActive (false);
        }

        void setShowing(bool enable) {
            _isShowing = enable;
        }

        public bool isShowing() {
            return _isShowing;
        }
    }
}
