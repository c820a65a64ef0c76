/*
 * Drives the game through the player's commands and checks the printed screen and the static
 * state. Each test begins with Start, which writes PlayerPrefs.txt in the working folder before
 * Player.Start reads it. Play sends commands in order and returns the screen after the last, while
 * Drag, Level1 and Lit build common command runs and levels. Tests share the engine's static
 * objects and files, so they run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// A fresh start of the player with these saved preferences
	static string Start(string prefs)
	{
		File.WriteAllText("PlayerPrefs.txt", prefs);
		// The pause flag is static, so it is cleared here to keep one test's sound setting from
		// reaching the next.
		AudioListener.pause = false;
		Player.Start();
		return Player.Show();
	}

	static string Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Player.Run(command);
		}
		return Player.Show();
	}

	static string[] Drag(string piece, int x, int y)
	{
		// The mouse moves between the press and the drag, so OnMouseDrag already sees the new
		// spot; x and y are pixels from the bottom left of the 800 by 500 screen.
		return new[] { "send " + piece + " OnMouseDown", $"mouse {x} {y}", "send " + piece + " OnMouseDrag", "send " + piece + " OnMouseUp" };
	}

	static string Level1()
	{
		Start("");
		// PlayBtn loads the Game scene, whose BoardManager starts at its default level 1.
		return Play("send MainMenu PlayBtn");
	}

	// Loads a map as level n and names the receivers that are lit
	static string Lit(int n, params string[] rows)
	{
		// Written where Resources.Load reads, so ChangeLevel(n) loads this map.
		File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, "Resources/Levels/Level" + n + ".txt"), rows);
		// StartCoroutine runs the routine to its end at once, so the wait is skipped and DrawLight
		// has run by the next line.
		GlobalVars.Board.StartCoroutine(GlobalVars.Board.ChangeLevel(n));
		// Pieces are made row by row, so names come out ordered by j then i, as in "Light4_0
		// Light2_2".
		return string.Join(" ", GameObject.All.Where(o => o.GetComponent<LightManager>()?.IsON == true).Select(o => o.name));
	}

	[Fact]
	public void MainMenuLoadsSavedDataAndHidesTheBanner()
	{
		Start("Achiev1=0\nAchiev2=1\nSound=1");
		Assert.Equal(new[] { false, true, false, false, false, false, false, false }, GlobalVars.Achiev);
		Assert.True(AudioListener.pause);
		Assert.True(GlobalVars.Banner.loaded && GlobalVars.Banner.hidden);
		// The sound switch saves Sound without the achievements
		Assert.Contains("sound off", Start("Sound=1"));
	}

	[Fact]
	public void AchievementScreenShowsALockOrTheIconInColumns()
	{
		Start("Achiev1=0\nAchiev2=1");
		string screen = Play("send MainMenu AchievBtn");
		Assert.Contains("Lock1 (87.5, 300)", screen);
		Assert.Contains("Achiev2 (262.5, 300)", screen);
		Assert.Contains("Lock8 (612.5, 150)", screen);
		Assert.DoesNotContain("Achiev1", screen);
		Assert.DoesNotContain("Lock2", screen);
	}

	[Fact]
	public void SoundSwitchSwapsTheIconsAndSaves()
	{
		Start("");
		string screen = Play("send MainMenu AchievBtn", "send Achievement SoundBtn");
		Assert.Contains("SoundOff", screen);
		Assert.DoesNotContain("SoundOn", screen);
		Assert.Contains("Sound=1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Contains("SoundOn", Play("send Achievement SoundBtn"));
	}

	[Fact]
	public void AchievementScreenGoesBackToMain()
	{
		Start("");
		Assert.StartsWith("scene Main", Play("send MainMenu AchievBtn", "key Escape"));
		Assert.StartsWith("scene Main", Play("send MainMenu AchievBtn", "send Achievement MainBtn"));
	}

	[Fact]
	public void SavedFlagsComeBackAfterARestart()
	{
		Start("");
		GlobalVars.Achiev = new[] { true, false, false, false, false, false, false, true };
		AudioListener.pause = true;
		GlobalVars.SaveGlobalData();
		GlobalVars.Achiev = new bool[8];
		AudioListener.pause = false;
		Player.Start();
		Assert.Equal(new[] { true, false, false, false, false, false, false, true }, GlobalVars.Achiev);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void Level1IsSolvedByDraggingAndTurningTheMirror()
	{
		Level1();
		string screen = Play(Drag("Mirror4_2", 640, 130).Concat(new[] { "send Mirror4_2 OnMouseDown", "send Mirror4_2 OnMouseUp", "frame 2" }).ToArray());
		Assert.Contains("Light8_0 (4.8, 2.4) 0 02-red-on", screen);
		Assert.Contains("Tuto (4.8, -2.4)", screen);
		Assert.Contains("NextBtn (0, 0) 0  0.1", screen);
	}

	[Fact]
	public void PieceSnapsBackFromAnOccupiedOrOffBoardCell()
	{
		Level1();
		Assert.Contains("Mirror4_2 (0, 0) 0 ", Play(Drag("Mirror4_2", 160, 130)));
		Assert.Equal(30, GlobalVars.Board.GetMapValue(4, 2));
		Assert.Equal(100, GlobalVars.Board.GetMapValue(0, 4));
		Assert.Contains("Mirror4_2 (0, 0) 0 ", Play(Drag("Mirror4_2", 10, 490)));
		// In level 1 the piece turns only at cell (8, 4)
		Assert.Contains("Mirror4_2 (0, 0) 0 ", Play("send Mirror4_2 OnMouseDown", "send Mirror4_2 OnMouseUp"));
	}

	[Fact]
	public void HelpShowsTheCasesAndHidesTheButton()
	{
		Level1();
		Assert.DoesNotContain("Case", Play("frame 1"));
		string screen = Play("send HelpBtn OnMouseDown", "frame 1");
		Assert.Contains("Case (0, 0)", screen);
		Assert.Contains("HelpBtn (10, 0) 0  0", screen);
	}

	[Fact]
	public void InGameMenuOpens()
	{
		// Two leading spaces match only the Menu object's line, not OpenMenu's.
		Assert.DoesNotContain("  Menu", Level1());
		Assert.Contains("  Menu", Play("send OpenMenu OnMouseDown"));
	}

	[Fact]
	public void MirrorsPipesAndBlocksFollowTheirRules()
	{
		Level1();
		// Semi-reflecting, pipe across and along, diagonal, block
		Assert.Equal("Light4_0 Light2_2 Light3_2 Light4_3", Lit(101, "100 0 47 0 10", "100 22 0 0 10", "0 0 10 10 0", "100 20 0 0 10", "100 50 0 0 0", "100 1 0 0 10"));
	}

	[Fact]
	public void ColoursAddUpAndChange()
	{
		Level1();
		// Modifier to cyan, red and green make yellow, black lit only while dark
		Assert.Equal("Light2_0 Light3_0 Light4_3", Lit(102, "0 0 13 17 0", "120 0 0 0 17", "100 0 61 0 0", "100 0 0 0 15", "0 0 0 0 112"));
	}

	[Fact]
	public void BeamLoopEnds()
	{
		Level1();
		// The two 31 and two 33 mirrors send the reflected beam round a square and back through
		// the 41 semi-reflector. Passed then meets the same cell, direction and colour at (1, 0)
		// and ends the beam.
		Assert.Equal("Light4_1", Lit(103, "0 31 0 33 0", "100 41 0 0 10", "0 33 0 31 0"));
	}

	[Fact]
	public void NextBtnGoesToTheNextLevelThenBackToMainAfterTheLast()
	{
		Level1();
		GlobalVars.Board.StartCoroutine(GlobalVars.Board.ChangeLevel(35));
		Play("send NextBtn OnMouseDown");
		Assert.Equal(36, GlobalVars.Board.Level);
		Assert.StartsWith("scene Main", Play("send NextBtn OnMouseDown"));
	}
}
