/*
 * Rotates this object with DOTween without end. Start records its Euler angles, and each run snaps
 * back to them before tweening to the configured angles.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DotweenAnimationRotation : MonoBehaviour {

    public Vector3 angles;
    public float duration = 1f;
    public float delay = 0;
    public int loops = 1;
    public LoopType looptype;
    public RotateMode rotateMode = RotateMode.FastBeyond360;
    private Vector3 startRotation;

    public bool speedBased = false;

    // Use this for initialization
    void Start () {
        startRotation = transform.eulerAngles;
        StartAnimation();
    }
	
	public void StartAnimation () {
        // Without this reset, a restart would begin already at the target angles and show no
        // rotation.
        transform.eulerAngles = startRotation;

        transform.DOLocalRotate(angles, duration, rotateMode)
            .SetLoops(loops, looptype)
            .SetSpeedBased(speedBased)
            .OnComplete(StartAnimation);
    }
}
