/*
 * Holds the shared movie player and steps its position 1000 forward or back; Instance caches the
 * first active Theater it finds.
 */
using UnityEngine;

public class Theater : MonoBehaviour
{
	private static Theater _Instance;

	public MediaPlayerCtrl PlayerCtrl;

	public static Theater Instance
	{
		get
		{
			if(_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(Theater)) as Theater;
			}

			return _Instance;
		}
	}

	public void Forward()
	{
		PlayerCtrl.SeekTo(PlayerCtrl.GetSeekPosition() + 1000);
	}

	public void Rewind()
	{
		// Clamped at zero, so from 500 a rewind gives 0, not -500.
		PlayerCtrl.SeekTo(Mathf.Max(PlayerCtrl.GetSeekPosition() - 1000, 0));
	}
}
