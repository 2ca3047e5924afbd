/*
 * A radar tool whose count is persisted in GameDate. ButtonPress starts a touch session when at
 * least one radar is held, and otherwise opens the buy pop-up. The touch handlers move the
 * selection board. OnTouchUp either runs the scan, spending one radar and finishing a second
 * later, or cancels when nothing is selected. Two tutorial events change this flow: Teach45Event
 * makes the next purchase free, and Teach46Event restricts the release to one target.
 */
using System;
using UnityEngine;

public class RadarTool : AllTools
{
    public delegate void Teach46Delegate();
    public event Teach46Delegate Teach46Event;
    public delegate void Teach45Delegate();
    public event Teach45Delegate Teach45Event;
    private static RadarTool inst = null;
    private RadarTool()
    {
        inst = this;
    }
    public static RadarTool Instance
    {
        get
        {
            return inst;
        }
    }
    public override void Start()
    {
        // Until level 07 is complete the tool is hidden and base.Start is skipped.
        if (CheckRadarTeach())
        {
            gameObject.SetActive(false);
            return;
        }
        base.Start();
    }
    public override void CreateToolType()
    {
        type = ToolsType.Radar;
    }
    public override void CreateToolEffect()
    {
        EffectManage.Instance.CreateRadarEffect();
    }
    private bool CheckRadarTeach()
    {
        if (!TeachForPlay.IsLevel07Complete())
        {
            return true;
        }
        return false;
    }
    public override void ResetToolNum()
    {
        toolNum = GameDate.GetTotalLeiDaNums();
        DisplayNum(toolNum);
    }
    private void BuySuccess(GameObject obj)
    {
        // toolNum is incremented first and the new value saved, so 2 radars become 3 both on
        // screen and in storage.
        GameDate.SetTotalLeiDaNums(toolNum += 1);
        DisplayNum(toolNum);
        // A free tutorial purchase, made while Teach45Event is still set, is not recorded as a
        // paid item.
        if (this.Teach45Event == null)
        {
            BuriedPoint.CollectPriceItemPoint(7);
        }
    }

    public override void TaskFinished()
    {
        IsUsing = false;
        ReBackOthers();
        // Runs after a scan or a cancel; ReBackOthers pairs with the HideOthers call made in
        // ButtonPress.
        CreateTaskFinishBuriedPoint();
    }
    public override void CancelTask()
    {

        StopToolIcoEffect();
        StopToolIcoImage();
        EndTouch();

        TaskFinished();
    }

    public override void OnTouchDown(Vector2 pos)
    {
        if (IsCancelTouch(pos))
        {
            return;
        }
        PlayToolIcoImage(pos);
        SetVgbSelectedBoardPos(pos);


    }

    public override void OnTouch(Vector2 pos)
    {
        if (IsCancelTouch(pos))
        {
            return;
        }

        PlayToolIcoImage(pos);
        SetVgbSelectedBoardPos(pos);

    }
    public override void OnTouchUp(Vector2 pos)
    {
        if (IsCancelTouch(pos))
        {
            return;
        };
        // During the Teach46 step, a release that does not pass the tutorial check is swallowed
        // without a scan or a cancel.
        if (ForceRunForTeach(pos))
        {
            return;
        }
        SpriteManage.Instance.SaveradarTarget();
        SpriteManage.Instance.RemoveTouchPan(false);
        if (SpriteManage.Instance.IsHaveSelected())
        {
            RunRadar(pos);

        }
        else
        {
            CancelTask();
        }

        NightManage.Instance.StartFireTip();

    }

    private bool ForceRunForTeach(Vector2 pos)
    {
        // While Teach46Event is set, only a release whose raycast hits an object with "sprite_61"
        // in its name fires the event once and lets OnTouchUp continue; any other release returns
        // true and is ignored.
        if (Teach46Event != null)
        {
            ray = viewCamera.ScreenPointToRay(pos);
            if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, VBMask))
            {
                if (hitInfo.transform.name.Contains("sprite_61"))
                {
                    Teach46Event();
                    Teach46Event = null;
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    private void RunRadar(Vector3 pos)
    {
        SpriteManage.Instance.SaveradarTarget();
        SpriteManage.Instance.RemoveTouchPan(false);

        Vector3 scanPos = viewCamera.ScreenToWorldPoint(pos);
        SpriteManage.Instance.PlayRadarAnimationScaning(scanPos);
        SubRadar();

        StopToolIcoEffect();
        StopToolIcoImage();
        AchievementManage.Instance.UseRadar();
        EndTouch();
        Invoke("TaskFinished", 1);

    }

    public void AddRadar(int num)
    {
        toolNum += num;
        GameDate.SetTotalLeiDaNums(toolNum);
        this.DisplayNum(toolNum);
    }
    public void SubRadar()
    {
        // Decrements before saving, so 3 radars are stored and shown as 2.
        GameDate.SetTotalLeiDaNums(toolNum -= 1);
        this.DisplayNum(toolNum);
        BuriedPoint.CollectUseItemPoint(0);
    }
    public override void DisplayBuyCheckBoard()
    {
        // During the Teach45 step the buy pop-up is bypassed and one radar is granted directly.
        if (this.Teach45Event != null)
        {
            this.BuySuccess(gameObject);
        }
        else
        {
            BuyPopByTools.Instance.DisplayBuyPop(this.BuySuccess, BuyPopByTools.BuyType.Radar);
        }
    }

    private void CheckTeachFor45()
    {
        if (this.Teach45Event != null)
        {
            this.Teach45Event();
            this.Teach45Event = null;
        }
    }
    public override void ButtonPress()
    {
        if (IsCancelButton())
        {
            return;
        }
        if (toolNum > 0)
        {
            HideOthers();
            StartTouch();
            ReadyPlay();
            CheckTeachFor45();

        }
        else
        {
            DisplayBuyCheckBoard();
        }
    }


}
