/*
 * Per-listener settings. raycastLayer ~0 sets every layer bit, and minHearingVolume is the lowest
 * volume the validators accept.
 */
using System;
using UnityEngine;

namespace Caldavia.LosPro
{
    [Serializable]
    public class ListenerConfiguration
    {
        public bool debug = false;
        public LayerMask raycastLayer = ~0;

        [Range(0, 1)]
        public float minHearingVolume = 0.1f;
    }
}
