/*
 * Lists video files from a fixed storage directory as rows in a scrollable grid, and caches their
 * paths in MovieInfo.Instance.FileList. On enable it rebuilds rows from that cache, or starts a
 * scan if the cache is empty. On disable it destroys the rows. The scroll handlers move
 * CenterIndex and center the grid on that row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FileBrowser : PopupBase
{
	/// <summary>
	/// Filled on first read of Instance by searching the scene.
	/// </summary>
	private static FileBrowser _Instance;

	public GameObject RefreshLabelObj;
	public UIScrollView ScrollView;
	public UIGrid MovieListGrid;
	public GameObject MovieListPrefab;
	public List<GameObject> MovieList = new List<GameObject>();
	/// <summary>
	/// Index into MovieList of the centered row; the scroll handlers move it by five rows at a
	/// time.
	/// </summary>
	public int CenterIndex = 0;

	public static FileBrowser Instance
	{
		get
		{
			if(_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(FileBrowser)) as FileBrowser;
				
			}
			
			return _Instance;
		}
	}
	public void RefreshMovie()
	{
		RefreshLabelObj.SetActive(true);
		StartCoroutine(Co_RefreshMovie());
	}
	/// <summary>
	/// Destroys the old rows and clears the cache, then searches dir and all its subfolders for
	/// each extension. It yields a frame after each row, so rows appear one by one, and skips any
	/// path containing "UnityAds".
	/// </summary>
	IEnumerator Co_RefreshMovie()
	{
		ScrollView.ResetPosition();
		
		for(int i = 0; i < MovieList.Count; i ++)
			Destroy(MovieList[i]);
		
		MovieList.Clear();
		
		MovieInfo.Instance.FileList.Clear();

		string dir = "/mnt/sdcard/";
		// 動画ファイルの拡張子
		string[] ext = { "*.mp4", "*.mov", "*.avi", "*.mkv" };
		
		for (int e = 0; e < ext.Length; e++) {
			string[] files = System.IO.Directory.GetFiles(dir, ext[e], System.IO.SearchOption.AllDirectories);
			
			foreach (string file in files) {

				if(!file.Contains("UnityAds"))
				{
					GameObject FilePrefab = NGUITools.AddChild(MovieListGrid.gameObject, MovieListPrefab);
					FilePrefab.GetComponent<UIDragScrollView>().scrollView = ScrollView;
					// The title is the text after the last '/', so "/mnt/sdcard/Movies/a.mp4"
					// becomes "a.mp4".
					string[] fileName = file.Split('/');
					FilePrefab.GetComponent<FilePrefab>().Initialize(file, fileName[fileName.Length - 1]);
					MovieList.Add(FilePrefab);
					
					MovieInfo.FileInfo fileInfo = new MovieInfo.FileInfo();
					fileInfo.Path = file;
					
					MovieInfo.Instance.FileList.Add(fileInfo);
					
					MovieListGrid.Reposition();
					
					yield return 0;
				}
			}
		}
		
		yield return 0;
		
		RefreshLabelObj.SetActive(false);
	}
	
	public override void OnEnable ()
	{
		base.OnEnable ();
		
		for(int i = 0; i < MovieInfo.Instance.FileList.Count; i ++)
		{
			string file = MovieInfo.Instance.FileList[i].Path;

			GameObject FilePrefab = NGUITools.AddChild(MovieListGrid.gameObject, MovieListPrefab);
			FilePrefab.GetComponent<UIDragScrollView>().scrollView = ScrollView;
			string[] fileName = file.Split('/');
			FilePrefab.GetComponent<FilePrefab>().Initialize(file, fileName[fileName.Length - 1]);
			MovieList.Add(FilePrefab);
			
			MovieListGrid.Reposition();
		}
		
		// With more than five files it starts centered on index 3; with one to five it starts at
		// 0.
		if(MovieInfo.Instance.FileList.Count == 0)
			RefreshMovie();
		else if(MovieInfo.Instance.FileList.Count > 5)
		{
			CenterIndex = 3;
			MovieList[0].GetComponent<UICenterOnChild>().CenterOn(MovieList[CenterIndex].transform);
		}
		else
			CenterIndex = 0;
	}
	
	public override void OnDisable ()
	{
		for(int i = 0; i < MovieList.Count; i ++)
			Destroy(MovieList[i]);
		
		MovieList.Clear();
		
		base.OnDisable ();
	}
	
	public void OnScrollUp()
	{
		if(CenterIndex > 0)
			CenterIndex = Mathf.Max(CenterIndex - 5, 0);
		
		if(MovieList.Count > CenterIndex)
			MovieList[CenterIndex].GetComponent<UICenterOnChild>().CenterOn(MovieList[CenterIndex].transform);
	}
	
	public void OnScrollDown()
	{
		if(CenterIndex < MovieList.Count - 1)
			CenterIndex = Mathf.Min(CenterIndex + 5, MovieList.Count - 1);
		
		if(MovieList.Count > CenterIndex)
		{
			UICenterOnChild component = MovieList[CenterIndex].GetComponent<UICenterOnChild>();
			component.enabled = true;
			component.CenterOn(MovieList[CenterIndex].transform);
		}
	}
}
