/*
 * Checks the level data and how levels progress. Levels load in the order of Resources/Levels.txt
 * with their numbers, groups and boards, and A* solves every one. Groups and levels lock and
 * unlock with progress and with the app type. The search performance component logs per-level and
 * total iterations for two algorithms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using pt.quartz.pieces.control;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.solutionsearch;
using pt.quartz.pieces.users;
using UnityEngine;
using Xunit;

public class LevelsTests : GameTest
{
	[Fact]
	public void LevelsLoadInFileOrderAndStartWithTheBoardsOfTheirLines()
	{
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Levels.txt"));
		IList<Level> levels = LevelsDataAccess.Levels;
		Assert.Equal(lines.Length, levels.Count);
		// Counts the levels seen so far in each group, so the n-th line of a group must have
		// GroupLevelNumber n; for example, lines with groups 1, 1, 2 give 1, 2, 1.
		Dictionary<int, int> levelsOnGroup = new Dictionary<int, int>();
		for (int i = 0; i < lines.Length; i++)
		{
			// Each line holds group;tutorial type;board, and a new Game built from the level must
			// print back exactly as the third field.
			string[] fields = lines[i].Split(';');
			int group = int.Parse(fields[0]);
			levelsOnGroup[group] = levelsOnGroup.GetValueOrDefault(group) + 1;
			Assert.Equal(i + 1, levels[i].LevelNumber);
			Assert.Equal(group, levels[i].GroupNumber);
			Assert.Equal(levelsOnGroup[group], levels[i].GroupLevelNumber);
			Assert.Equal(fields[1], levels[i].TutorialType.ToString());
			Assert.Equal(fields[2], new Game(levels[i]).ToString());
		}
	}

	[Fact]
	public void EveryLevelIsSolvedByAStar()
	{
		foreach (Level level in LevelsDataAccess.Levels)
		{
			Solution solution;
			SearchStats stats;
			// 10 is passed as in the hint test. A failure names the level number in its message.
			SearchResult result = new AStar(new HeuristicSumDistanceOfGreensMovs()).SolveProblem(new Game(level), 10, out solution, out stats);
			Assert.True(result == SearchResult.SOLUTION_FOUND, "level " + level.LevelNumber);
		}
	}

	[Fact]
	public void GroupsUnlockWithProgressAndPaidGroupsLockOnlyInThePlayApp()
	{
		Load(Scenes.MAIN);
		GroupLevels first = GroupsDataAccess.Groups[0];
		int remain;
		// On a new device, group 2 needs 8 wins; after the first 8 levels are won it unlocks with
		// none remaining.
		Assert.Equal(StateGroup.LOCKED_PROGRESS, LUserLogic.GetGroupState(2, out remain));
		Assert.Equal(8, remain);

		for (int i = 0; i < 8; i++)
			LUserLogic.Instance().ReportLevelWinned(first.Levels[i]);
		Assert.Equal(StateGroup.UNLOCKED, LUserLogic.GetGroupState(2, out remain));
		Assert.Equal(0, remain);
		// Group 4 stays locked by progress in the free app, but the PLAY app type reports it as
		// paid-locked, while group 2 stays unlocked.
		Assert.Equal(StateGroup.LOCKED_PROGRESS, LUserLogic.GetGroupState(4, out remain));
		GlobalConfigurations.appType = AppType.PLAY;
		Assert.Equal(StateGroup.LOCKED_PAID, LUserLogic.GetGroupState(4, out remain));
		Assert.Equal(StateGroup.UNLOCKED, LUserLogic.GetGroupState(2, out remain));

		// With 8 levels won, the eighth shows as played, the ninth as the next to play and the
		// tenth as still locked.
		IList<LevelPlayedLUser> played = LUserLogic.GetLevelsPlayedOnGroup(first).Levels;
		Assert.Equal(StateLevel.PLAYED, played[7].StateLevel);
		Assert.Equal(StateLevel.UNLOCKED, played[8].StateLevel);
		Assert.Equal(StateLevel.LOCKED, played[9].StateLevel);
	}

	[Fact]
	public void SearchPerformanceTestsRunBothAlgorithmsOverTheFirst50Levels()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		// The component is added to a bare object and given 52 frames to finish its run while its
		// logs are captured.
		new GameObject("Performance").AddComponent<SearchPerfomenceTests>();
		string logs = Logs(() => Frames(52));

		Dictionary<string, int> sums = new Dictionary<string, int>();
		// One match per level and algorithm: 50 levels times 2 algorithms gives 100 matches, the
		// last for level 50. Group 2 is the algorithm name and group 3 its iterations, summed per
		// algorithm.
		MatchCollection perLevel = Regex.Matches(logs, @"^Level (\d+) (\w+)  Time:\S+  Iterations:(\d+)", RegexOptions.Multiline);
		Assert.Equal(100, perLevel.Count);
		foreach (Match m in perLevel)
			sums[m.Groups[2].Value] = sums.GetValueOrDefault(m.Groups[2].Value) + int.Parse(m.Groups[3].Value);
		Assert.Equal("50", perLevel[99].Groups[1].Value);
		foreach (string algorithm in new[] { "BreadthFirstSearch", "AStar" })
		{
			Assert.True(sums[algorithm] > 0);
			// Each algorithm's logged total must equal the sum of its per-level iterations; the
			// pattern also allows Windows line endings.
			Assert.Matches("(?m)^" + algorithm + "  Iterations: " + sums[algorithm] + "\r?$", logs);
		}
	}
}
