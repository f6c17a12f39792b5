/*
 * Keeps a list of placed builds; each AddBuild call appends a snapshot of the transform's world
 * position, euler rotation and local scale at that moment.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildSaver : MonoBehaviour {
    public List<SavedBuild> builds = new List<SavedBuild>();

    public void AddBuild(ItemType type, Transform tr) {
        builds.Add(new SavedBuild { itemType = type, position = tr.position, rotation = tr.eulerAngles, scale = tr.localScale });
    }
}

[System.Serializable]
public class SavedBuild {

    public ItemType itemType;
    public Vector3 position;
    public Vector3 rotation;
    public Vector3 scale;

}
