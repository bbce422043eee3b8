/*
 * An empty Unity component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace Caldavia.LosPro
{
    public class ExtrapolationDebugger : MonoBehaviour
    {

    }
}
