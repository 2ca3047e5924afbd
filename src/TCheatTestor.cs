/*
 * Debug screen that compares plain int and float fields with the T.Cheat TInt and TFloat types.
 * Each button raises its value and then runs dotest, which writes all four values to TPlayerPrefs
 * and logs them as read back. The cheat listener registered in Start quits the application when it
 * fires.
 */
using UnityEngine;

public class TCheatTestor : MonoBehaviour {

	private int t1;
	private float t2;
	private T.Cheat.Type.TInt tt1;
	private T.Cheat.Type.TFloat tt2;

	private Rect r;
	public static TCheatTestor me;

	public delegate void EventHandler();
	private event EventHandler dotest;

	// Use this for initialization
	void Awake () {
		me = this;
	}

	void Start(){
		T.Cheat.Listener.TCheatDataListener.Instance.AddListen(new System.Action(OnCheating));
		dotest += new EventHandler(TestTPlayerPref);
	}

	void OnGUI(){
		// Reset each frame so the GetRect calls stack the controls from the top again.
		r = new Rect(50 , 0 , 100 , 50);

		GUIStyle g = new GUIStyle();
		g.fontSize = 30;

		GUI.Label(GetRect(), t1 + "" , g);
		if(GUI.Button(GetRect() , "A t1")){
			t1 ++;
			dotest();
		}

		GUI.Label(GetRect(), t2 + "" , g);
		if(GUI.Button(GetRect() , "A t2")){
			t2 += 0.2f;
			dotest();
		}

		GUI.Label(GetRect(), tt1 + "",g);
		if(GUI.Button(GetRect() , "B tt1")){
			tt1 ++;
			dotest();
		}

		GUI.Label(GetRect(), tt2 +"" ,g);
		if(GUI.Button(GetRect() , "B tt2")){
			tt2 += 0.2f;
			dotest();
		}
	}

	/// <summary>
	/// Each call moves the rect down 50, so the first label sits at y 50, its button at 100, and so
	/// on.
	/// </summary>
	private Rect GetRect(){
		r.y += 50;
		return r;
	}

	private void OnCheating(){
		Application.Quit();
	}

	//Test TPlayerPrefs
	void TestTPlayerPref(){
		T.Cheat.Type.TPlayerPrefs.SetInt("T1" , t1);
		Debug.Log("t1 : " + T.Cheat.Type.TPlayerPrefs.GetInt("T1"));
		T.Cheat.Type.TPlayerPrefs.SetInt("TT1" , tt1);
		Debug.Log("tt1 : " + T.Cheat.Type.TPlayerPrefs.GetInt("TT1"));

		T.Cheat.Type.TPlayerPrefs.SetFloat("T2" , t2);
		Debug.Log("t2 : " + T.Cheat.Type.TPlayerPrefs.GetFloat("T2"));
		T.Cheat.Type.TPlayerPrefs.SetFloat("TT2" , tt2);
		Debug.Log("tt2 : " + T.Cheat.Type.TPlayerPrefs.GetFloat("TT2"));

	}
}
