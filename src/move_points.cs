using UnityEngine;

public class move_points : MonoBehaviour
{
    public Transform pos;

    // Update is called once per frame
    void Update()
    {
        // Keeps this object at x 0, a fixed 189 units above pos, so it tracks pos vertically only.
        transform.position = new Vector2(0, pos.position.y+189);
    }
}
