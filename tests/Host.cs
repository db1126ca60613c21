/*
 * Runs the built example host as a child dotnet process and feeds it the whole command script.
 * Each play gets its own temporary folder holding playerprefs.txt, so a test can preset progress
 * or reuse one folder across runs. Shows then cuts the printed output into one string per show.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Starts the example host in a folder of its own, types the commands and returns what it
/// printed.
/// </summary>
static class Host {
	/// <summary>
	/// The 1.2 s wait covers the delay after skipping the briefing. The briefing test puts that
	/// delay between 0.95 s and 1.15 s.
	/// </summary>
	public const string ShopToLevel1 = "click _Character OnSelect\nclick _LevelSelection OnLevel 0\nclick _LevelSelection OnLevelSelect\nclick _Objective SkipClick\nwait 1.2\n";
	public const string ToLevel1 = "click _MainMenu OnPlay\n" + ShopToLevel1;

	public static string NewFolder (string prefs = "") {
		string dir = Directory.CreateTempSubdirectory ("game").FullName;
		File.WriteAllText (Path.Combine (dir, "playerprefs.txt"), prefs);
		return dir;
	}

	public static string Play (string input, string folder = null) {
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Example.dll")) {
			WorkingDirectory = folder ?? NewFolder (),
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true
		};
		using (Process p = Process.Start (start)) {
			p.ErrorDataReceived += (sender, e) => { };
			// Standard error is read and dropped, so Debug.Log lines stay out of the result and a
			// full error pipe can't stall the child.
			p.BeginErrorReadLine ();
			p.StandardInput.Write (input);
			// Input is closed before reading, so the host sees the end of the script.
			p.StandardInput.Close ();
			string output = p.StandardOutput.ReadToEnd ();
			p.WaitForExit ();
			return output;
		}
	}

	public static string Repeat (string command, int times) {
		return string.Concat (Enumerable.Repeat (command + "\n", times));
	}

	/// <summary>
	/// What each show printed, with what followed it up to the next scene load.
	/// </summary>
	public static List<string> Shows (string output) {
		List<string> shows = new List<string> ();
		bool open = false;
		foreach (string line in output.Split ('\n')) {
			if (line.StartsWith ("scene "))
				shows.Add ("");
			// A scene line opens an entry and a loaded line closes it, so prefs output printed
			// after a show stays in that show's entry. For "scene A\nx\nloaded B" the entry is
			// "A\nx\n".
			open = !line.StartsWith ("loaded ") && (open || line.StartsWith ("scene "));
			if (open)
				shows [shows.Count - 1] += line.Substring (line.StartsWith ("scene ") ? 6 : 0) + "\n";
		}
		return shows;
	}
}
