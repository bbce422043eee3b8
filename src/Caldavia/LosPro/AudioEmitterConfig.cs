/*
 * Serializable settings shared by the 3D and 2D emitters: debug flag, hearing range and emission
 * period.
 */
using System;

namespace Caldavia.LosPro
{
    [Serializable]
    public class AudioEmitterConfig
    {
        public bool debug = false;
        public float emitRange = 10f;
        public float emitInterval = 1f;
    }
}
