/*
 * Drives Coroutine<int> on an Owner behaviour with RunFrame. The value is the first int yielded,
 * an exception inside is rethrown by Value, and Cancle stops the routine; Finished is counted in
 * each case.
 */
using System;
using System.Collections;
using TelneDor.Core;
using UnityEngine;
using Xunit;

namespace TelneDor.Tests
{
    public class Owner : MonoBehaviour { }

    public class CoroutineTests
    {
        int steps;
        int finished;
        /// <summary>
        /// xUnit makes a new instance for each test, so steps, finished and owner start fresh.
        /// </summary>
        MonoBehaviour owner = new GameObject("Owner").AddComponent<Owner>();

        IEnumerator CountTo(int frames)
        {
            for (steps = 0; steps < frames; steps++)
                yield return steps % 2 == 0 ? null : "a frame";
            yield return steps;
            yield return -1;
        }

        IEnumerator Fail()
        {
            yield return null;
            throw new FormatException("bad");
        }

        Coroutine<int> Start(IEnumerator routine)
        {
            Coroutine<int> coroutine = new Coroutine<int>(owner, routine);
            coroutine.Finished += () => finished++;
            return coroutine;
        }

        [Fact]
        public void FirstIntYieldedIsTheValueAfterItsFrames()
        {
            Coroutine<int> coroutine = Start(CountTo(3));
            // Before the first int arrives, Value throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => coroutine.Value);
            for (int frame = 0; frame < 3; frame++)
            {
                Assert.False(coroutine.HasValue);
                MonoBehaviour.RunFrame();
            }
            MonoBehaviour.RunFrame();
            Assert.Equal(3, (int)coroutine);
            Assert.Equal(1, finished);
            // Cancelling after the value has arrived keeps the value.
            coroutine.Cancle();
            Assert.Equal(3, coroutine.Value);
        }

        [Fact]
        public void ExceptionInsideIsRethrownByValue()
        {
            Coroutine<int> coroutine = Start(Fail());
            MonoBehaviour.RunFrame();
            MonoBehaviour.RunFrame();
            Assert.Equal("bad", Assert.Throws<FormatException>(() => coroutine.Value).Message);
            Assert.Equal(1, finished);
        }

        [Fact]
        public void CancleStopsIt()
        {
            Coroutine<int> coroutine = Start(CountTo(3));
            coroutine.Cancle();
            MonoBehaviour.RunFrame();
            Assert.True(coroutine.IsCancelled);
            Assert.Throws<OperationCanceledException>(() => coroutine.Value);
            // steps is still 0 because CountTo took no step past its first yield.
            Assert.Equal(0, steps);
            Assert.Equal(1, finished);
        }
    }
}
