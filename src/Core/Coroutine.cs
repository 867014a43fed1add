/*
 * Runs an enumerator as a Unity coroutine on an owner MonoBehaviour and captures a typed result
 * from it. The wrapper steps the wrapped enumerator by hand and passes other yielded values
 * through to Unity. It stops at the first yielded value of type T, at an exception, or at the end.
 * Finish then disposes the enumerator, raises Finished once and detaches. Value rethrows any
 * captured exception, including the one set by Cancle.
 */
using UnityEngine;
using System;
using System.Collections;

namespace TelneDor.Core
{
    public class Coroutine<T>
    {
        bool _hasValue;
        T _value;
        Exception _exception;
        MonoBehaviour _owner;
        IEnumerator _wrapper;
        IEnumerator _wrapped;

        Coroutine _internalCoroutine;

        public Coroutine InternalCoroutine { get { return _internalCoroutine; } }

        public T Value
        {
            get
            {
                if (_exception != null)
                    throw _exception;
                // Reached when the enumerator ended without yielding a T.
                if (!_hasValue)
                    throw new InvalidOperationException();
                return _value;
            }
        }

        public bool HasValue { get { return _hasValue; } }

        public bool IsCancelled { get { return _exception is OperationCanceledException; } }

        public event Action Finished;

        public Coroutine(MonoBehaviour owner, IEnumerator wrapped)
        {
            _owner = owner;
            _wrapped = wrapped;
            _wrapper = WrapperCoroutine();
            // StartCoroutine runs the first step immediately, so an enumerator that finishes there
            // raises Finished before callers can subscribe.
            _internalCoroutine = _owner.StartCoroutine(_wrapper);
        }

        public void Cancle()
        {
            // Does nothing once it has finished (Finish clears the owner), so a result or the first
            // exception is kept.
            if (_exception != null || _owner == null) return;
            _owner.StopCoroutine(_wrapper);
            _exception = new OperationCanceledException();
            Finish();
        }

        IEnumerator WrapperCoroutine()
        {
            while (true)
            {
                try
                {
                    if (!_wrapped.MoveNext())
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    _exception = e;
                    break;
                }
                // A yielded T is kept as the result and not passed on to Unity; everything else,
                // including null, is yielded as a wait instruction.
                if (_wrapped.Current == null || !(_wrapped.Current is T))
                {
                    yield return _wrapped.Current;
                }
                else
                {
                    _value = (T)_wrapped.Current;
                    _hasValue = true;
                    break;
                }
            }

            Finish();
        }

        void Finish()
        {
            ((IDisposable)_wrapped).Dispose();
            if(Finished != null)
            {
                Finished();
            }
            _owner = null;
            Finished = null;
        }

        public static explicit operator Coroutine(Coroutine<T> value)
        {
            return value.InternalCoroutine;
        }

        public static explicit operator T(Coroutine<T> c)
        {
            return c.Value;
        }
    }
}
