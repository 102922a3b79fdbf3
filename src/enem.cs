using UnityEngine;

public class enem : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before the first frame, or Update fails reading its position.
    /// </summary>
    public Transform Target;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Moves at 1 unit per second regardless of frame rate and stops exactly on the target
        // without overshooting.
        transform.position = Vector3.MoveTowards(transform.position, Target.position, 1f * Time.deltaTime);
    }
}
