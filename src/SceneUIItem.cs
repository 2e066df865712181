/*
 * Keeps a UI element over a 3D target. After moving the element under a named layer of a named
 * canvas, it places it each frame at the target's screen point, scaled to canvas units.
 */
using UnityEngine;

public class SceneUIItem : MonoBehaviour
{
    public Transform target; //2Dobject需要的座標
    public string TargetCanvas; //要塞在哪個meber canvas
    public string TargetUILayer; //要放在哪個ui layer中
    public float distance = 100;

    private GameObject canver;
    private GameObject layer;

    private float xscale;
    private float yscale;

    //共用區域
    public Vector3 pointSave;

    RectTransform rectTransfrom;

    // Use this for initialization
    void Start()
    {
        canver = GameObject.Find(TargetCanvas);
        if (canver == null)
        {
            Debug.LogError("NoTargetCanvas");
            GameObject.Destroy(this.gameObject);
            return;
        }
        // The leading slash searches from the scene root, so the layer must be a direct child of a
        // root object named TargetCanvas.
        layer = GameObject.Find("/" + TargetCanvas + "/" + TargetUILayer);
        if (layer == null)
        {
            Debug.LogError("NoTargetUILayer");
            GameObject.Destroy(this.gameObject);
            return;
        }

        // Gives canvas units per screen pixel, e.g. a 1280 wide canvas on a 640 pixel screen gives
        // 2, so screen x 320 maps to 640.
        xscale = canver.GetComponent<RectTransform>().rect.width / Screen.width;
        yscale = canver.GetComponent<RectTransform>().rect.height / Screen.height;

        rectTransfrom = GetComponent<RectTransform>();
        rectTransfrom.parent = layer.transform;
        transform.localScale = Vector3.one;
    }

    // Update is called once per frame
    void Update()
    {
        // rectTransfrom stays null when Start bailed out, so Update does nothing until the object
        // is gone.
        if (target == null || rectTransfrom == null)
            return;

        pointSave = Camera.main.WorldToScreenPoint(target.position);//找到對應物件的座標
        rectTransfrom.anchoredPosition = new Vector2(pointSave.x * xscale, pointSave.y * yscale);
    }
}
