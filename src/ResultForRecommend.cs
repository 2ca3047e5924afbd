/*
 * A result board that anchors to the tk2dCamera screen camera on Start. On close it reports to
 * LoseBoard, plays the "U_clickS1" click sound and destroys itself. VtbType is set by the caller
 * and read in Start.
 */
using UnityEngine;

public class ResultForRecommend : MonoBehaviour
{

    public GameObject recommendVtb;
    private LevelMapType _VtbType;
    static private ResultForRecommend inst = null;

    private ResultForRecommend()
    {
        inst = this;
    }
    public LevelMapType VtbType
    {
        get
        {
            return _VtbType;
        }
        set
        {
            _VtbType = value;
        }
    }
    static public ResultForRecommend Instance
    {
        get
        {
            return inst;
        }
    }

    void Start()
    {
        GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;

        switch (VtbType)
        {
            case LevelMapType.Qiezi:

                break;
            case LevelMapType.Lajiao:

                break;
            case LevelMapType.Mogu:

                break;
        }
    }

    void CloseButtonPress()
    {
        // LoseBoard.RecommendBoardOver is called before the board is destroyed, the same as
        // RecommendBoard's close in the "main" scene.
        LoseBoard.Instance.RecommendBoardOver();
        SoundManage.Instance.PlaySound("U_clickS1");
        Destroy(gameObject);

    }
}
