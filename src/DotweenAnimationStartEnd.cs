/*
 * Moves this object from its starting local position to the target's local position with DOTween,
 * optionally from Start. When a run finishes, it starts the linked animation or repeats itself, so
 * linked components can form a chain or a cycle.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DotweenAnimationStartEnd : MonoBehaviour {

    public float duration = 1f;
    public float delay = 0;
    public int loops = 1;
    public Transform target;

    public LoopType looptype;
    private Vector3 startPos;
    public bool startOnAwake = true;
    public DotweenAnimationStartEnd nextAnimation;
    void Start () {
        startPos = transform.localPosition;
        if (startOnAwake)
            StartAnimation();
    }
	
	public void StartAnimation () {
        transform.localPosition = startPos;

        transform.DOLocalMove(target.transform.localPosition, duration, false)
            .SetLoops(loops, looptype)
                .SetDelay(delay)
                .OnComplete(NextAnimationOrLoop);
    }

    /// <summary>
    /// Only the next animation is started, and this object stays at the target until something
    /// calls StartAnimation on it again.
    /// </summary>
    public void NextAnimationOrLoop() {
        if (nextAnimation != null)
            nextAnimation.StartAnimation();
        else
            StartAnimation();
    }
  
}
