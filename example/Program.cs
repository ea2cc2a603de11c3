/*
 * Sets Engine.Loader to Host.Load, then passes each console line to Host.Run, echoing nonblank
 * piped lines first.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.Loader = Host.Load;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected && line.Trim() != "") Console.WriteLine("> " + line);
			Host.Run(line);
		}
	}
}
