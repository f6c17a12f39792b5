/*
 * Data carried on a prefab: its mesh filter and the offsets used when placing it.
 */
using UnityEngine;

public class ReferenceOnMeshFilter : MonoBehaviour {
    public MeshFilter Mesh;
    public Vector3 offsetPosition, offsetRotation, offsetScale;
}
