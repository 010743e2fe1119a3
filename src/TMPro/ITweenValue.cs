/*
 * Contract for a tween driven by a float progress value, exposing its duration, time-scale setting
 * and a target check.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Profiling;


namespace TMPro
{
    internal interface ITweenValue
    {
        void TweenValue(float floatPercentage);

        bool ignoreTimeScale { get; }
        float duration { get; }

        bool ValidTarget();
    }
}
