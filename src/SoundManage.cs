/*
 * Plays sound effects chosen by a string name. Each public AudioClip field is serialized on the
 * component rather than set in this code. PlaySound finds the case spelled like the given name and
 * passes that clip, with the component's audio property, to GameDate.PlaySound. The constructor
 * stores every new instance in a static field, so other code reaches the most recently constructed
 * component through Instance without holding a reference. A name with no case only logs a warning.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every case reads the Component property audio, so the AudioSource handed on is whichever one
/// sits on this GameObject, looked up again on each call.
/// </summary>
public class SoundManage:MonoBehaviour
{
    /// <summary>
    /// Every clip field has a case in PlaySound whose string equals the field name. Adding a clip
    /// means adding both the field and its case, since nothing maps names to fields automatically.
    /// </summary>
    public AudioClip V_tomatoS1;
    public AudioClip V_tomatoS2;
    public AudioClip V_onionS1;
    public AudioClip V_onionS2;
    public AudioClip V_radishS1;
    public AudioClip V_radishS2;
    public AudioClip V_potatoS1;
    public AudioClip V_potatoS2;
    public AudioClip V_pepperS1;
    public AudioClip V_pepperS2;
    public AudioClip V_eggplantS1;
    public AudioClip V_eggplantS2;
    public AudioClip V_peaS1;
    public AudioClip V_peaS2;
    public AudioClip V_mushroomS1;
    public AudioClip V_mushroomS2;

    public AudioClip V_radarS1;
    public AudioClip V_bombS1;
    public AudioClip V_LineS1;
    public AudioClip V_LineS2;
    public AudioClip V_LineS3;
    public AudioClip V_LineS4;
    public AudioClip V_LineS5;
    public AudioClip V_LineS6;
    public AudioClip V_LineS7;
    public AudioClip V_LineS8;
    public AudioClip V_skillS1;
    public AudioClip V_downS1;
    public AudioClip V_popS1;
    public AudioClip V_energyS1;
    public AudioClip V_energyS2;
    public AudioClip U_winS1;
    public AudioClip U_winS2;
    public AudioClip U_winS3;
    public AudioClip U_failS1;
    public AudioClip U_clickS1;
    public AudioClip U_cancelS1;
    public AudioClip U_windowsS1;
    public AudioClip V_iceS1;
    public AudioClip U_Bounsstar;
    public AudioClip U_Bounstime;

    public AudioClip V_changeS2;
    public AudioClip V_plusS1;
    public AudioClip U_darkS1;

    public AudioClip U_fivesteps;

    /// <summary>
    /// Runs each time the component is constructed, so each construction overwrites inst and
    /// Instance returns the latest one. Until one is constructed, Instance is null.
    /// </summary>
    SoundManage()
    {
         inst = this;
    }

    /// <summary>
    /// Shared by all SoundManage components; only the constructor writes it.
    /// </summary>
    static SoundManage inst = null;

    public static SoundManage Instance
    {
        get { return inst; }
    }

    /// <summary>
    /// Matching is exact and case-sensitive. "V_tomatoS1" plays V_tomatoS1, while "v_tomatoS1" or
    /// "V_tomatoS3" reaches default, logs "PlaySound name error v_tomatoS1" and plays nothing. The
    /// clip field is read at call time, so a clip reassigned on the component is used on the next
    /// call.
    /// </summary>
    public void PlaySound(string name)
    {
        switch (name)
        {
            case "V_tomatoS1":
                GameDate.PlaySound(audio, V_tomatoS1);
                break;
            case "V_tomatoS2":
                GameDate.PlaySound(audio, V_tomatoS2);
                break;
            case "V_onionS1":
                GameDate.PlaySound(audio, V_onionS1);
                break;
            case "V_onionS2":
                GameDate.PlaySound(audio, V_onionS2);
                break;
            case "V_radishS1":
                GameDate.PlaySound(audio, V_radishS1);
                break;
            case "V_radishS2":
                GameDate.PlaySound(audio, V_radishS2);
                break;
            case "V_potatoS1":
                GameDate.PlaySound(audio, V_potatoS1);
                break;
            case "V_potatoS2":
                GameDate.PlaySound(audio, V_potatoS2);
                break;
            case "V_pepperS1":
                GameDate.PlaySound(audio, V_pepperS1);
                break;
            case "V_pepperS2":
                GameDate.PlaySound(audio, V_pepperS2);
                break;
            case "V_peaS1":
                GameDate.PlaySound(audio, V_peaS1);
                break;
            case "V_peaS2":
                GameDate.PlaySound(audio, V_peaS2);
                break;
            case "V_radarS1":
                GameDate.PlaySound(audio, V_radarS1);
                break;
            case "V_bombS1":
                GameDate.PlaySound(audio, V_bombS1);
                break;
            case "V_LineS1":
                GameDate.PlaySound(audio, V_LineS1);
                break;
            case "V_LineS2":
                GameDate.PlaySound(audio, V_LineS2);
                break;
            case "V_LineS3":
                GameDate.PlaySound(audio, V_LineS3);
                break;
            case "V_LineS4":
                GameDate.PlaySound(audio, V_LineS4);
                break;
            case "V_LineS5":
                GameDate.PlaySound(audio, V_LineS5);
                break;
            case "V_LineS6":
                GameDate.PlaySound(audio, V_LineS6);
                break;
            case "V_LineS7":
                GameDate.PlaySound(audio, V_LineS7);
                break;
            case "V_LineS8":
                GameDate.PlaySound(audio, V_LineS8);
                break;
            case "V_skillS1":
                GameDate.PlaySound(audio, V_skillS1);
                break;
            case "V_downS1":
                GameDate.PlaySound(audio, V_downS1);
                break;
            case "V_popS1":
                GameDate.PlaySound(audio, V_popS1);
                break;
            case "V_energyS1":
                GameDate.PlaySound(audio, V_energyS1);
                break;
            case "V_energyS2":
                GameDate.PlaySound(audio, V_energyS2);
                break;
            case "U_winS1":
                GameDate.PlaySound(audio, U_winS1);
                break;
            case "U_winS2":
                GameDate.PlaySound(audio, U_winS2);
                break;
            case "U_winS3":
                GameDate.PlaySound(audio, U_winS3);
                break;
            case "U_failS1":
                GameDate.PlaySound(audio, U_failS1);
                break;
            case "U_clickS1":
                GameDate.PlaySound(audio, U_clickS1);
                break;
            case "U_cancelS1":
                GameDate.PlaySound(audio, U_cancelS1);
                break;
            case "U_windowsS1":
                GameDate.PlaySound(audio, U_windowsS1);
                break;
            case "V_iceS1":
                GameDate.PlaySound(audio, V_iceS1);
                break;
            case "U_Bounsstar":
                 GameDate.PlaySound(audio, U_Bounsstar);
                break;
            case "U_Bounstime":
                GameDate.PlaySound(audio, U_Bounstime);
                break;
            case "V_changeS2":
                GameDate.PlaySound(audio, V_changeS2);
                break;
            case "V_plusS1":
                GameDate.PlaySound(audio, V_plusS1);
                break;
            case "U_darkS1":
                GameDate.PlaySound(audio, U_darkS1);
                break;
            case "V_mushroomS1":
                GameDate.PlaySound(audio, V_mushroomS1);
                break;
            case "V_mushroomS2":
                GameDate.PlaySound(audio, V_mushroomS2);
                break;
            case "V_eggplantS1":
                GameDate.PlaySound(audio, V_eggplantS1);
                break;
            case "V_eggplantS2":
                GameDate.PlaySound(audio, V_eggplantS2);
                break;
            case "U_fivesteps":
                GameDate.PlaySound(audio, U_fivesteps);
                break;
            // Also reached for a null name, since a string switch sends null to default; nothing
            // is played.
            default:
                Debug.LogWarning("PlaySound name error " + name);
                break;
        } 
    }

}
