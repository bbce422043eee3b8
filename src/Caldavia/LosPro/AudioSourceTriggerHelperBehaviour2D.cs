/*
 * Routes only 2D trigger contacts to OnTargetEnter. The inherited 3D handler is emptied, and the
 * 2D one forwards the entering collider's GameObject.
 */
using UnityEngine;

namespace Caldavia.LosPro
{
    public class AudioSourceTriggerHelperBehaviour2D : AudioSourceTriggerHelperBehaviour
    {
        protected override void OnTriggerEnter(Collider col)
        {
            
        }

        protected virtual void OnTriggerEnter2D(Collider2D col)
        {
            OnTargetEnter(col.gameObject);
        }
    }
}
