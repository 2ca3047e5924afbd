using UnityEngine;

/// <summary>
/// Marks the potato line skill's down wave. EffectManage parents the wave to the potato that plays
/// the skill and takes it back afterwards; the component holds nothing of its own.
/// </summary>
public class tudouLineSkill : MonoBehaviour
{
}
