/*
 * Fills one award slot on the win board and credits the award to saved data. SetAward, called by
 * WinBoard.DspAward, adds the count to the matching saved total, picks the item sprite and draws
 * the count with up to two digit sprites.
 */
using UnityEngine;

public class award : MonoBehaviour 
{
    public tk2dSprite awardSprite;
    public tk2dSprite num01;
    public tk2dSprite num02;

    /// <summary>
    /// Any type without a case below is logged and returns before any sprite or saved total
    /// changes.
    /// </summary>
    public void SetAward(JInnangManage.JNObjectType type, int num)
    {
        string spriteName = string.Empty;

        switch (type)
        {
            case JInnangManage.JNObjectType.Fanqie:
                // The eight vegetable types are cast straight to VTYangFenType, so both enums must
                // share underlying values for these members.
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("fanqie_yangfen");
                break;
            case JInnangManage.JNObjectType.Tudou:
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("tudou_yangfen");
                break;
            case JInnangManage.JNObjectType.Loubo:
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("loubo_yangfen");
                break;
            case JInnangManage.JNObjectType.Yangcong:
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("yangcong_yangfen");
                break;
            case JInnangManage.JNObjectType.Mogu:
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("mogu_yangfen");
                break;
            case JInnangManage.JNObjectType.Wandou:
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("wandou_yangfen");
                break;
            case JInnangManage.JNObjectType.Qiezi:
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("qiezi_yangfen");
                break;
            case JInnangManage.JNObjectType.Lajiao:
                GameDate.UpdateOneYangFenTotalNums((VTYangFenType)type, num);
                spriteName = ("lajiao_yangfen");
                break;
            case JInnangManage.JNObjectType.Bomb:

                // Bomb pieces go to exchange slot 2 and radar pieces to slot 1; each reads the
                // stored count and writes it back increased by num.
                GameDate.SetOneExchangePieceNum(2, GameDate.GetOneExchangePieceNum(2) + num);
                spriteName = ("bomb_piece");
                break;
            case JInnangManage.JNObjectType.Radar:
                GameDate.SetOneExchangePieceNum(1, GameDate.GetOneExchangePieceNum(1) + num);
                spriteName = ("rada_piece");
                break;

            default:
                Debug.LogWarning("type error " + type);
                return;
        }

        awardSprite.spriteId = awardSprite.GetSpriteIdByName(spriteName);

        // A count under 10 uses num01 only and hides num02. Example: 7 draws number6_7.
        if (num < 10)
        {
            num02.gameObject.SetActive(false);
            num01.gameObject.SetActive(true);
            num01.spriteId = num01.GetSpriteIdByName("number6_" + num);
        }
        else if (num >= 10 && num < 100)
        {
            // Counts from 10 to 99 use both slots: 25 draws number6_2, then number6_5. A count of
            // 100 or more leaves the digit sprites unchanged.
            num02.gameObject.SetActive(true);
            num01.gameObject.SetActive(true);
            num01.spriteId = num01.GetSpriteIdByName("number6_" + num / 10);
            num02.spriteId = num02.GetSpriteIdByName("number6_" + num % 10);
        }
    }
}
