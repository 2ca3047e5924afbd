/*
 * Shows one Spine character at a time for a level's current type. CreateAnimations loads a prefab
 * for each listed type from Resources, parents each copy under this object and keeps it inactive
 * in animaPool. Setting Type deactivates every pooled object and activates those whose name
 * contains the type's lowercase key. Std, Down, Skill, Line and DeathByFire each look up the
 * pooled object for the current type, take its SpineAnimation and play the animation named by that
 * key plus an action suffix. CreateAnimations must therefore run, with the current type in its
 * list, before any action is played.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour
{
    /// <summary>
    /// Fetched again at the start of every action method, so it always belongs to the object chosen
    /// for the current type rather than to an earlier one.
    /// </summary>
    private SpineAnimation spineAnimation;
    private LevelMapType type;
    /// <summary>
    /// Filled only by CreateAnimations and never cleared, so calling it twice keeps both sets.
    /// Entries are found by a substring of their name, not by index.
    /// </summary>
    private List<GameObject> animaPool = new List<GameObject>();

    public LevelMapType Type
    {
        get { return type; }
        set
        {
            // All objects are turned off before the matches are turned on, so switching from Mogu
            // to Tudou leaves only the tudou objects visible.
            type = value;

            for (int a = 0; a < animaPool.Count; a++)
            {
                animaPool[a].SetActive(false);
            }
            // Instantiated copies are named like "fanqie(Clone)", which contains "fanqie", so
            // Fanqie activates them. For a type outside the eight cases temp is null, and
            // string.Contains(null) throws ArgumentNullException as soon as the pool has an entry.
            string temp = GetAnimNameByType(type);
            for (int a = 0; a < animaPool.Count; a++)
            {
                if (animaPool[a].name.Contains(temp))
                {
                    animaPool[a].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Returns the lowercase key shared by the prefab path, the pooled object's name and the Spine
    /// animation names. Any other type logs a warning and returns null.
    /// </summary>
    string GetAnimNameByType(LevelMapType type)
    {
        string name = null;
        switch (type)
        {
            case LevelMapType.Fanqie:
                name = "fanqie";
                break;
            case LevelMapType.Tudou:
                name = "tudou";
                break;
            case LevelMapType.Luobo:
                name = "luobo";
                break;
            case LevelMapType.Yangcong:
                name = "yangcong";
                break;
            case LevelMapType.Mogu:
                name = "mogu";
                break;
            case LevelMapType.Wandou:
                name = "wandou";
                break;
            case LevelMapType.Qiezi:
                name = "qiezi";
                break;
            case LevelMapType.Lajiao:
                name = "lajiao";
                break;
            default:
                Debug.LogWarning("type error " + type.ToString());
                break;
        }
        return name;
    }

    /// <summary>
    /// Returns and activates the first pooled object whose name contains the key, without
    /// deactivating the others, so with duplicates of one type only the earliest copy is driven.
    /// When nothing matches it logs and returns null, and the GetComponent call that every action
    /// makes on the result then throws NullReferenceException.
    /// </summary>
    GameObject GetAnimByType(LevelMapType type)
    {
        string name = GetAnimNameByType(type);

        for (int a = 0; a < animaPool.Count; a++)
        {
            if (animaPool[a].name.Contains(name))
            {
                animaPool[a].SetActive(true);
                return animaPool[a];
            }
        }

        Debug.LogWarning("animtion is null!");
        return null;
    }

    /// <summary>
    /// Each entry loads "spinePrefabs/&lt;key&gt;" from a Resources folder and instantiates it. The
    /// list [Fanqie, Mogu] appends fanqie(Clone) and then mogu(Clone) after anything already
    /// pooled. Nothing is activated here, so Type or an action has to run afterwards for anything
    /// to appear.
    /// </summary>
    public void CreateAnimations(List<LevelMapType> allList)
    {
        GameObject temp = null;
        for (int a = 0; a < allList.Count; a++)
        {
            // Reset on every pass so that a type with no case cannot add the previous iteration's
            // object to the pool a second time.
            temp = null;
            switch (allList[a])
            {
                case LevelMapType.Fanqie:
                    temp = Instantiate(Resources.Load("spinePrefabs/fanqie")) as GameObject;
                    break;
                case LevelMapType.Tudou:
                    temp = Instantiate(Resources.Load("spinePrefabs/tudou")) as GameObject;
                    break;
                case LevelMapType.Luobo:
                    temp = Instantiate(Resources.Load("spinePrefabs/luobo")) as GameObject;
                    break;
                case LevelMapType.Yangcong:
                    temp = Instantiate(Resources.Load("spinePrefabs/yangcong")) as GameObject;
                    break;
                case LevelMapType.Mogu:
                    temp = Instantiate(Resources.Load("spinePrefabs/mogu")) as GameObject;
                    break;
                case LevelMapType.Wandou:
                    temp = Instantiate(Resources.Load("spinePrefabs/wandou")) as GameObject;
                    break;
                case LevelMapType.Qiezi:
                    temp = Instantiate(Resources.Load("spinePrefabs/qiezi")) as GameObject;
                    break;
                case LevelMapType.Lajiao:
                    temp = Instantiate(Resources.Load("spinePrefabs/lajiao")) as GameObject;
                    break;
                default:
                    Debug.LogWarning("type error " + allList[a].ToString());
                    break;
            }

            if (temp != null)
            {
                // Assigning parent keeps the world position, so local position and rotation are
                // reset afterwards to put every copy at this object's origin, where the active one
                // then shows.
                temp.transform.parent = transform;
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localRotation = Quaternion.identity;
                // Stays hidden until the Type setter or an action's lookup activates it.
                temp.SetActive(false);
                animaPool.Add(temp);
            }
            else
            {
                // Reached for a type with no case, or when the loaded asset is not a GameObject.
                // That type gets no pool entry, so later lookups for it log and return null.
                Debug.LogWarning("obj is null! " + allList[a].ToString());
            }
        }
    }

    public void SetColor(Color color)
    {
    }

    /// <summary>
    /// Plays the type's std1 animation with two true flags. Down, Skill and DeathByFire pass this
    /// same std1 name as the second argument to PlayCallBack.
    /// </summary>
    public void Std()
    {
        // This lookup also activates the matching object, so an action shows its character even
        // when the Type setter has not run since CreateAnimations.
        spineAnimation = GetAnimByType(type).GetComponent<SpineAnimation>();
        switch (type)
        {
            case LevelMapType.Fanqie:
                spineAnimation.Play("fanqie_std1", true, true);
                break;
            case LevelMapType.Tudou:
                spineAnimation.Play("tudou_std1", true, true);
                break;
            case LevelMapType.Luobo:
                spineAnimation.Play("luobo_std1", true, true);
                break;
            case LevelMapType.Yangcong:
                spineAnimation.Play("yangcong_std1", true, true);
                break;
            case LevelMapType.Mogu:
                spineAnimation.Play("mogu_std1", true, true);
                break;
            case LevelMapType.Wandou:
                spineAnimation.Play("wandou_std1", true, true);
                break;
            case LevelMapType.Qiezi:
                spineAnimation.Play("qiezi_std1", true, true);
                break;
            case LevelMapType.Lajiao:
                spineAnimation.Play("lajiao_std1", true, true);
                break;
            default:
                Debug.LogWarning("type error " + type);
                break;
        }
    }

    /// <summary>
    /// Passes the fail1 animation first and the type's std1 animation second, for example
    /// "mogu_fail1" then "mogu_std1" for Mogu.
    /// </summary>
    public void Down()
    {
        spineAnimation = GetAnimByType(type).GetComponent<SpineAnimation>();
        switch (type)
        {
            case LevelMapType.Fanqie:
                spineAnimation.PlayCallBack("fanqie_fail1", "fanqie_std1", true, true, true);
                break;
            case LevelMapType.Tudou:
                spineAnimation.PlayCallBack("tudou_fail1", "tudou_std1", true, true, true);
                break;
            case LevelMapType.Luobo:
                spineAnimation.PlayCallBack("luobo_fail1", "luobo_std1", true, true, true);
                break;
            case LevelMapType.Yangcong:
                spineAnimation.PlayCallBack("yangcong_fail1", "yangcong_std1", true, true, true);
                break;
            case LevelMapType.Mogu:
                spineAnimation.PlayCallBack("mogu_fail1", "mogu_std1", true, true, true);
                break;
            case LevelMapType.Wandou:
                spineAnimation.PlayCallBack("wandou_fail1", "wandou_std1", true, true, true);
                break;
            case LevelMapType.Qiezi:
                spineAnimation.PlayCallBack("qiezi_fail1", "qiezi_std1", true, true, true);
                break;
            case LevelMapType.Lajiao:
                spineAnimation.PlayCallBack("lajiao_fail1", "lajiao_std1", true, true, true);
                break;
            default:
                Debug.LogWarning("type error " + type);
                break;
        }
    }

    /// <summary>
    /// Follows Down's pattern with the skill1 animation, so Tudou passes "tudou_skill1" and then
    /// "tudou_std1".
    /// </summary>
    public void Skill()
    {
        spineAnimation = GetAnimByType(type).GetComponent<SpineAnimation>();
        switch (type)
        {
            case LevelMapType.Fanqie:
                spineAnimation.PlayCallBack("fanqie_skill1", "fanqie_std1", true, true, true);
                break;
            case LevelMapType.Tudou:
                spineAnimation.PlayCallBack("tudou_skill1", "tudou_std1", true, true, true);
                break;
            case LevelMapType.Luobo:
                spineAnimation.PlayCallBack("luobo_skill1", "luobo_std1", true, true, true);
                break;
            case LevelMapType.Yangcong:
                spineAnimation.PlayCallBack("yangcong_skill1", "yangcong_std1", true, true, true);
                break;
            case LevelMapType.Mogu:
                spineAnimation.PlayCallBack("mogu_skill1", "mogu_std1", true, true, true);
                break;
            case LevelMapType.Wandou:
                spineAnimation.PlayCallBack("wandou_skill1", "wandou_std1", true, true, true);
                break;
            case LevelMapType.Qiezi:
                spineAnimation.PlayCallBack("qiezi_skill1", "qiezi_std1", true, true, true);
                break;
            case LevelMapType.Lajiao:
                spineAnimation.PlayCallBack("lajiao_skill1", "lajiao_std1", true, true, true);
                break;
            default:
                Debug.LogWarning("type error " + type);
                break;
        }
    }

    /// <summary>
    /// Unlike the other actions, it calls the two-argument Play with only the line1 animation and
    /// gives no std1 name.
    /// </summary>
    public void Line()
    {
        spineAnimation = GetAnimByType(type).GetComponent<SpineAnimation>();
        switch (type)
        {
            case LevelMapType.Fanqie:
                spineAnimation.Play("fanqie_line1", true);
                break;
            case LevelMapType.Tudou:
                spineAnimation.Play("tudou_line1", true);
                break;
            case LevelMapType.Luobo:
                spineAnimation.Play("luobo_line1", true);
                break;
            case LevelMapType.Yangcong:
                spineAnimation.Play("yangcong_line1", true);
                break;
            case LevelMapType.Mogu:
                spineAnimation.Play("mogu_line1", true);
                break;
            case LevelMapType.Wandou:
                spineAnimation.Play("wandou_line1", true);
                break;
            case LevelMapType.Qiezi:
                spineAnimation.Play("qiezi_line1", true);
                break;
            case LevelMapType.Lajiao:
                spineAnimation.Play("lajiao_line1", true);
                break;
            default:
                Debug.LogWarning("type error " + type);
                break;
        }
    }

    /// <summary>
    /// Follows Down's pattern with the death1 animation, for example "lajiao_death1" and then
    /// "lajiao_std1" for Lajiao.
    /// </summary>
    public void DeathByFire()
    {
        spineAnimation = GetAnimByType(type).GetComponent<SpineAnimation>();
        switch (type)
        {
            case LevelMapType.Fanqie:
                spineAnimation.PlayCallBack("fanqie_death1", "fanqie_std1", true, true, true);
                break;
            case LevelMapType.Tudou:
                spineAnimation.PlayCallBack("tudou_death1", "tudou_std1", true, true, true);
                break;
            case LevelMapType.Luobo:
                spineAnimation.PlayCallBack("luobo_death1", "luobo_std1", true, true, true);
                break;
            case LevelMapType.Yangcong:
                spineAnimation.PlayCallBack("yangcong_death1", "yangcong_std1", true, true, true);
                break;
            case LevelMapType.Mogu:
                spineAnimation.PlayCallBack("mogu_death1", "mogu_std1", true, true, true);
                break;
            case LevelMapType.Wandou:
                spineAnimation.PlayCallBack("wandou_death1", "wandou_std1", true, true, true);
                break;
            case LevelMapType.Qiezi:
                spineAnimation.PlayCallBack("qiezi_death1", "qiezi_std1", true, true, true);
                break;
            case LevelMapType.Lajiao:
                spineAnimation.PlayCallBack("lajiao_death1", "lajiao_std1", true, true, true);
                break;
            default:
                Debug.LogWarning("type error " + type);
                break;
        }
    }

}
