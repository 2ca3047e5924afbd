/*
 * Survives scene loads and, once "mainMenu" is loaded, presses the level button for
 * GameDate.bigLevelIndex (index 3 gives "lvBtn3") and then destroys itself; _lock stops a second
 * press before the destruction takes effect.
 */
using UnityEngine;

public class RePlay : MonoBehaviour
{
    private const string SY = "lvBtn";
    private bool _lock;
    public RePlay()
    {
    }
    void Start()
    {
        _lock = false;
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        if (!_lock && Application.loadedLevelName == "mainMenu")
        {
            GameObject obj = GameObject.Find(SY + GameDate.bigLevelIndex);
            if (obj)
            {
                obj.GetComponent<tk2dButton>().DoDownEvent();
                _lock = true;

                Destroy(gameObject);

            }
        }

    }

}
