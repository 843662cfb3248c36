/*
 * A static event hub that maps each event key to a combined delegate. AddListener adds the first
 * handler or chains onto the existing ones. Dispatch calls every chained handler in the order they
 * were added. RemoveListener clears all handlers for a key at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class GameEventManager
{
    public enum Event
    {
        ClickChangeCharacterButton,
        RangedObjectDestroyed,
        RequestSaveData,
        RequestLoadData,
        DataSaved,
        DataLoaded
    }

    private static Dictionary<Event, Action> _events = new Dictionary<Event, Action>();

    /// <summary>
    /// Adding the same delegate twice makes Dispatch call it twice.
    /// </summary>
    public static void AddListener(Event key, Action action)
    {
        if (!_events.ContainsKey(key))
        {
            _events.Add(key, action);
        }
        else
        {
            _events[key] += action;
        }
    }

    /// <summary>
    /// Removes every handler for the key. The key stays in the dictionary with a null value, and
    /// Dispatch's null check then skips it.
    /// </summary>
    public static void RemoveListener(Event key)
    {
        if (_events.ContainsKey(key) && _events[key] != null)
        {
            foreach (Action action in _events[key].GetInvocationList())
            {
                _events[key] -= action;
            }
        }
    }

    /// <summary>
    /// Dispatching a key with no listeners does nothing.
    /// </summary>
    public static void Dispatch(Event key)
    {
        if (_events.ContainsKey(key))
        {
            if (_events[key] != null)
            {
                _events[key]();
            }
        }
    }
}
