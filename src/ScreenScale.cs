/*
 * Classifies the screen's aspect ratio: Awake publishes this component as the shared instance,
 * keeps it across scene loads, then reduces width over height to lowest terms and picks a
 * ScaleType.
 */
using UnityEngine;

public class ScreenScale : MonoBehaviour {
	
	public enum ScaleType {
		TwoAndThree 	= 0,
		ThreeAndFour 	= 1,
		NineAndSixteen 	= 2,
		TenAndSixteen	= 3
	}
	
	int _w;
	int _h;

	public int Width {
		get {
			return _w;
		}
	}
	
	public int Height {
		get {
			return _h;
		}
	}
	
	private static ScreenScale me;
	
	public static ScreenScale Instance {
		get {
			return me;
		}
	}
	
	public ScaleType scaleType = ScaleType.TwoAndThree;
	
	private Resolution _resolution;

	void Awake() {

		me = this;
		DontDestroyOnLoad(gameObject);
		
		_resolution = Screen.currentResolution;
		
		MatchScreenScale();
	}
	
	void MatchScreenScale() {
		_w = Screen.width;
		_h = Screen.height;
		
		Vector2 f = LowestFraction(_w, _h);
		
		// Width comes first, so 640x960 reduces to 2:3; any ratio matching none of these cases
		// falls to TenAndSixteen.
		if(f.x.Equals(2f) && f.y.Equals(3f)) {
			
			scaleType = ScaleType.TwoAndThree;

		} else if (f.x.Equals(3f) && f.y.Equals(4f)) { // Pad view
			
			scaleType = ScaleType.ThreeAndFour;

		} else if (f.x.Equals(9f) && f.y.Equals(16f)) { // Iphone 5 view

			scaleType = ScaleType.NineAndSixteen;

		} else if (f.x.Equals(5f) && f.y.Equals(8f)) { // 16:10 view

			scaleType = ScaleType.TenAndSixteen;
			
		} else {
			
			// unknown 
			
			scaleType = ScaleType.TenAndSixteen;
		}
	}
	
	Vector2 LowestFraction(int a, int b) {
		int gcd = max_divisor(a,b);
		
		a /= gcd;
		b /= gcd;
		
		return new Vector2(a, b);
	}

	/// <summary>
	/// Euclid's algorithm, with the arithmetic swap keeping a the larger. For 640 and 960: swap,
	/// 960%640=320, recurse, swap to 640 and 320, remainder 0, so 320.
	/// </summary>
	int max_divisor(int a, int b) {
		if(a < b) {
			a = a + b;
			b = a - b;
			a = a - b;
		}
		
		return a % b == 0 ? b : max_divisor(a % b, b);
	}
}
