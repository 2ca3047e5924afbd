/*
 * Component whose Start is empty; it holds no state.
 */
using UnityEngine;
using DG.Tweening;

public class UpSysManage : MonoBehaviour {

    void Start () {
	
	}
	
}
