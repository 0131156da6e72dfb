// Stand-in for the phone's share sheet: prints a [share] line with the text and the link.
using System;

public static class SocialNetworks {

	public static void ShareURL (string text, string url) {
		Console.WriteLine ("[share] " + text.Replace ("\n", " ") + " " + url);
	}
}
