/*
 * Reads the horizontal input axis each frame while PlayerCtrl is playing, and seeks Theater
 * forward or backward based on its sign.
 */
using UnityEngine;

public class GameSetting : MonoBehaviour 
{
	private static GameSetting _Instance;

	public MediaPlayerCtrl PlayerCtrl;
	public int userSubSync;

	public static GameSetting Instance
	{
		get
		{
			if(_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(GameSetting)) as GameSetting;
			}
			
			return _Instance;
		}
	}

	public void Update()
	{
		if(PlayerCtrl.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
		{
			float keyX = Input.GetAxis ("Horizontal");
			
			// Any positive axis value, however small, calls Forward; negative calls Rewind.
			if(keyX > 0.0f)
				Theater.Instance.Forward();
			else if(keyX < 0.0f)
				Theater.Instance.Rewind();
		
			bool mouseL = Input.GetButton("Submit");
			bool mouseR = Input.GetButton("Cancel");
		}
	}
}
