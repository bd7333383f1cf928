/*
 * Holds at most one service per type, keyed by typeof(T), for registration and later lookup by
 * type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Locator
{
    private Dictionary<object, object> _container;

    public Locator()
    {
        _container = new Dictionary<object, object>();
    }

    /// <summary>
    /// With single set, an existing entry for T is kept and the new service is dropped; otherwise
    /// UnRegister clears the entry first so Dictionary.Add won't throw on a duplicate key.
    /// </summary>
    public void Register<T>(T service, bool single = false)
    {
        if (single)
        {
            if (_container.ContainsKey(typeof(T)))
            {
                return;
            }
        }

        this.UnRegister(service);

        _container.Add(typeof(T), service);
    }

    public void UnRegister<T>(T service)
    {
        if (_container.ContainsKey(typeof(T)))
        {
            _container.Remove(typeof(T));
        }
    }

    public T Resolve<T>()
    {
        try
        {
            // Lookup uses the static type argument, so resolve with the same type used at
            // registration; a missing key is logged and rethrown as NotImplementedException.
            return (T)_container[typeof(T)];
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            throw new NotImplementedException("Service not available.");
        }
    }

    public void Reset()
    {
        _container.Clear();
    }
}
