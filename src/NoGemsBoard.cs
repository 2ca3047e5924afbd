/*
 * Popup shown when the player has no gems; it behaves differently in the "main" and "mainMenu"
 * scenes. On start it detaches to the scene root and removes or hides the RecommendBoard. OK opens
 * the special bag menu in "main", or hands off to RecommendBoard's shop path in "mainMenu". Close
 * goes back to the lose board's recommendation in "main", or closes the hero recommendation in
 * "mainMenu". Both buttons destroy the popup afterwards.
 */
using UnityEngine;

public class NoGemsBoard : MonoBehaviour {
    private static NoGemsBoard inst;
    public static NoGemsBoard Instance
    {
        get { return inst; }
    }
    public GameObject goToShopBtnObj;
    public GameObject closeNoGemsBoardBtnObj;

    private GameObject buySpecialBagMenuObj;

    /// <summary>
    /// Each construction stores itself in inst, so Instance returns the last board constructed.
    /// </summary>
    private NoGemsBoard()
    {
        inst = this;
    }

    private void Start()
    {
        // Setting parent to null keeps the world position while moving the board to the scene
        // root.
        transform.parent = null;
        if (Application.loadedLevelName.Equals("main"))
        {
            Destroy(RecommendBoard.Instance.gameObject);
        }
        else if (Application.loadedLevelName.Equals("mainMenu"))
        {
            RecommendBoard.Instance.gameObject.SetActive(false);
        }
    }

    private void OKButtonPress()
    {
        if (Application.loadedLevelName.Equals("main"))
        {
            if (buySpecialBagMenuObj == null)
            {
                // Built from the Resources prefab only once; later presses reuse the existing
                // menu.
                buySpecialBagMenuObj = Instantiate(Resources.Load("buySpecialBagMenuPfb")) as GameObject;
                buySpecialBagMenuObj.transform.parent = transform;
                buySpecialBagMenuObj.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
                // The menu is placed 10 units in z relative to the board and then detached, so the
                // Destroy(gameObject) below does not take it down with the board.
                buySpecialBagMenuObj.transform.parent = null;
            }
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().InitSpecialBag(2, tk2dCamera.Instance.ScreenCamera, gameObject);

            // These handlers have empty bodies here, so subscribing only satisfies the menu's
            // events.
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeMenuPlaySoundEvent += new buySpecialBagMenu.closeMenuPlaySoundHandleEvent(PlaySoundOfCloseMenu);
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().playWindowSoundEvent += new buySpecialBagMenu.playWindowSoundHandleEvent(PlaySoundOfPopupWindowMenu);
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().updateTotalGemEvent += new buySpecialBagMenu.updateTotalGemHandleEvent(UpdateTotalGemLabel);
            buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeBuySpecialBagMenuBtnPressEvent += new buySpecialBagMenu.closeBuySpecialBagMenuBtnPressHandleEvent(CloseBuySpecialBagMenu);
        }
        else if (Application.loadedLevelName.Equals("mainMenu"))
        {
            RecommendBoard.Instance.CloseNoGemsBoardToShopFun();
            // RecommendBoard is destroyed after its shop function returns, so that call runs on a
            // live object.
            Destroy(RecommendBoard.Instance.gameObject);
        }
        Destroy(gameObject);
    }
    private void CloseBuySpecialBagMenu()
    {
    }
    private void PlaySoundOfCloseMenu()
    {
    }
    private void PlaySoundOfPopupWindowMenu()
    {
    }
    private void UpdateTotalGemLabel()
    {
    }

    private void CloseButtonPress()
    {
        // On the "main" scene the lose board builds its recommendation again; on other scenes than
        // these two only the popup is destroyed.
        if (Application.loadedLevelName.Equals("main"))
        {
            LoseBoard.Instance.CreateRecommend();
        }
        else if (Application.loadedLevelName.Equals("mainMenu"))
        {
            RecommendBoard.Instance.CloseHeroRecommendMenuFun();
            Destroy(RecommendBoard.Instance.gameObject);
        }
        Destroy(gameObject);
    }

}
