/*
 * Spins LoadingBar by zRoation degrees about Z each frame, in a coroutine started in Start that
 * runs while the object stays active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageRotation : MonoBehaviour {


    public Image LoadingBar;
    public int zRoation;

    void Start()
    {
        StartCoroutine(LevelCoroutine());
    }

    IEnumerator LevelCoroutine()
    {

        while (true)
        {
            RectTransform rectTransform = LoadingBar.GetComponent<RectTransform>();
            rectTransform.Rotate(new Vector3(0, 0, zRoation));
            yield return null;

        }

    }
}
