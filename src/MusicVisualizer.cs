/*
 * Drives a row of UI sliders from the audio playing on MusicManager.ins.source. Start builds
 * maxRow sliders from the first child. While the source plays, each Update fills the spectrum
 * buffer with either spectrum data or raw output samples and sets one value per slider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MusicVisualizer : MonoBehaviour {
    public FFTWindow MyFFTWindow = FFTWindow.Triangle;
    public bool UseOutputData;
    public float[] spectrum = new float[64];
    private void Start()
    {
        // The clones plus the original child, added last, give exactly maxRow sliders, with the
        // original at the end of the list.
        for (int i = 0; i < maxRow - 1; i++)
        {
            AddObjToArray(transform.GetChild(0),true);
        }
        AddObjToArray(transform.GetChild(0), false);

        gameObject.GetComponent<GridLayoutGroup>().CalculateLayoutInputHorizontal();
    }
    public void AddObjToArray(Transform obj, bool instance)
    {
        Transform t;
        if (instance)
            t = Instantiate(obj);
        else
            t = obj;
        t.SetParent(transform);
        t.localScale = Vector3.one;
        t.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        sliders.Add(t.GetComponent<Slider>());
    }
    public int maxRow = 0;
    public List<Slider> sliders = new List<Slider>();
    float MiddleValueById(int index)
    {
        // Splits the buffer into maxRow equal slices and averages one of them; with 64 samples and
        // maxRow 10, length is 6, index 2 averages samples 12 to 17, and samples 60 to 63 are
        // never read.
        int length = spectrum.Length / maxRow;
        int start = length * index;
        int count = start + length;
        float toReturn = 0f;
        for (int i = start; i < count; i++)
        {
            if (spectrum.Length > i)
                toReturn += spectrum[i];
        }
        return toReturn / length;
    }
    void Update() {
        if (MusicManager.ins.source.isPlaying)
        {
            if (!UseOutputData)
                MusicManager.ins.source.GetSpectrumData(spectrum, 0, MyFFTWindow);
            else
                MusicManager.ins.source.GetOutputData(spectrum, 0);

            for (int i = 0; i < maxRow; i++)
            {
                // In spectrum mode slider i takes bin i directly, so only the first maxRow bins
                // are shown.
                if(!UseOutputData)
                    sliders[i].value = spectrum[i];
                else
                {
                    sliders[i].value = MiddleValueById(i);
                }
            }
        }
    }
}
