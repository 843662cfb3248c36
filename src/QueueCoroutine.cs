/*
 * Runs a queue of coroutines strictly one after another. A subclass fills the queue through
 * AddToQueue, then calls StartQueue. Each step receives OnCallback and must call it with true to
 * advance or false to stop, which raises QueueCompleted after the last successful step or
 * QueueFailed at the first failure.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public abstract class QueueCoroutine : MonoBehaviour
{
    private Queue<IEnumerator> _queue = new Queue<IEnumerator>();
    private IEnumerator _currentCoroutine;

    public abstract void InitializeQueue();
    protected void StartQueue()
    {
        NextStep();
    }

    public event UnityAction QueueCompleted;
    public event UnityAction QueueFailed;

    private void NextStep()
    {
        if (_currentCoroutine == null)
        {
            // Queue.Dequeue throws on an empty queue, so at least one step must be queued before
            // StartQueue.
            _currentCoroutine = _queue.Dequeue();
            StartCoroutine(_currentCoroutine);
        }
    }

    protected void AddToQueue(Func<UnityAction<bool>, IEnumerator> enumerator)
    {
        _queue.Enqueue(enumerator(OnCallback));
    }

    protected void OnCallback(bool state)
    {
        _currentCoroutine = null;

        if (state)
        {
            if (_queue.Count > 0)
            {
                NextStep();
            }

            else
            {
                if (QueueCompleted != null) QueueCompleted();
            }
        }
        else
        {
            if (QueueFailed != null) QueueFailed();
        }
    }
}
