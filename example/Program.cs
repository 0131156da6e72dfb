// The start: does the host's part that Unity plays on a phone. Reads one command a line until end of
// input, quit, or the game's own [quit].
using System;
using UnityEngine;

Host.Start ();
string line;
while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
	Host.Command (line);
