using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Score numbers that rise from where points were won and then vanish. numPb carries a TextMesh;
/// its copies are reused.
/// </summary>
public class JumpNumManage : MonoBehaviour
{
	public GameObject numPb;

	private List<GameObject> pool = new List<GameObject>();

	private static JumpNumManage inst;

	public static JumpNumManage Instance
	{
		get { return inst; }
	}

	private JumpNumManage()
	{
		inst = this;
	}

	/// <summary>
	/// Shows num at pos, in front of the board, rising 60 units over 0.8 s.
	/// </summary>
	public void DisplayNum(int num, Vector3 pos)
	{
		GameObject obj = GetNumObj();
		obj.GetComponent<TextMesh>().text = num.ToString();
		obj.transform.position = new Vector3(pos.x, pos.y, -20f);
		obj.SetActive(true);
		obj.transform.DOMove(new Vector3(pos.x, pos.y + 60f, -20f), 0.8f).OnComplete(() => obj.SetActive(false));
	}

	private GameObject GetNumObj()
	{
		for (int i = 0; i < pool.Count; i++)
		{
			if (!pool[i].activeSelf)
			{
				return pool[i];
			}
		}
		GameObject obj = Object.Instantiate(numPb) as GameObject;
		obj.transform.parent = transform;
		obj.name = "jumpNum";
		pool.Add(obj);
		return obj;
	}
}
