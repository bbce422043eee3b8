// Stand-in for the radar's map marker: the component that the radar draws. Nothing is drawn here.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
}
