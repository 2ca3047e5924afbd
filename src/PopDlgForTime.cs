/*
 * Drives a pop-up that lets the player spend 30 gems to enter a level. GetButtonPress checks the
 * gem total and either deducts the gems and loads the "loading" scene with GameDate.nowLevel set
 * to "main", or opens a buy menu and hides the board. The board returns when that menu's close
 * event calls SetActive. Instance returns the most recently constructed component.
 */
using UnityEngine;

public class PopDlgForTime : MonoBehaviour
{
    private GameObject buySpecialBagMenuObj;
    public GameObject board;
    private static PopDlgForTime inst = null;
    private PopDlgForTime()
    {
        inst = this;
    }
    public static PopDlgForTime Instance
    {
        get
        {
            return inst;
        }
    }
    void Start()
    {
        board.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
    }
    void CloseButtonPress()
    {

        // Closing re-enables the ActiveEnd view before this dialog's whole GameObject is
        // destroyed.
        ActiveEnd.Instance.SetActive();
        Destroy(gameObject);
    }
    void GetButtonPress()
    {
        // The total is truncated to int; with 45 gems the player pays 30 and keeps 15.
        int temp = (int)GameDate.GetTotalGemNum();
        if (temp >= 30)
        {
            temp -= 30;
            GameDate.SetTotalGemNum(temp);
            GameDate.SetActive01Times(1);
            GameDate.nowLevel = "main";
            Application.LoadLevelAsync("loading");
        }
        else
        {

            // The buy menu is created only once and reused on later presses; it is parented here,
            // so it goes away when this dialog is destroyed.
            if (buySpecialBagMenuObj == null)
            {
                buySpecialBagMenuObj = Instantiate(Resources.Load("buySpecialBagMenuPfb")) as GameObject;
                buySpecialBagMenuObj.transform.parent = this.transform;
                buySpecialBagMenuObj.transform.localPosition = new Vector3(board.transform.position.x, board.transform.position.y, -10);
            }

            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().InitSpecialBag(2, tk2dCamera.Instance.ScreenCamera, gameObject);
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeMenuPlaySoundEvent += PlaySoundOfCloseMenu;
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().playWindowSoundEvent += PlaySoundOfPopupWindowMenu;
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().updateTotalGemEvent += UpdateTotalGemLabel;
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeBuySpecialBagMenuBtnPressEvent += CloseBuySpecialBagMenu;
            board.SetActive(false);
        }
    }

    void CloseBuySpecialBagMenu()
    {
        SetActive();
    }

    void PlaySoundOfCloseMenu()
    {
    }

    void PlaySoundOfPopupWindowMenu()
    {
    }

    void UpdateTotalGemLabel()
    {
    }

    public void SetActive()
    {
        board.SetActive(true);
    }
}
