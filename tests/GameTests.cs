/*
 * Runs Game end to end by feeding a scripted string as console input, capturing standard output,
 * and collecting standard error, where the player logs each playback. Most scripts end by entering
 * page 40, so RunGame returns without waiting for a key. Tests count prompts in the output, or
 * read the private scene by reflection and compare its page with a freshly generated one. The last
 * test walks every page link breadth-first from page 1 over the yume_ resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Console_Adventure.Properties;
using Xunit;

namespace Console_Adventure
{
	// Console.ReadKey はリダイレクトされた入力では例外になるため、キーを待つ手順は tmux で試す。
	// ここでは、タイトルのコマンドからキーを待たずに次へ進むページ（40：[flagC 0,41,42]）へ抜ける。
	public class GameTests
	{
		/// <summary>
		/// One writer serves every Play call in a test, so later checks also see what earlier runs
		/// logged.
		/// </summary>
		StringWriter error = new StringWriter();

		Game Play(string input, out string output)
		{
			Console.SetIn(new StringReader(input));
			StringWriter writer = new StringWriter();
			Console.SetOut(writer);
			Console.SetError(error);
			Game game = new Game();
			Assert.Equal(0, game.RunGame());
			output = writer.ToString();
			return game;
		}

		/// <summary>
		/// Split gives one more piece than there are matches; for example, "aXbX" split on "X"
		/// gives 3 pieces, so the count is 2.
		/// </summary>
		static int Count(string text, string part) => text.Split(part).Length - 1;

		static Scene SceneOf(Game game)
		{
			// The field is private and looked up by name, so renaming it leaves field null and
			// every page check fails.
			FieldInfo field = typeof(Game).GetField("myScene", BindingFlags.NonPublic | BindingFlags.Instance);
			return (Scene)field.GetValue(game);
		}

		static string[] PageOf(Game game) => SceneOf(game).myText;

		/// <summary>
		/// GeneratePage must return 0; the resulting text is the reference that a finished game's
		/// page is compared with.
		/// </summary>
		static string[] Page(int pageNumber)
		{
			Scene scene = new Scene();
			Assert.Equal(0, scene.GeneratePage(pageNumber));
			return scene.myText;
		}

		[Fact]
		public void StartShowsTitleMenuAndPrompt()
		{
			Play("40\n", out string output);
			Assert.Contains("待ち焦がれた楽園", output);
			Assert.Contains("1：物語を読む\nS：速度調整\nQ：終了\nコマンド：", output.Replace("\r\n", "\n"));
		}

		[Fact]
		public void SpeedTakesANumberElseTheDefault()
		{
			// Each S brings back the command prompt, so there are three prompts: the first one and
			// one after each S. The entry "abc" falls back to 30.
			Play("S\n50\nS\nabc\n40\n", out string output);
			Assert.Contains("遅延：50", output);
			Assert.Contains("遅延：30", output);
			Assert.Equal(3, Count(output, "コマンド："));
		}

		[Fact]
		public void PageNumberWithoutPageAsksAgain()
		{
			Play("999\n40\n", out string output);
			Assert.Contains("エラー。指定ページに到達できません。CODE：55", output);
			Assert.Equal(2, Count(output, "コマンド："));
		}

		[Fact]
		public void NameRefusesForbiddenNamesAndShowsOnTheNextPage()
		{
			// The empty entry and アルマ are refused, so the name prompt appears three times before
			// リナ is accepted.
			Game game = Play("2\n\nアルマ\nリナ\n", out string output);
			Assert.Equal(3, Count(output, "あなたの名前を入力してください："));
			Assert.Contains(PageOf(game), line => line.Contains("リナ"));
			Assert.DoesNotContain(PageOf(game), line => line.Contains("[name 0]"));
		}

		[Fact]
		public void FlagChoosesThePageByWhetherItIsSet()
		{
			Game unset = Play("40\n", out _);
			Assert.Equal(Page(42), PageOf(unset));

			Game set = Play("28\n", out _);
			// The second RunGame reuses the same game, so the flag state left by the page-28 run
			// decides which branch flagC takes.
			Assert.Equal(0, set.RunGame());
			Assert.Equal(Page(41), PageOf(set));
		}

		[Fact]
		public void ImagetestDrawsTheImageAndReturnsToThePrompt()
		{
			Play("imagetest\n40\n", out string output);
			// 39 × 78 = 3042 shade characters in total.
			Assert.Equal(39 * 78, output.Count(c => "░▒▓█".Contains(c)));//39行×78文字
			Assert.Equal(2, Count(output, "コマンド："));
		}

		[Fact]
		public void SoundtestPlaysMusicBoxAndWaitsForItsEnd()
		{
			Stopwatch clock = Stopwatch.StartNew();
			Play("soundtest\n40\n", out string output);
			// At least 4000 ms must pass, showing that the command waits for the track and does
			// not return when play() does.
			Assert.True(clock.ElapsedMilliseconds >= 4000);
			Assert.Contains(Path.Combine("music", "musicBox.mp3"), error.ToString());
			Assert.Equal(2, Count(output, "コマンド："));

			// 3秒より短い曲を待つ [sound …,t] でも落ちずに次へ進む
			Game game = Play("40\n", out _);
			// A two-line script replaces the page, and [goto 40] ends the run on page 40.
			SceneOf(game).myText = new[] { "[sound short.mp3,t]", "[goto 40]" };
			Assert.Equal(0, game.RunGame());
			Assert.Contains(Path.Combine("music", "short.mp3"), error.ToString());
			Assert.Equal(Page(40), PageOf(game));
		}

		[Fact]
		public void SoundvolumeSetsTheVolumeUntilYes()
		{
			Play("soundvolume\n50\nfoo\nyes\n40\n", out string output);
			Assert.Equal(1, Count(output, "現在の音量：10"));
			Assert.Equal(2, Count(output, "現在の音量：50"));
			Assert.Equal(3, Count(error.ToString(), "soundTest.mp3"));
			Assert.Contains("音量：50", error.ToString());
			Assert.Equal(2, Count(output, "コマンド："));
		}

		// どのページも読み込めて、移動かゲーム終了で終わり、移動先があり、1ページ目から届く。
		[Fact]
		public void EveryPageIsReachableFromPageOneAndMovesOn()
		{
			Dictionary<int, string> pages = Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true)
				.Cast<DictionaryEntry>().Where(entry => ((string)entry.Key).StartsWith("yume_"))
				.ToDictionary(entry => int.Parse(((string)entry.Key).Substring(5)), entry => (string)entry.Value);
			HashSet<int> reached = new HashSet<int>();
			Queue<int> next = new Queue<int>(new[] { 1 });
			while (next.Count > 0)
			{
				int pageNumber = next.Dequeue();
				// Add returns false for a page already seen, so cycles between pages do not loop
				// forever.
				if (!reached.Add(pageNumber)) { continue; }
				string[] lines = Page(pageNumber);
				string last = lines[^1];
				// A page ending in a choice has [choise] as its second-to-last line, so every page
				// needs at least two lines.
				Assert.True(last.StartsWith("[goto ") || last.StartsWith("[flagC ") || last == "[game end]" || lines[^2] == "[choise]", $"page {pageNumber}");
				// The regex takes targets from goto, from both branches of flagC, and from choice
				// lines starting with "[N,". Skip(1) drops the whole-match group, and only the
				// groups that matched are kept.
				foreach (Match move in Regex.Matches(pages[pageNumber], @"\[goto (\d+)\]|\[flagC \d+,(\d+),(\d+)\]|\[(\d+),"))
				{
					foreach (Group target in move.Groups.Values.Skip(1).Where(group => group.Success))
					{
						next.Enqueue(int.Parse(target.Value));
					}
				}
			}
			// Equality means that every yume_ page was reached.
			Assert.Equal(pages.Keys.OrderBy(n => n), reached.OrderBy(n => n));
		}
	}
}
