using UnityEngine;
/// <summary>
/// Follows only the target's height. x and z are never changed. yVelocity carries SmoothDamp's
/// state between frames.
/// </summary>
public class posTest : MonoBehaviour
{
    public Transform target; // The target to follow
    private float yVelocity = 0F; // Current velocity N which we will not use.
    public float smoothTime = 0.3F; // Time to catch target.

    void Update()
    {

        // Smoothly tracks y position.
        float newY = Mathf.SmoothDamp(transform.position.y, target.position.y, ref yVelocity, smoothTime);

        transform.position = new Vector3(transform.position.x, newY, transform.position.z);

    }
}
