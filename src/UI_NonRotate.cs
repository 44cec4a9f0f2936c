/*
 * Restores the world rotation and local position captured in Awake each frame, so parent rotation
 * and local offsets get undone.
 */
using UnityEngine;

public class UI_NonRotate : MonoBehaviour
{
    private Quaternion rotation;
    private Vector3 position;
    public bool keepRotation = true, keepPosition = true;

    void Awake () {
        rotation = transform.rotation;
        position = transform.localPosition;
    }

    /// <summary>
    /// LateUpdate runs after every Update, so this overrides that frame's changes.
    /// </summary>
    void LateUpdate () {
        // Ignore parent rotation
        if (keepRotation) {
            transform.rotation = rotation;
        }
        if (keepPosition) {
            transform.localPosition = position;
        }
    }
}
