/*
 * Drives the game from a console: it registers the two scenes, loads scene 0, steps one frame,
 * then reads one command per line, turns it into Engine calls and prints the state after every
 * command. Print walks the active children of both screen managers, reports the football texture
 * only when it changes, and shows score, clock and ball position once a clock text exists. It then
 * empties the sent-message and played-sound lists, so each batch prints once. The loop ends at end
 * of input or once the engine reports a quit.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: starts in scene 0, turns typed commands into touches and frames, and
/// after each prints the open screens and what reached the platform services and the speakers.
/// Commands: click NAME, swipe DX DY SECONDS, back, wait SECONDS.
/// </summary>
public static class Program
{
	/// <summary>
	/// Texture name printed last; it starts null, so the first Print that finds a handler always
	/// reports the texture.
	/// </summary>
	static string mLastTexture;

	public static void Main(string[] pArgs)
	{
		// The flag is set only when some argument equals --loading-screen exactly; with it, scene
		// 0 builds the game with its loading screen instead of the separate loading scene.
		Scenes.Register(Array.IndexOf(pArgs, "--loading-screen") >= 0);
		Engine.LoadScene(0);
		Engine.Step();
		Print();
		string pLine;
		// Stops at end of input or once the engine has quit, for example after back is pressed on
		// the menu.
		while(!Engine.HasQuit && (pLine = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries collapses runs of spaces, so "wait   2" still gives two words;
			// blank lines are skipped without echo or print.
			string[] pWords = pLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(pWords.Length == 0)
				continue;
			Console.WriteLine("> " + pLine.Trim());
			// Click and back are followed by 0.1 s of frames so their effect shows in the print;
			// swipe runs no extra frames here, and wait runs the given seconds.
			if(pWords[0] == "click" && pWords.Length == 2)
			{
				if(!Engine.Click(pWords[1]))
					Console.WriteLine("no button " + pWords[1]);
				Engine.Run(0.1f);
			}
			else if(pWords[0] == "swipe" && pWords.Length == 4)
				Engine.Swipe(Number(pWords[1]), Number(pWords[2]), Number(pWords[3]));
			else if(pWords[0] == "back")
			{
				Engine.Back();
				Engine.Run(0.1f);
			}
			else if(pWords[0] == "wait" && pWords.Length == 2)
				Engine.Run(Number(pWords[1]));
			else
				Console.WriteLine("commands: click NAME, swipe DX DY SECONDS, back, wait SECONDS");
			Print();
		}
		if(Engine.HasQuit)
			Console.WriteLine("application quit");
	}

	/// <summary>
	/// Invariant culture makes "0.15" parse the same under any locale; a malformed number throws
	/// FormatException, which ends the program.
	/// </summary>
	static float Number(string pWord)
	{
		return float.Parse(pWord, CultureInfo.InvariantCulture);
	}

	static void Print()
	{
		// Null while the loaded scene has no handler, such as the separate loading scene; only
		// services and sounds print then.
		FootBallHandler pHandler = FootBallHandler._Instance;
		if(pHandler != null)
		{
			foreach(ScreenManager pScreens in new[] { pHandler._screenManager, pHandler._CashplayPopUpScreenManager })
			{
				foreach(Transform pScreen in pScreens.transform)
				{
					if(!pScreen.gameObject.activeInHierarchy)
						continue;
					string pText = "screen " + pScreen.gameObject.name + ":";
					foreach(Transform pChild in pScreen)
					{
						if(!pChild.gameObject.activeInHierarchy)
							continue;
						GUIText pGuiText = pChild.GetComponent<GUIText>();
						// Buttons print in brackets, other children without text in parentheses,
						// and texts as name="text" with newlines flattened; empty texts are left
						// out.
						if(pChild.GetComponent<GUIItem>() != null)
							pText += " [" + pChild.gameObject.name + "]";
						else if(pGuiText == null)
							pText += " (" + pChild.gameObject.name + ")";
						else if(pGuiText.text != "")
							pText += " " + pChild.gameObject.name + "=\"" + pGuiText.text.Replace("\n", " ") + "\"";
					}
					Console.WriteLine(pText);
				}
			}
			string pTexture = pHandler._FootBallScript.GetComponent<Renderer>().sharedMaterial.mainTexture.name;
			if(pTexture != mLastTexture)
				Console.WriteLine("football texture " + pTexture);
			mLastTexture = pTexture;
			// The score line is printed only once the handler's GuiHandler has a clock text.
			if(pHandler._GuiHandler._TextTimeCount != null)
			{
				Vector3 pBall = pHandler._FootBallScript.GetFootBallPos();
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "score {0}, clock {1}, ball at ({2:0.0}, {3:0.0}, {4:0.0}){5}",
					pHandler._GuiHandler.GetScore(), pHandler._GuiHandler._TextTimeCount.text, pBall.x, pBall.y, pBall.z,
					pHandler._IsGamePaused ? ", paused" : ""));
			}
		}
		foreach(string pSent in ExternalInterfaceHandler.Instance._Sent)
			Console.WriteLine("sent: " + pSent);
		// Cleared after printing, so the next Print shows only what arrived since.
		ExternalInterfaceHandler.Instance._Sent.Clear();
		foreach(string pPlayed in Engine.Played)
			Console.WriteLine("played: " + pPlayed);
		Engine.Played.Clear();
	}
}
