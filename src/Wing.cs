/*
 * Every frame, after Update, pins two optional wing transforms 0.3 units either side of their
 * parent's origin.
 */
using UnityEngine;

public class Wing : MonoBehaviour
{
    public Transform leftWing;
    public Transform rightWing;

    private void LateUpdate()
    {
        // Unity's bool check skips wings that are unassigned or destroyed.
        if (leftWing) { leftWing.localPosition = new Vector3(-0.3f, 0.0f, 0.0f); }
        if (rightWing) { rightWing.localPosition = new Vector3(0.3f, 0.0f, 0.0f); }
    }
}
