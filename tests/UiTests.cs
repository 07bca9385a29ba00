using System.Collections.Generic;
using ui;
using UnityEngine;
using UnityEngine.UI;
using utils;
using Xunit;

public class UiTests {
    [Fact]
    public void formShowsAndHidesItsObject() {
        // The new object is active, so AddComponent sends Awake and OnEnable at once.
        Form form = new GameObject().AddComponent<Form>();
        form.show();
        Assert.True(form.isShowing() && form.gameObject.activeSelf);
        form.hide();
        Assert.False(form.isShowing() || form.gameObject.activeSelf);
    }

    [Fact]
    public void dialogFillsOverItsSecondsThenCancelsAndStartsOverWhenShownAgain() {
        GameObject dialogObject = new GameObject();
        dialogObject.SetActive(false);
        DialogAd dialog = dialogObject.AddComponent<DialogAd>();
        dialog.seconds = 2;
        dialog.progress = new Image();
        // Two rounds check that showing the dialog again starts its fill over from 0.
        for (int shown = 0; shown < 2; shown++) {
            dialog.show();
            Assert.Same(dialog, DialogAd.instance);
            Assert.Equal(0, dialog.progress.fillAmount);
            // Each frame fills in the share of the seconds that had passed when it began.
            List<float> fills = new List<float>();
            // The 10-frame cap ends the loop even if the dialog never hides.
            for (int frame = 0; frame < 10 && dialog.isShowing(); frame++) {
                Engine.runFrame(0.5f);
                fills.Add(dialog.progress.fillAmount);
            }
            // Worked numbers: with 2 seconds and 0.5 s frames, the elapsed time at the start of
            // each frame is 0, 0.5, 1 and 1.5, giving fills of 0, 0.25, 0.5 and 0.75; the fourth
            // frame reaches 2 s and hides the dialog.
            Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f }, fills);
            Assert.False(dialog.isShowing() || dialogObject.activeSelf);
        }
    }

    [Fact]
    public void degreeIsClockwiseFromUp() {
        // Up, right, down and left give 0, 90, 180 and 270 degrees.
        Assert.Equal(new[] { 0f, 90f, 180f, 270f }, new[] { Utils.getDegree(new Vector2(0, 1)),
            Utils.getDegree(new Vector2(1, 0)), Utils.getDegree(new Vector2(0, -1)), Utils.getDegree(new Vector2(-1, 0)) });
    }
}
