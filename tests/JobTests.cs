/*
 * xUnit makes a new instance for each test, so every test gets a fresh scene from BuildScene and
 * the sample files before the browser opens.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class JobTests
{
	const string Root = "/mnt/sdcard/";
	string[] Videos = { "a.mp4", "b.mov", "x/c.avi", "x/d.mkv", "x/e.mp4", "x/f.mp4", "x/g.mp4", "x/h.mp4" };
	FileBrowser browser = BuildScene();

	public JobTests()
	{
		Directory.CreateDirectory(Root + "x/UnityAds");
		// The test expects the scan to leave out a.txt and the copy under UnityAds.
		foreach(string file in Videos.Append("a.txt").Append("x/UnityAds/g.mp4"))
			File.WriteAllText(Root + file, "");
		File.WriteAllText(Root + "a.smi", "<SYNC Start=500><P>Hi<br>\nthere\n<SYNC Start=900><b>Bye</b>&nbsp;now");
		Reopen();
	}

	/// <summary>
	/// Closing first makes the opening a real change even when the popup is already open, so
	/// OnEnable fires again.
	/// </summary>
	void Reopen()
	{
		browser.ClosePopup();
		browser.gameObject.SetActive(true);
		RunFrames();
	}

	void Centred(int index)
	{
		Assert.Equal(index, browser.CenterIndex);
		Assert.Same(browser.MovieList[index].transform, UICenterOnChild.Centered);
	}

	FilePrefab Row(string file) => browser.MovieList.Select(r => r.GetComponent<FilePrefab>()).First(p => p.Path == Root + file);

	[Fact]
	public void ScanListsVideos()
	{
		var paths = MovieInfo.Instance.FileList.Select(f => f.Path);
		Assert.Equal(Videos.Select(v => Root + v), paths.Order());
		Assert.Equal(paths.Select(Path.GetFileName), browser.MovieList.Select(r => r.GetComponent<FilePrefab>().Title.text));
		Assert.False(browser.RefreshLabelObj.activeSelf);
	}

	[Fact]
	public void ReopenUsesCache()
	{
		GameObject row = browser.MovieList[0];
		File.Delete(Root + "a.mp4");
		Reopen();
		// The old row has left the scene, yet eight rows remain after a.mp4 was deleted, so the
		// reopened list comes from the cache rather than a new scan.
		Assert.True(row == null);
		Assert.Equal(8, browser.MovieList.Count);
		Centred(3);
	}

	[Fact]
	public void ScrollByFive()
	{
		Reopen();
		// From 3, up gives 0 (clamped), down gives 5, down gives 7 (10 clamped to the last row)
		// and up gives 2.
		browser.OnScrollUp();
		Centred(0);
		browser.OnScrollDown();
		Centred(5);
		browser.OnScrollDown();
		Centred(7);
		browser.OnScrollUp();
		Centred(2);
	}

	[Fact]
	public void PlayIn2D()
	{
		Advertisement.Ready = true;
		Row("a.mp4").SelectFile();
		Assert.False(Advertisement.isShowing);
		// The test expects the ad to show only after these frames, and the scene to load only once
		// both ad flags are cleared.
		for(int i = 0; i < 9; i ++)
			MonoBehaviour.Frame();
		Assert.True(Advertisement.isShowing);
		Assert.Null(SceneManager.LoadedScene);

		Advertisement.Ready = Advertisement.isShowing = false;
		RunFrames();
		Assert.Equal("PlayMode", SceneManager.LoadedScene);
		Assert.Equal(new[] { (500, "Hi\nthere"), (900, "Bye now") }, MovieInfo.Instance.smiParser.Captions);

		Row("b.mov").SelectFile();
		// No b.smi exists, so the new parser stays empty.
		Assert.Empty(MovieInfo.Instance.smiParser.Captions);
	}

	[Fact]
	public void PlayInVR()
	{
		Row("x/d.mkv").SelectFileVR();
		Assert.Empty(browser.MovieList);
		Assert.Equal("file://" + Root + "x/d.mkv", Theater.Instance.PlayerCtrl.m_strFileName);
	}

	[Fact]
	public void SeekWhilePlaying()
	{
		MediaPlayerCtrl player = Theater.Instance.PlayerCtrl;
		Press(1);
		Assert.Equal(0, player.GetSeekPosition());
		player.Load("");
		Press(1);
		Assert.Equal(1000, player.GetSeekPosition());
		Press(-1);
		// Two rewinds from 1000 stop at 0 because Rewind clamps.
		Press(-1);
		Assert.Equal(0, player.GetSeekPosition());
	}
}
