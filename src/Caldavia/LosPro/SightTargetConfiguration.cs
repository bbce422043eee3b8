/*
 * Serializable per-target sight settings: a debug flag, a detection time, two visibility
 * multipliers and an instant-detection flag, each with a default that Unity saves and shows in the
 * inspector.
 */
using System;
using UnityEngine;

namespace Caldavia.LosPro
{
    [Serializable]
    public class SightTargetConfiguration
    {
        public bool debug;

        public float detectionTime = 0.5f;

        [Tooltip("A multiplier that can be used to make a sighttarget harder to detect.\\n\r\n                Example:\\n\r\n                IObserver has a minSightFactor of 0.2 (targets have to be at least 20% visible to detect them)\\n\r\n                When using a minVisibleMultiplier of 2 this target has to be at least 40% visible.")]
        public float minVisibilityMultiplier = 1.0f;

        public float visibilityMultiplier = 1.0f;

        public bool canInstantlyBeDetected = true;
    }
}
