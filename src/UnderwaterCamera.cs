/*
 * Tells whether the camera's world y is strictly below waterLevel.
 */
using UnityEngine;

public class UnderwaterCamera : MonoBehaviour {
    public float waterLevel;

    public bool isUnder {
        get { return transform.position.y < waterLevel; }
    }
}
