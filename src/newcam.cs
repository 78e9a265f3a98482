/*
 * Moves the camera smoothly so that a point just above the target settles at viewport (0.5, 0.45).
 */
using UnityEngine;

public class newcam : MonoBehaviour
{
    public Transform target;
    public float dampTime = 0.15f;
    /// <summary>
    /// SmoothDamp updates this between frames, so it has to persist as a field.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    void Start()
    {

    }
    // Update is called once per frame

    void Update()
    {
        if (target)
        {
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(new Vector3(target.position.x, target.position.y + 0.1F, target.position.z));
            // The target's viewport depth is used to turn the fixed viewport spot back into world
            // space. The difference between the two points is how far the camera must move. For
            // example, a target at viewport x 0.7 gives an offset of 0.2 of the view width to the
            // right.
            Vector3 delta = new Vector3(target.position.x, target.position.y + 0.1F, target.position.z) - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5F, 0.45F, point.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }

    }
}
