/*
 * Pause button that opens the PauseBoard prefab on a tap or, on Android, on the Escape key. Its
 * tk2dButton's enabled state is the on/off flag that other managers flip. Escape is ignored while
 * a board exists or while a BlackBG-layer object lies on the main camera's forward ray. Opening a
 * board stops FailureManage and, 0.1 s later, may show an ad.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
    private static PauseButton inst;
    public static PauseButton Instance
    {
        get { return inst; }
    }
    private GameObject pauseBoard;
    private Vector3 cameraPos;
    private Vector3 cameraDir;
    private int BlackBGMask;
    private PauseButton()
    {
        inst = this;
    }

	// Use this for initialization
	void Start () 
	{
        // Camera position and direction are cached once, so IsBlackBGCover uses the camera pose
        // from start-up.
        cameraPos = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
        cameraDir = GameObject.FindGameObjectWithTag("MainCamera").transform.forward;
        BlackBGMask = LayerMask.GetMask("BlackBG");
	}
    public void DisanblePauseButton()
    {
        gameObject.GetComponent<tk2dButton>().enabled = false;
    }
    public void EnablePauseButton()
    {
        gameObject.GetComponent<tk2dButton>().enabled = true;
    }
    private bool GetPauseButton()
    {
        return gameObject.GetComponent<tk2dButton>().enabled;
    }

    private void PauseButtonPress()
    {
        CreatePauseBoard();
    }
    private void CreatePauseBoard()
    {
        FailureManage.Instance.Stop();
        pauseBoard = Instantiate(Resources.Load("PauseBoard")) as GameObject;
        Invoke("AD", 0.1f);
    }
    private void AD()
    {
        // The ad is requested only after more than six big levels are passed.
        if (GameDate.GetHasPassedBigLvNums() > 6)
        {
            PlatformInterface.getInstance().advertise(0);
        }
    }

    private bool IsBlackBGCover()
    {
        if (Physics.Raycast(cameraPos, cameraDir, float.PositiveInfinity, BlackBGMask))
        {
            return true; ;
        }
        return false;
    }
	// Update is called once per frame
	void Update () 
	{
        if(GetPauseButton())
        {
            if (CommonMethods.IsAndroidPlatform())
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // Becomes null again after the PauseBoard is destroyed, which lets Escape open
                    // a new one.
                    if (pauseBoard == null)
                    {
                        if (!IsBlackBGCover())
                        {
                            CreatePauseBoard();
                        }
                    }
                }
            }
        }
	}
}
