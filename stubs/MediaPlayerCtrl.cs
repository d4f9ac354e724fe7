// Stand-in for the movie player plug-in: it decodes nothing.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public enum MEDIAPLAYER_STATE { NOT_READY, PLAYING }

	public string m_strFileName;
	MEDIAPLAYER_STATE state;
	int position;

	public void Load(string url)
	{
		m_strFileName = url;
		state = MEDIAPLAYER_STATE.PLAYING;
		position = 0;
	}

	public MEDIAPLAYER_STATE GetCurrentState() => state;
	/// <summary>
	/// Position never advances with playback in this stub.
	/// </summary>
	public int GetSeekPosition() => position;
	public void SeekTo(int ms) => position = ms;
}
