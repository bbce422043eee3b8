/*
 * Judges a sound hearable when it is loud enough and a line cast from the source reaches the
 * listener or a valid target. Casts go to the listener's position and four points around it, using
 * the injected raycaster and the configured layer mask. The first probe that is clear or valid
 * returns true.
 */
using UnityEngine;

namespace Caldavia.LosPro
{
    public class RaycastAudioSourceHearableValidator : IAudioSourceHearableValidator
    {
        private ISightRaycaster _raycaster;
        private ListenerConfiguration _config;

        public RaycastAudioSourceHearableValidator(ISightRaycaster raycaster, ListenerConfiguration config)
        {
            this._raycaster = raycaster;
            _config = config;
        }

        public bool IsHearable(IListener listener, IAudioSource source, AudioSourceInfo info)
        {
            if (info.volume >= listener.config.minHearingVolume)
            {
                // The centre plus up, down, left and right offsets, all in the X/Y plane.
                var offsets = new[]
                {
                    new Vector3(0, 0), new Vector3(0, 1),
                    new Vector3(0, -1), new Vector3(-1, 0),
                    new Vector3(1, 0), 
                };

                // Runs once with j = 1, so offsets scale to 1.5 units. A listener at (2,0,0) gives
                // probes (2,0,0), (2,1.5,0), (2,-1.5,0), (0.5,0,0) and (3.5,0,0).
                for (int j = 1; j < 2; j++)
                {
                    foreach (var offset in offsets)
                    {
                        var listenerPos = listener.transform.position + offset * j * 1.5f;

                        RaycastHit hit;
                        var result = _raycaster.Linecast(source.transform.position, listenerPos, out hit, _config.raycastLayer);
                        // A cast that hits nothing is filled in as if it struck the listener at
                        // the probe point, so the debug line and the check below treat it as
                        // unobstructed.
                        if (result == false)
                        {
                            // Assume listener is target
                            hit.gameObject = listener.gameObject;
                            hit.point = listenerPos;
                            hit.normal = Vector3.zero;
                        }

                        if (_config.debug)
                        {
                            LosDebugUtility.DrawDebugLine(source.gameObject, hit.gameObject, listener.gameObject, source.transform.position, hit.point, listenerPos, Color.magenta, Color.black, 0.1f);
                        }

                        if (LosUtility.IsValidTarget(listener.gameObject, hit.gameObject) || result == false)
                        {
                            return true;
                        } 
                    }
                }
            }

            return false;
        }
    }
}
