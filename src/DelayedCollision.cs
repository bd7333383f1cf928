/*
 * Enables every BoxCollider on this object one second after Start, then calls ResetCom on the
 * assigned CenterOfMassPosition once all of them are active.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DelayedCollision : MonoBehaviour {
    [SerializeField]
    CenterOfMassPosition cp;
    void Start() {
        Invoke("EnableColliders", 1);
    }
    private void EnableColliders() {
        List<BoxCollider> boxColliders = GetComponents<BoxCollider>().ToList();

        foreach (var item in boxColliders) {
            item.enabled = true;
        }
        cp.ResetCom();
    }
}
