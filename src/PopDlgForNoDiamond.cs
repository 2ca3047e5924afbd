/*
 * No-diamond popup. Close reactivates the time popup and destroys itself; OK stores "main" in
 * nowLevel and loads the "loading" scene.
 */
using UnityEngine;

public class PopDlgForNoDiamond : MonoBehaviour {
    public GameObject board;
	
    private static PopDlgForNoDiamond inst;
    public static PopDlgForNoDiamond Instance
    {
        get { return inst; }
    }
    private PopDlgForNoDiamond()
    {
        inst = this;
    }
	void Start () 
    {
        board.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
	}

    private void CloseButtonPress()
    {
        PopDlgForTime.Instance.SetActive();
        Destroy(gameObject);
    }
    private void OKButtonPress()
    {
        GameDate.nowLevel = "main";
        Application.LoadLevelAsync("loading");
    }
}
