/*
 * Shows a recommendation board for one of three vegetables: Qiezi, Lajiao or Mogu. SetRecVtb must
 * set the type before Start runs, because Start uses it to spawn the matching 3D model and to pick
 * the word and range sprites. In the "main" scene the board anchors to the tk2dCamera. In
 * "mainMenu", SetBtnsCamera rewires this board and the buttons of BuyPopBoard, BuySuccess and
 * NoGemsBoard to a given camera. Closing reports to LoseBoard in "main" or raises
 * closeHeroRecommedMenuBtnEvent in "mainMenu".
 */
using System;
using UnityEngine;

public class RecommendBoard : MonoBehaviour
{

    public Transform ObjBG;
    public GameObject wordObj;
    public GameObject rangeObj;
    public GameObject buyHeroBtnObj;
    public GameObject closeHeroMenuBtnOBj;
    public delegate void closeHeroRecommedMenuBtnHandleEvent();
    public event closeHeroRecommedMenuBtnHandleEvent closeHeroRecommedMenuBtnEvent;
    public delegate void closeNoGemsBoardToShopHandleEvent();
    public event closeNoGemsBoardToShopHandleEvent closeNoGemsBoardToShopEvent;
    private LevelMapType VtbType;
    static private RecommendBoard inst = null;

    private RecommendBoard()
    {
        inst = this;
    }
    static public RecommendBoard Instance
    {
        get
        {
            return inst;

        }
    }

    void Start()
    {
        if (Application.loadedLevelName.Equals("main"))
        {
            GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
        }
        Create3DVtb();
        SetWordForVtb();
        SetRangeImage();
    }

    public void SetBtnsCamera(Camera theBtnCamera)
    {
        // Acts only in "mainMenu"; the BuyPopBoard, BuySuccess and NoGemsBoard singletons must
        // already exist when this is called.
        if (Application.loadedLevelName.Equals("mainMenu"))
        {
            GetComponent<tk2dCameraAnchor>().AnchorCamera = theBtnCamera;
            buyHeroBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
            closeHeroMenuBtnOBj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
            BuyPopBoard.Instance.buyBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
            BuyPopBoard.Instance.closeBuyPropBoardBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
            BuySuccess.Instance.closeBuySuccessMenuBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
            NoGemsBoard.Instance.goToShopBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
            NoGemsBoard.Instance.closeNoGemsBoardBtnObj.GetComponent<tk2dButton>().viewCamera = theBtnCamera;
        }
    }

    void SetRangeImage()
    {
        String spiteName = null;
        // Only the three recommended types map to a range sprite name; any other type leaves
        // spiteName null.
        switch (this.VtbType)
        {
            case LevelMapType.Qiezi:
                spiteName = "ui_tj01";
                break;
            case LevelMapType.Lajiao:
                spiteName = "ui_tj02";
                break;
            case LevelMapType.Mogu:
                spiteName = "ui_tj03";
                break;
        }
        rangeObj.GetComponent<tk2dSprite>().spriteId = rangeObj.GetComponent<tk2dSprite>().GetSpriteIdByName(spiteName);
    }

    public void SetRecVtb(LevelMapType type)
    {
        this.VtbType = type;
    }

    void Create3DVtb()
    {
        String thePath = null;
        GameObject ForeVegetable;
        switch (VtbType)
        {
            case LevelMapType.Qiezi:
                thePath = "qiezi";
                break;
            case LevelMapType.Lajiao:
                thePath = "lajiao";
                break;
            case LevelMapType.Mogu:
                thePath = "mogu";
                break;
        }
        // The prefab path is "3D/Prefab/" plus the lowercase type name, for example
        // "3D/Prefab/mogu" for Mogu.
        ForeVegetable = Instantiate(Resources.Load("3D/Prefab/" + thePath)) as GameObject;
        ForeVegetable.transform.parent = ObjBG;
        ForeVegetable.transform.localPosition = new Vector3(0, 0, -50f);
        ForeVegetable.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }

    void SetWordForVtb()
    {
        switch (VtbType)
        {
            case LevelMapType.Qiezi:
                wordObj.GetComponent<tk2dSprite>().spriteId = wordObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_pt57");
                break;
            case LevelMapType.Lajiao:
                wordObj.GetComponent<tk2dSprite>().spriteId = wordObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_pt58");
                break;
            case LevelMapType.Mogu:
                wordObj.GetComponent<tk2dSprite>().spriteId = wordObj.GetComponent<tk2dSprite>().GetSpriteIdByName("word_pt59");
                break;
        }
    }
    void CloseButtonPress()
    {
        // The close path depends on the loaded scene: "main" hands control back to LoseBoard,
        // "mainMenu" notifies the event's subscribers, and the board is destroyed in every case.
        if (Application.loadedLevelName.Equals("main"))
        {
            LoseBoard.Instance.RecommendBoardOver();
        }
        else if (Application.loadedLevelName.Equals("mainMenu"))
        {
            closeHeroRecommedMenuBtnEvent();
        }
        Destroy(gameObject);
    }
    void BuyButtonPress()
    {
        // The shared BuyPopBoard is shown and given this board's type, so it offers the same
        // vegetable.
        BuyPopBoard.Instance.gameObject.SetActive(true);
        BuyPopBoard.Instance.GetComponent<BuyPopBoard>().SetType(VtbType);
    }

    /// <summary>
    /// C# events can only be invoked inside their declaring class, so these public wrappers let
    /// other boards raise them.
    /// </summary>
    public void CloseHeroRecommendMenuFun()
    {
        closeHeroRecommedMenuBtnEvent();
    }

    public void CloseNoGemsBoardToShopFun()
    {
        closeNoGemsBoardToShopEvent();
    }
}
