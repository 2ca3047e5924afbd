/*
 * Start replaces the skillEffect prefab reference with an instance parented here and caches its
 * particle systems; PlayEffect needs Start to have run first and then plays all of them.
 */
using UnityEngine;

public class SkillEffect : MonoBehaviour
{
    public GameObject skillEffect;

    private ParticleSystem[] particleArr;

    public SkillEffect()
    {
    }

    void Start()
    {
        this.skillEffect = Instantiate(skillEffect) as GameObject;
        this.skillEffect.transform.parent = this.transform;
        particleArr = skillEffect.GetComponentsInChildren<ParticleSystem>();
    }

    public void PlayEffect()
    {
        for (int i = 0; i < particleArr.Length; i++)
        {
            particleArr[i].Play();
        }
    }
}
