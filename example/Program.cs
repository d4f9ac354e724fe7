// The host: builds the scene, runs frames and turns typed lines into presses.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Clearing the static object and coroutine lists drops whatever an earlier build left, so each
	/// call starts a fresh scene; Theater and GameSetting are then given the same player.
	/// </summary>
	public static FileBrowser BuildScene()
	{
		GameObject.Scene.Clear();
		MonoBehaviour.Routines.Clear();

		GameObject main = new();
		main.AddComponent<MovieInfo>();
		Theater theater = main.AddComponent<Theater>();
		theater.PlayerCtrl = main.AddComponent<MediaPlayerCtrl>();
		main.AddComponent<GameSetting>().PlayerCtrl = theater.PlayerCtrl;

		// Kept inactive so it gets no Update and FindObjectOfType never returns its parts.
		GameObject prefab = new();
		prefab.AddComponent<FilePrefab>().Title = prefab.AddComponent<UILabel>();
		prefab.AddComponent<UIButton>();
		prefab.AddComponent<UIDragScrollView>();
		prefab.AddComponent<UICenterOnChild>();
		prefab.SetActive(false);

		GameObject popup = new();
		// Starting closed makes the first SetActive(true) a real change, which sends OnEnable.
		popup.SetActive(false);
		FileBrowser browser = popup.AddComponent<FileBrowser>();
		browser.RefreshLabelObj = new();
		browser.ScrollView = popup.AddComponent<UIScrollView>();
		browser.MovieListGrid = popup.AddComponent<UIGrid>();
		browser.MovieListPrefab = prefab;
		return browser;
	}

	/// <summary>
	/// Steps frames while any coroutine is pending; with none pending, no frame runs at all.
	/// </summary>
	public static void RunFrames()
	{
		while(MonoBehaviour.Routines.Count > 0)
			MonoBehaviour.Frame();
	}

	/// <summary>
	/// The axis is set for exactly one frame, so an Update reading it sees one press and then 0
	/// again.
	/// </summary>
	public static void Press(float horizontal)
	{
		Input.Axes["Horizontal"] = horizontal;
		MonoBehaviour.Frame();
		Input.Axes["Horizontal"] = 0;
	}

	public static void Main()
	{
		FileBrowser browser = BuildScene();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ');
			// For example, select 2 takes MovieList[2]; a missing or non-numeric index throws.
			FilePrefab Row() => browser.MovieList[int.Parse(word[1])].GetComponent<FilePrefab>();
			switch(word[0])
			{
				case "open": browser.gameObject.SetActive(true); break;
				case "close": browser.ClosePopup(); break;
				case "refresh": browser.RefreshMovie(); break;
				case "up": browser.OnScrollUp(); break;
				case "down": browser.OnScrollDown(); break;
				case "select": Row().SelectFile(); break;
				case "vr": Row().SelectFileVR(); break;
				case "right": Press(1); break;
				case "left": Press(-1); break;
			}
			// Unknown commands fall through the switch but still get their frames and the
			// printout.
			RunFrames();

			foreach(GameObject row in browser.MovieList)
				Console.WriteLine((row.transform == UICenterOnChild.Centered ? "> " : "  ") + row.GetComponent<FilePrefab>().FileName);
			MediaPlayerCtrl player = Theater.Instance.PlayerCtrl;
			Console.WriteLine($"center {browser.CenterIndex}, selected {MovieInfo.Instance.selectFileInfo?.Path}, captions {MovieInfo.Instance.smiParser.Captions.Count}, "
				+ $"scene {UnityEngine.SceneManagement.SceneManager.LoadedScene}, player {player.m_strFileName} at {player.GetSeekPosition()}");
		}
	}
}
