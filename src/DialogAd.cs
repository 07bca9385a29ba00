/*
 * Fills a progress image over `seconds` seconds while the dialog is shown, then calls clickCancel;
 * each enable restarts the timer from zero.
 */
using ui;
using UnityEngine;
using UnityEngine.UI;

public class DialogAd : Dialog {
    public float seconds = 5;
    public Image progress;
    private float elapsed;

    public static DialogAd instance;

    new void Awake() {
        base.Awake();
        instance = this;
    }

    new void OnEnable() {
        elapsed = 0;
        progress.fillAmount = 0;
    }

    void Update() {
        // elapsed grows by deltaTime/seconds, so with seconds 5 it reaches 1 after about five
        // seconds; once past 1, this guard stops updates until OnEnable resets it.
        if (elapsed <= 1) {
            progress.fillAmount = elapsed;
            elapsed += Time.deltaTime / seconds;
            if (elapsed >= 1) {
                clickCancel();
            }
        }
    }
}
