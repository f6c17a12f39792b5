/*
 * Runs a build preview that follows target on a grid. A slider turns it, and it shows the On or Of
 * material depending on whether placing is allowed. UpdateObj2 starts a session: it loads the
 * item's mesh, scale and offsets and adds a trigger collider. Triggers from the water layer and
 * from CreatorMeshPlace markers switch canbuild on and off. CreateObj places obj and CancelCreate
 * destroys it. Both put the preview back into its hidden, empty state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Creator : MonoBehaviour {
    private float fbGridSize;
    public ItemType objtype;
    public GameObject obj;

    public Transform plrtr;

    public Transform target;
    public Material On;
    public Material Of;
    private GameController gc;

    private float snapStep;

    private float rotationStep;

    private MeshFilter meshFilter;

    private MeshRenderer meshRenderer;

    private Slider slider;
    public Vector3 offsetPosition, offsetRotation, offsetScale;
    public ItemType type;

    /// <summary>
    /// The preview, confirm button and slider are hidden by scaling them to zero until a session
    /// starts.
    /// </summary>
    void Awake() {
        transform.localScale = Vector3.zero;
        gc = GameObject.Find("GameController").GetComponent<GameController>();
        gc.btnCreator.transform.localScale = Vector3.zero;
        gc.Slider.transform.localScale = Vector3.zero;

        fbGridSize = gc.fbGridSize;
        snapStep = fbGridSize * 2;
        rotationStep = 45;

        meshFilter = GetComponent<MeshFilter>();

        meshRenderer = GetComponent<MeshRenderer>();

        slider = GameController.Instance.Slider.GetComponent<Slider>();
    }

    /// <summary>
    /// Yaw is slider.value times 45 degrees plus the offset yaw. Position is rounded to the nearest
    /// multiple of snapStep on each axis. For example, a grid size of 0.5 with k = 2 gives a step
    /// of 1, so x = 3.4 snaps to 3 and x = 3.6 to 4. Outside floor-only mode, a downward raycast
    /// sets the height so the bounds' half-height sits above the hit point, and then offsetPosition
    /// is added.
    /// </summary>
    private void UpdateObj(ItemType it, Transform tr, int k = 2) {
        snapStep = fbGridSize * k;
        tr.eulerAngles = new Vector3(offsetRotation.x, slider.value*rotationStep + offsetRotation.y, offsetRotation.z);
        tr.position = new Vector3(Mathf.Round(target.position.x / snapStep) * snapStep, Mathf.Round(target.position.y / snapStep) * snapStep,
            Mathf.Round(target.position.z / snapStep) * snapStep);
        if(buildMode != buildMode.OnlyFloorCraft) { 
         if (Physics.Raycast(tr.position, Vector3.down, out var hit)) {
            tr.localPosition = new Vector3(tr.localPosition.x, hit.point.y + meshRenderer.bounds.extents.y,
                tr.localPosition.z);

        }
            tr.position += offsetPosition;
        }
    }

    /// <summary>
    /// Unity appends " Instance" to the name of the mesh copy it returns from meshFilter.mesh, so
    /// that suffix is added before comparing. A marker is left visible and clickable only when one
    /// of its TrueMesh names matches. The break keeps a later mismatch from hiding it again.
    /// </summary>
    public void FindAllFloor() {
        var places = FindObjectsOfType<CreatorMeshPlace>();
        for (int i = 0; i < places.Length; i++) {
            for (var j = 0; j < places[i].TrueMesh.Length; j++) {
                if (places[i].TrueMesh[j].name + " Instance" == meshFilter.mesh.name) {
                    places[i].GetComponent<MeshRenderer>().enabled = true;
                    places[i].GetComponent<BoxCollider>().enabled = true;
                    break;
                }
                    places[i].GetComponent<BoxCollider>().enabled = false;
                    places[i].GetComponent<MeshRenderer>().enabled = false;
            }
        }
        
    }

    /// <summary>
    /// Runs every frame from Update, so the material and confirm button always follow the current
    /// canbuild value.
    /// </summary>
    public void canBuild() {
        if (canbuild) {
            meshRenderer.material = On;
            gc.btnCreator.transform.localScale = Vector3.one;
        }
        else {
            meshRenderer.material = Of;
            gc.btnCreator.transform.localScale = Vector3.zero;
        }
    }

    
    /// <summary>
    /// obj must carry a ReferenceOnMeshFilter. Its mesh and offsets set how the preview looks and
    /// where it sits.
    /// </summary>
    public void UpdateObj2(GameObject obj, buildMode bMode) {
        buildMode = bMode;
        meshFilter.mesh = obj.GetComponent<ReferenceOnMeshFilter>().Mesh.sharedMesh;
        transform.localScale = obj.transform.localScale;
       // The trigger collider lets OnTriggerEnter and OnTriggerExit see water and floor markers.
       // CreateObj and CancelCreate remove it.
       gameObject.AddComponent<BoxCollider>().isTrigger = true;
        transform.rotation = obj.transform.rotation;
        offsetPosition = obj.GetComponent<ReferenceOnMeshFilter>().offsetPosition;
        offsetRotation = obj.GetComponent<ReferenceOnMeshFilter>().offsetRotation;
        offsetScale = obj.GetComponent<ReferenceOnMeshFilter>().offsetScale;

        FindAllFloor();
        // A boat waits for water and a floor-only build for a marker; the triggers allow them.
        canbuild = buildMode != buildMode.OnlyFloorCraft && objtype != ItemType.Boat;
    }

    /// <summary>
    /// Set by UpdateObj2 and by trigger entry, and cleared by trigger exit, CreateObj and
    /// CancelCreate.
    /// </summary>
    private bool canbuild;
    private Vector3 closerObj;
    public bool findparent;
    public buildMode buildMode;

    void Update() {
        canBuild();
        UpdateObj(objtype, transform);
        // обновляем позицию нашего крафта к позиции тайла
    }

    /// <summary>
    /// In floor-only mode, obj takes the marker's pose, so the marker decides where the item goes,
    /// not the snapped preview.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if (buildMode == buildMode.OnlyFloorCraft) {
            if (other.gameObject.GetComponent<CreatorMeshPlace>()) {
                canbuild = true;
                obj.transform.position = other.gameObject.transform.position;
                obj.transform.rotation = other.gameObject.transform.rotation;
            }
        }
        if (objtype == ItemType.Boat) {
            if (other.gameObject.layer == LayerMask.NameToLayer("Water")) {
                canbuild = true;
            }
        }
    }

    /// <summary>
    /// Leaving a marker moves obj back to the world origin and blocks the build.
    /// </summary>
    private void OnTriggerExit(Collider other) {
        if (objtype == ItemType.Boat) {
            if (other.gameObject.layer == LayerMask.NameToLayer("Water")) {
                canbuild = false;
            }
        }
        if (buildMode == buildMode.OnlyFloorCraft) { 
            if (other.gameObject.GetComponent<CreatorMeshPlace>()) {
                obj.transform.position = Vector3.zero;
                canbuild = false;        
            }
        }
    }

    /// <summary>
    /// Outside floor-only mode, obj copies the preview's pose. offsetPosition is subtracted because
    /// UpdateObj added it, and a boat also undoes its offset rotation. After that the item is used
    /// up and recorded, and the preview resets to Fists. Removing the trigger collider lets the
    /// next UpdateObj2 add a new one.
    /// </summary>
    public void CreateObj() {
        if (buildMode != buildMode.OnlyFloorCraft) {
            obj.transform.rotation = transform.rotation;
            obj.transform.position = transform.position - offsetPosition;
            obj.transform.localScale = transform.localScale;
            if (objtype == ItemType.Boat) {
                obj.transform.Rotate(-offsetRotation);
            }
        }
        transform.localScale = Vector3.zero;

        GameController.Instance.ConsumeItem(objtype);

        GameController.Instance.buildsaver.AddBuild(objtype, obj.transform);

        gc.btnCreator.transform.localScale = Vector3.zero;
        gc.btnCreatorCancel.transform.localScale = Vector3.zero;
        gc.Slider.transform.localScale = Vector3.zero;
        offsetPosition = Vector3.zero;
        offsetRotation = Vector3.zero;
        offsetScale = Vector3.zero;
        objtype = ItemType.Fists;
        meshFilter.mesh = null;
        FindAllFloor();
        canbuild = false;
        Destroy(gameObject.GetComponent<BoxCollider>());
    }

    /// <summary>
    /// Unlike CreateObj, this destroys obj and uses up no item.
    /// </summary>
    public void CancelCreate() {
        transform.localScale = Vector3.zero;
        gc.btnCreator.transform.localScale = Vector3.zero;
        canbuild = false;
        gc.btnCreatorCancel.transform.localScale = Vector3.zero;
        gc.Slider.transform.localScale = Vector3.zero;
        offsetPosition = Vector3.zero;
        offsetRotation = Vector3.zero;
        offsetScale = Vector3.zero;
        Destroy(obj);
        objtype = ItemType.Fists;
        meshFilter.mesh = null;
        FindAllFloor();
        Destroy(gameObject.GetComponent<BoxCollider>());
    }
}
