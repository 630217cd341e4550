/*
 * Awake puts either the small or the bigger ball on the paddle, chosen by the PrepareSmall pref,
 * and remembers it as currentBall. Half a second after Start it enables that ball's FreeMove so
 * the player can release it.
 */
using UnityEngine;

public class FreeUserInput : MonoBehaviour
{
		public GameObject PlayerBall, PlayerBallBigger, PlayerPaddle;
		bool _Bigger;

		public bool Bigger {
				get { 
						return _Bigger;
				}
				set {
						_Bigger = value;
				}
		}
		
		GameObject _currentBall;
		
		public GameObject currentBall
		{
			get { return _currentBall; }
		}

		void Awake ()
		{ 
				// GetInt returns 0 for a missing key, so this branch also runs when firstRun was
				// never stored; this class never sets firstRun.
				if (PlayerPrefs.GetInt ("firstRun") == 0) {
						//Basic
						PlayerPrefs.SetInt ("world", 0);	//World 2 is minigame
						//Bonus
						PlayerPrefs.SetInt ("GiantComing", 1);	//Tells would it be Smooth ball (=1) or "Rynn ball"
				}
				if (PlayerPrefs.GetInt ("PrepareSmall") == 1) {
						SetGameObjectActive (PlayerBall);
				} else {
						SetGameObjectActive (PlayerBallBigger);
				}
		}

		// Use this for initialization
		void Start ()
		{
			// Invoke finds the method by name, so this string must match FreeInput exactly.
			Invoke("FreeInput", 0.5f);
		}
		
		void SetGameObjectActive(GameObject gaObject)
		{
			_currentBall = gaObject;
			gaObject.SetActive (true);
			gaObject.transform.parent = PlayerPaddle.transform;
		}
		
		void FreeInput()
		{
			_currentBall.GetComponent<FreeMove>().enabled = true;
		}
}
