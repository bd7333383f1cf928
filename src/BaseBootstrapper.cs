/*
 * Runs the subclass's Initialize once, when Unity calls Awake on this component.
 */
using UnityEngine;

public abstract class BaseBootstrapper : MonoBehaviour
{
    private void Awake()
    {
        this.Initialize();
    }

    protected abstract void Initialize();
}
