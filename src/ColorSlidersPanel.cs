using System;
using UnityEngine;
using UnityEngine.UI;

public class ColorSlidersPanel : MonoBehaviour {

    public Slider red;
    public Slider green;
    public Slider blue;
    public event Action<Color> OnChangeColor;

    /// <summary>
    /// Called by the sliders when one of them moves.
    /// </summary>
    public void ChangeColor() {
        if (OnChangeColor != null) {
            OnChangeColor(new Color(red.value, green.value, blue.value));
        }
    }
}
