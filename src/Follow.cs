using UnityEngine;

public class Follow : MonoBehaviour
{
    public float Space;
    public Transform Target;

    // Update is called once per frame
    void Update()
    {
        // Tracks the target's x and y, raised by Space, and keeps its own z.
        transform.position = new Vector3(Target.position.x, Target.position.y + Space, transform.position.z);
    }
}
