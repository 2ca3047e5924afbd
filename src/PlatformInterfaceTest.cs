/*
 * Draws a debug column of buttons with Unity's immediate-mode GUI. Each button calls one method on
 * the shared PlatformInterface and discards its result.
 */
using UnityEngine;

public class PlatformInterfaceTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
        int w = 80;
        int h = 20;
        int x = 20;//起始x
        int n = 0;
        // n is incremented after use, so the buttons sit at y 40, 70, 100 and 130: each is 20 high
        // with a 10 gap.
        int y = 20 + 20 + (h + 10) * n ++;//起始y
        if(GUI.Button(new Rect(x,y,w,h),"print")){
        	PlatformInterface.getInstance().print("测试一下");
        }
        y = 20 + 20 + (h + 10) * n ++;//起始y
        if(GUI.Button(new Rect(x,y,w,h),"isPriceEnable")){
        	PlatformInterface.getInstance().isPriceEnable("1");
        }
        y = 20 + 20 + (h + 10) * n ++;//起始y
        if(GUI.Button(new Rect(x,y,w,h),"pay( int id, string order,  int promotion)")){
        	PlatformInterface.getInstance().pay(1,"order",1);
        }
        y = 20 + 20 + (h + 10) * n ++;//起始y
        if(GUI.Button(new Rect(x,y,w,h),"isRewardEnable()")){
        	PlatformInterface.getInstance().isRewardEnable();
        }
    }
}
