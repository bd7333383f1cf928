/*
 * Extension that resets a transform's local position, rotation and scale to zero, identity and
 * one.
 */
using UnityEngine;

public static class ExtensionMethods {

    public static void ResetTransformation(this Transform trans) {
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }
}
