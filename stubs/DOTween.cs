// Stand-in for DOTween: the one tween that the game uses, run as a coroutine on the slider.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Action onComplete;

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOValue(this Slider target, float endValue, float duration)
        {
            Tweener tweener = new Tweener();
            target.StartCoroutine(Move(target, target.value, endValue, Engine.time, duration, tweener));
            return tweener;
        }

        static IEnumerator Move(Slider target, float startValue, float endValue, float startTime, float duration, Tweener tweener)
        {
            for (float done; (done = (Engine.time - startTime) / duration) < 1;)
            {
                // Linear here, unlike DOTween, whose default ease is OutQuad.
                target.value = startValue + (endValue - startValue) * done;
                yield return null;
            }
            target.value = endValue;
            tweener.onComplete?.Invoke();
        }
    }
}
