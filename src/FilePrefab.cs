using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class FilePrefab : MonoBehaviour
{
	public string Path;
	public string FileName;
	public UILabel Title;
	public UIButton SelectButton;
	public bool isDebug = false;
	
	public void Initialize(string _path, string _titleText)
	{
		Path = _path;
		Title.text = _titleText;
		FileName = _titleText;
	}
	
	public void SelectFile()
	{
		isDebug = true;

		MovieInfo.Instance.SelectFile(this);

		StartCoroutine(Co_SelectFile());
	}

	IEnumerator Co_SelectFile()
	{
		// Waits until smiParser stops parsing, then shows an ad only if one is ready. It waits for
		// the ad to close before loading the scene.
		while(MovieInfo.Instance.smiParser.isParsing)
		{
			yield return 0;
		}
		if (Advertisement.IsReady()) {            
			Advertisement.Show();            
		}            

		while(Advertisement.isShowing)
		{
			yield return 0;
		}
		SceneManager.LoadScene("PlayMode");
	}

	public void SelectFileVR()
	{
		MovieInfo.Instance.SelectFile(this);

		FileBrowser.Instance.ClosePopup();
		Theater.Instance.PlayerCtrl.m_strFileName = MovieInfo.Instance.selectFileInfo.Path;
		Theater.Instance.PlayerCtrl.Load("file://" + Theater.Instance.PlayerCtrl.m_strFileName);
	}
}
