/*
 * A mini music player UI that drives the shared MusicManager singleton. Start saves the panel's
 * resting positions, hides the track name and subscribes UpdateView to the manager's AnyChanged
 * event; OnDestroy removes that subscription. In the garage, Start either begins a random track or
 * pauses, depending on the settings. Each frame, Update moves on to the next track when the
 * manager is not paused and nothing is playing. ShowPlayer and HidePlayer slide the panels with
 * tweens tagged by id, so that each cancels the other, while the background cycles through random
 * colors.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MiniPlayer : MonoBehaviour
{
    public List<Color> colors;
    public Image background;
    public float durationColorChange;

    public Button showButton;
    public Image hideButton;
    public Vector3 startLocalPosition;
    public Transform targetShowPos;
    public Text trackNameText;

    public Button pauseButton;
    public Button playButton;
    public CanvasGroup canvasGroupTrackName;

    public bool isGarage;
    private ISettingsManager _settingsManager;

    public Transform targetPositionForTextPanel;
    public Vector3 startPositionTextPanel;
    public void Start()
    {
        _settingsManager = ManagerLocator.Get<ISettingsManager>();
        AnimationRandomColor();
        // These resting positions are what HidePlayer returns to, so they must be saved before any
        // ShowPlayer call.
        startLocalPosition = transform.localPosition;
        startPositionTextPanel = canvasGroupTrackName.transform.localPosition;
        trackNameText.text = string.Empty;
        canvasGroupTrackName.alpha = 0.0f;

        // Keeps the play and pause buttons and the track name in step with changes made elsewhere;
        // the call that follows sets the starting view.
        MusicManager.ins.AnyChanged += UpdateView;
        UpdateView();

        if (isGarage)
        {
            if (_settingsManager.PlayMusicInGarage)
            {
                // Starts a random track only if nothing is playing yet, so music already running
                // carries on into the garage.
                if (!MusicManager.ins.IsPlaying())
                    MusicManager.ins.PlayRandomTrack();
            }
            else
            {
                MusicManager.ins.Pause();
            }
        }
    }

    public void OnDestroy()
    {
        MusicManager.ins.AnyChanged -= UpdateView;
    }

    public void UpdateView()
    {
        // An empty track name hides the name panel by setting its alpha to zero, while the panel
        // stays active.
        if (!string.IsNullOrEmpty(MusicManager.ins.CurrentTrackName()))
        {
            canvasGroupTrackName.alpha = 1.0f;
            trackNameText.text = MusicManager.ins.CurrentTrackName();
        }
        else
        {
            canvasGroupTrackName.alpha = 0.0f;
        }
        playButton.gameObject.SetActive(!MusicManager.ins.IsPlaying());
        pauseButton.gameObject.SetActive(MusicManager.ins.IsPlaying());
    }

    public void AnimationRandomColor()
    {
        // The integer form of Random.Range excludes its upper bound, so index runs from 0 to Count
        // - 1; an empty list makes colors[0] throw.
        int index = UnityEngine.Random.Range(0, colors.Count);
        // OnComplete starts the next tween, so the background moves to a new random color every
        // durationColorChange seconds, without end.
        background.DOColor(colors[index], durationColorChange).OnComplete(AnimationRandomColor);
    }

    public void Update()
    {
        // isPaused separates a user pause from a track that has ended, so only an ended track
        // moves on to the next one.
        if (!MusicManager.ins.isPaused)
        {
            if (!MusicManager.ins.IsPlaying())
            {
                MusicManager.ins.PlayNext();
            }
        }
    }
    public void ShowPlayer()
    {
        showButton.gameObject.SetActive(false);
        hideButton.gameObject.SetActive(true);
        // Stops any hide tween still running, so that the show and hide moves do not pull the
        // panel in opposite directions.
        DOTween.Kill("HidePlayerAnim");
        transform.DOLocalMove(targetShowPos.localPosition, 1.0f).SetId("ShowPlayerAnim");
        canvasGroupTrackName.transform.DOLocalMove(targetPositionForTextPanel.localPosition, 1.0f).SetId("ShowPlayerAnim");
    }

    public void HidePlayer()
    {
        showButton.gameObject.SetActive(true);
        hideButton.gameObject.SetActive(false);
        DOTween.Kill("ShowPlayerAnim");
        transform.DOLocalMove(startLocalPosition, 1.0f).SetId("HidePlayerAnim");
        canvasGroupTrackName.transform.DOLocalMove(startPositionTextPanel, 1.0f).SetId("HidePlayerAnim");
    }

    public void Play()
    {
        pauseButton.gameObject.SetActive(true);
        playButton.gameObject.SetActive(false);
        MusicManager.ins.PlayUnpause();
    }

    public void Pause()
    {
        pauseButton.gameObject.SetActive(true);
        playButton.gameObject.SetActive(false);
        MusicManager.ins.Pause();
    }

    public void Next()
    {
        MusicManager.ins.PlayNext();
    }

    public void Previous()
    {
        MusicManager.ins.PlayPrevious();
    }
}
