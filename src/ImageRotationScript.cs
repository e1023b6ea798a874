/*
 * Caches its own Transform at Start, then starts a coroutine every frame that waits one frame and
 * ends without changing anything.
 */
using System.Collections;
using UnityEngine;

public class ImageRotationScript : MonoBehaviour
{
    public Transform mainTransform;

    private void Start()
    {
        mainTransform = gameObject.GetComponent<Transform>();
    }

    private void Update()
    {
        StartCoroutine("LoadingDisplay");
    }

    private void FixedUpdate()
    {
    }

    private IEnumerator LoadingDisplay()
    {
        yield return null;
    }
}
