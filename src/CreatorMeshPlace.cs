using UnityEngine;

public class CreatorMeshPlace : MonoBehaviour {
    // The meshes that may be placed on this floor marker.
    public Mesh[] TrueMesh;
}
