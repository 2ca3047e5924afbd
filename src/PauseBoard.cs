/*
 * Pause menu overlay. On start it spawns the machine prefab and a gift bag, sets the music and
 * sound toggles from saved settings, and locks sprites, tools and heroes. Each toggle is a knob at
 * local x -28 (on) or 28 (off). A press tweens the knob to the other side, and when the tween ends
 * the setting is saved from the side the knob reached. Resume restores input and destroys the
 * board, and OnDestroy removes the machine; ending the game loads the "loading" scene.
 */
using UnityEngine;
using DG.Tweening;

public class PauseBoard : MonoBehaviour {
    public Transform leftTopBan;
    public GameObject giftsBag;
    /// <summary>
    /// Instance created in Start from Resources; it is unparented, so OnDestroy removes it
    /// explicitly.
    /// </summary>
    private GameObject yangfenMachine;
    public GameObject musicButton;
    public GameObject soundButton;
    public tk2dSprite levelNum01;
    public tk2dSprite levelNum02;
    private GameObject buySpecialBagMenuObj;
    private int levelNum = 0;
    /// <summary>
    /// Duration in seconds of each toggle knob tween.
    /// </summary>
    private float moveTime = 0.5f;

	void Start () 
	{
        levelNum = GameDate.bigLevelIndex;
        gameObject.GetComponent<tk2dCameraAnchor>().AnchorCamera = tk2dCamera.Instance.ScreenCamera;
        yangfenMachine = (GameObject)Instantiate(Resources.Load("machinePfb"));
        yangfenMachine.name = "machinePfb";
        // Replaces the prefab reference with a live copy parented to leftTopBan, so later calls
        // act on the copy.
        giftsBag = (GameObject)Instantiate(giftsBag, Vector3.zero, Quaternion.identity);
        giftsBag.transform.parent = leftTopBan;
        giftsBag.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
        PlayGiftEffect();
        bool music = GameDate.GetMusic();
        if (music)
        {
            // A negative x means on; MusicMoveEnd and SoundMoveEnd read the same rule back.
            musicButton.transform.localPosition = new Vector3(-28.0f, musicButton.transform.localPosition.y, musicButton.transform.localPosition.z);
        }
        else
        {
            musicButton.transform.localPosition = new Vector3(28.0f, musicButton.transform.localPosition.y, musicButton.transform.localPosition.z);
        }
        bool sound = GameDate.GetSound();
        if (sound)
        {
            soundButton.transform.localPosition = new Vector3(-28.0f, soundButton.transform.localPosition.y, soundButton.transform.localPosition.z);
        }
        else
        {
            soundButton.transform.localPosition = new Vector3(28.0f, soundButton.transform.localPosition.y, soundButton.transform.localPosition.z);
        }
        // Puts the board at z -50 and the machine at z -60, giving them a fixed depth order.
        transform.position = new Vector3(transform.position.x, transform.position.y, -50.0f);
        yangfenMachine.transform.position = new Vector3(0.0f, 0.0f, -60.0f);
        SpriteManage.Instance.Lock();
        ToolsManage.Instance.DisableToolsButton();
        HeroManage.Instance.DisableHero();
    }
    private void OnDestroy()
    {
        DOTween.Clear(false);
        // Removed at once, since the machine is not a child of the board.
        DestroyImmediate(yangfenMachine);
    }

    private void PlayGiftEffect()
    {
        giftsBag.SetActive(true); 
    }
    private void StopGiftEffect()
    {
        giftsBag.SetActive(false);
    }

    private void GoBackGameButtonPress()
    {
        SoundManage.Instance.PlaySound("U_clickS1");
        SpriteManage.Instance.UnLock();
        FailureManage.Instance.Resume();
        ToolsManage.Instance.EnableToolsButton();
        // Runs after EnableToolsButton, so the tool counts are refreshed once the buttons work
        // again.
        ToolsManage.Instance.ResetAllToolsNum();
        HeroManage.Instance.EnableHero();
        Destroy(gameObject);
    }

    private void EndGameButtonPress()
    {
        SoundManage.Instance.PlaySound("U_clickS1");
        GameDate.PlayOver();
        // "main" is stored in nowLevel before the "loading" scene loads.
        GameDate.nowLevel = "main";
        Application.LoadLevelAsync("loading");
    }

    private void MusicButtonPress()
    {
        SoundManage.Instance.PlaySound("U_clickS1");
        // The button is disabled until the tween ends, so a second press cannot start a competing
        // tween.
        musicButton.GetComponent<tk2dButton>().enabled = false;
        if (musicButton.transform.localPosition.x < 0)
        {
            musicButton.transform.DOLocalMoveX(28f, moveTime, true).SetEase(Ease.Linear).OnComplete(MusicMoveEnd);
        }
        else
        {
            musicButton.transform.DOLocalMoveX(-28f, moveTime, true).SetEase(Ease.Linear).OnComplete(MusicMoveEnd);
        }
    }
    /// <summary>
    /// Decides from the knob's final x: for example, pressing at -28 tweens to 28, so music is
    /// saved off and the background music stops.
    /// </summary>
    private void MusicMoveEnd()
    {
        musicButton.GetComponent<tk2dButton>().enabled = true;
        if (musicButton.transform.localPosition.x < 0)
        {
            GameDate.SetMusic(true);
            BGManage.Instance.StartBGMusic();
        }
        else
        {
            GameDate.SetMusic(false);
            BGManage.Instance.StopBGMusic();
        }
    }
    private void SoundButtonPress()
    {
        soundButton.GetComponent<tk2dButton>().enabled = false;
        // The click plays only when switching from on to off, that is, while sound is still
        // enabled.
        if (soundButton.transform.localPosition.x < 0)
        {
            SoundManage.Instance.PlaySound("U_clickS1");
            soundButton.transform.DOLocalMoveX(28f, moveTime, true).SetEase(Ease.Linear).OnComplete(SoundMoveEnd);
        }
        else
        {
            soundButton.transform.DOLocalMoveX(-28f, moveTime, true).SetEase(Ease.Linear).OnComplete(SoundMoveEnd);
        }
    }
    private void SoundMoveEnd()
    {
        soundButton.GetComponent<tk2dButton>().enabled = true;
        if (soundButton.transform.localPosition.x < 0)
        {
            GameDate.SetSound(true);
        }
        else
        {
            GameDate.SetSound(false);
        }
    }
    private void GiftButtonPress()
    {
        SoundManage.Instance.PlaySound("U_clickS1");
        // Built once and parented to the board, so it is destroyed along with the board.
        if (buySpecialBagMenuObj == null)
        {
            buySpecialBagMenuObj = Instantiate(Resources.Load("buySpecialBagMenuPfb")) as GameObject;
            buySpecialBagMenuObj.transform.parent = transform;
            buySpecialBagMenuObj.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        }
        buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().InitSpecialBag(2, tk2dCamera.Instance.ScreenCamera, gameObject);

        buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeMenuPlaySoundEvent += new buySpecialBagMenu.closeMenuPlaySoundHandleEvent(PlaySoundOfCloseMenu);
        buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().playWindowSoundEvent += new buySpecialBagMenu.playWindowSoundHandleEvent(PlaySoundOfPopupWindowMenu);
        buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().updateTotalGemEvent += new buySpecialBagMenu.updateTotalGemHandleEvent(UpdateTotalGemLabel);
        buySpecialBagMenuObj.GetComponent<buySpecialBagMenu>().closeBuySpecialBagMenuBtnPressEvent += new buySpecialBagMenu.closeBuySpecialBagMenuBtnPressHandleEvent(CloseBuySpecialBagMenu);
        // The gift bag is hidden while the menu is open; CloseBuySpecialBagMenu shows it again.
        StopGiftEffect();
    }
    private void CloseBuySpecialBagMenu()
    {
        PlayGiftEffect();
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
    /// <summary>
    /// One-digit levels use levelNum01 alone, moved to (70, 25) with the second sprite hidden.
    /// Levels 10 to 99 split into tens and units, so 23 gives 2 and 3. Other values leave both
    /// sprites as they are.
    /// </summary>
    private void DspLeveNum()
    {
        if (levelNum > 0 && levelNum < 10)
        {
            levelNum01.spriteId = levelNum01.GetSpriteIdByName("play_num_9" + levelNum.ToString());
            levelNum01.transform.localPosition = new Vector3(70f, 25f, -1f);
            levelNum02.gameObject.SetActive(false);
        }
        else if (levelNum >= 10 && levelNum < 100)
        {
            levelNum01.spriteId = levelNum01.GetSpriteIdByName("play_num_9" + (levelNum / 10).ToString());
            levelNum02.spriteId = levelNum02.GetSpriteIdByName("play_num_9" + (levelNum % 10).ToString());
        }
    }
}
