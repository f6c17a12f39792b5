/*
 * Swaps a set of scene objects for copies of a prefab, in the editor as well as in play mode. If
 * no list is set, Start fills it with the child objects that have a Tree component. Ticking doIt
 * makes the next Update do the swap once.
 */
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

[ExecuteInEditMode]
public class ChangeObjectToPrefab : MonoBehaviour {
    public Transform[] objects;
    public Object prefab;
    public bool doIt;

    void Start() {
        if (objects == null || objects.Length == 0) {
            objects = GetComponentsInChildren<Tree>()
                .Select(ob => ob.GetComponent<Transform>())
                .ToArray();

        }

    }

    void Update() {
        if (doIt) {
            for (int i = 0; i < objects.Length; i++) {
                var ob = objects[i];
                var go = Instantiate(prefab, ob.position, ob.rotation) as GameObject;
                go.name = prefab.name;
                go.transform.parent = transform;
                DestroyImmediate(objects[i].gameObject);
                // Putting the new copy's transform back into the array means a later run replaces
                // the copies, not the destroyed objects.
                objects[i] = go.transform;
            }
            doIt = false;
        }
    }
}
