/*
 * Holds the scanned file list and the chosen file, and starts subtitle parsing when a file is
 * chosen; Instance finds the first active MovieInfo once and caches it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MovieInfo : MonoBehaviour
{
	private static MovieInfo _Instance;

	public class FileInfo
	{
		public string Path;
	}

	public List<FileInfo> FileList = new();
	public FileInfo selectFileInfo;
	public SMIParser smiParser = new();

	public static MovieInfo Instance
	{
		get
		{
			if(_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(MovieInfo)) as MovieInfo;
			}

			return _Instance;
		}
	}

	public void SelectFile(FilePrefab file)
	{
		selectFileInfo = new FileInfo { Path = file.Path };
		// A new parser for each file keeps the captions of an earlier movie from carrying over.
		smiParser = new();

		string smi = System.IO.Path.ChangeExtension(file.Path, ".smi");
		if(System.IO.File.Exists(smi))
			StartCoroutine(smiParser.Parse(smi));
	}
}
