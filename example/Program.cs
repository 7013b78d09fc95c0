// The start: loads scene 0 and plays the lines typed on standard input until it ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Player.Start();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			foreach (var output in Player.Do(line)) Console.WriteLine(output);
	}
}
