/*
 * Parses a SAMI subtitle file into (start, text) captions as a coroutine, adding one caption per
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class SMIParser
{
	public bool isParsing;
	public List<(int Start, string Text)> Captions = new();

	public IEnumerator Parse(string path)
	{
		isParsing = true;
		string[] blocks = Regex.Split(System.IO.File.ReadAllText(path), "(?i)<sync");

		// Block 0, the text before the first sync, is skipped; the re-added < turns the leftover
		// Start=500> into a tag that gets stripped, so " Start=500><P>Hi<br>\nthere" gives (500,
		// "Hi\nthere").
		for(int i = 1; i < blocks.Length; i ++)
		{
			int start = int.Parse(Regex.Match(blocks[i], @"\d+").Value);
			string text = Regex.Replace("<" + blocks[i], @"(?i)\s*<br\s*/?>\s*", "\n");
			Captions.Add((start, Regex.Replace(text, "<[^>]*>", "").Replace("&nbsp;", " ").Trim()));

			yield return 0;
		}

		isParsing = false;
	}
}
