/*
 * Judges a sound hearable when it is loud enough and a NavMesh path from source to listener is not
 * much longer than the straight line between them. The volume threshold comes from the listener's
 * config, while the config passed in only controls debug drawing.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Caldavia.LosPro
{
    public class PathfindingAudioSourceHearableValidator : IAudioSourceHearableValidator
    {
        private ListenerConfiguration _config;
        /// <summary>
        /// A path may be up to 1.5 times the direct distance; sources 10 units apart allow a path
        /// under 15.
        /// </summary>
        private const float PathMaxLengthMultiplier = 1.5f;

        public PathfindingAudioSourceHearableValidator(ListenerConfiguration config)
        {
            this._config = config;
        }

        public bool IsHearable(IListener listener, IAudioSource source, AudioSourceInfo info)
        {
            if (info.volume >= listener.config.minHearingVolume)
            {
                var path = new NavMeshPath();
                // Area mask -1 includes every NavMesh area. When no path is found, the method
                // falls through and returns false.
                bool success = NavMesh.CalculatePath(source.transform.position, listener.transform.position, -1, path);
                if (success)
                {
                    var corners = path.corners;
                    float lineDist = 0f;
                    for (int i = 0; i < corners.Length - 1; i++)
                    {
                        // The path length is the sum of the segments between consecutive corners.
                        lineDist += Vector3.Distance(corners[i], corners[i + 1]);

                        if (_config.debug)
                        {
                            Debug.DrawLine(corners[i], corners[i + 1], Color.red, 0.2f);
                        }
                    }

                    return lineDist < Vector3.Distance(source.transform.position, listener.transform.position) * PathMaxLengthMultiplier;
                }
            }

            return false;
        }
    }
}
