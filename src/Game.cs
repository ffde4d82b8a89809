/*
 * Plays the story one page at a time. RunGame walks the current Scene's lines and runs tag lines
 * such as jumps, flags, sound and name entry at once. Plain lines are printed character by
 * character on a background task while the main thread waits for keys, and the shared stat field
 * lets a key press make that task drop its delay. After a jump RunGame returns 0, and its caller
 * calls it again on the newly loaded page; flags keeps its bits across pages.
 */
using System;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using WMPLib;

namespace Console_Adventure
{
	class Game
	{
		bool initializedGame = false;
		Scene myScene = new Scene();
		const int defaultSpeed = 30;
		int speechSpeed = defaultSpeed;
		double speechMultiplier = 1;
		/// <summary>
		/// Bit n is set by [flagOR n] and tested by [flagC n,...].
		/// </summary>
		uint flags = 0;
		int soundVolume = defaultSoundVolume;
		const int defaultSoundVolume = 10;
		public enum GameStats
		{
			ready, speeching,endLine,endPage
		}
		public GameStats stat = GameStats.ready;

		/// <summary>
		/// ページ送りモードを起動する。
		/// </summary>
		/// <returns>エラーコード</returns>
		internal int RunGame()
		{
			if (!initializedGame)
			{
				myScene.GeneratePage(1);
				initializedGame = true;
				GameIntro();
			}

			// Stays 1 only if the page runs out with no jump, choice or end command; Main then
			// stops on this value.
			int errorCode = 1;//初期化

			for (int i = 0; i < myScene.myText.Length; i++)
			{
				//ユーザーの介入を必要としないコマンド
				if (myScene.myText[i].StartsWith("[goto "))//他ページ移動
				{
					return GoToPage(i);
				}
				if (myScene.myText[i].StartsWith("[write name "))//名前を書き込む
				{
					WriteNameCommand(i);
					continue;
				}
				if (myScene.myText[i].StartsWith("[sound "))//BGMを流す
				{
					SoundOrder(i);
					continue;
				}
				if (myScene.myText[i].StartsWith("[flagOR "))//フラグをたてる
				{
					SetFlagOR(i);
					continue;
				}
				if (myScene.myText[i].StartsWith("[flagC "))//フラグを確認
				{
					return GetFlag(i);
				}

				//ユーザーの介入を必要とするコマンド
				if (myScene.myText[i] == "[choise]")//選択肢モード
				{
					Choise choiseMode = new Choise();
					// The choice tags are read from the line after [choise], so that line is never
					// printed as story text.
					return choiseMode.ChoiseMode(myScene.myText[i + 1], myScene);
				}
				if (myScene.myText[i] == "[game end]")//ゲーム終了コマンド
				{
					return GameEnd();
				}
				if (myScene.myText[i] == "[break]")//ページ区切り
				{
					BreakOrder();
					continue;
				}
				
				//他のコマンド以外はここに到達
				Task.Run(() => TextSpeech(myScene.myText[i]));
				UserInputKey();
			}
			return errorCode;
		}

		private void GameIntro()
		{
			Console.WriteLine(
				"\r\n\r\n\r\n\r\n" +
				"            待ち焦がれた楽園\r\n\r\n\r\n\r\n" +
				"            "
			);
			Console.WriteLine("1：物語を読む");
			Console.WriteLine("S：速度調整");
			Console.WriteLine("Q：終了");
			// Command returns 0 for settings commands, so the menu repeats until a page has been
			// loaded.
			for (int returnValue = 0; returnValue == 0 ;)
			{
				returnValue = Command();
			}
		}

		/// <summary>
		/// テキストを表示する速さ（ミリ秒単位。大きいほど遅い）をユーザーからの入力したもので上書きする。
		/// </summary>
		private int SetSpeedConfig()
		{
			Console.WriteLine( "読む速度（遅延）を入力。単位ms（大きいほどゆっくり。初期値は{0}）",defaultSpeed );
			Console.Write("遅延（ms）：");
			string inputString = Console.ReadLine();
			try
			{
				// Any text that int.Parse rejects restores the default delay of 30 ms.
				speechSpeed = int.Parse(inputString);
			}
			catch
			{
				speechSpeed = defaultSpeed;
			}
			Console.WriteLine("遅延：{0}", speechSpeed);
			return 0;
		}

		/// <summary>
		///物語を読み進め、ユーザーが入力したらスピードを上げて終了する。
		/// </summary>
		private void UserInputKey()
		{
			// Waits a little over two character delays before reading a key; 30 ms at multiplier 1
			// gives 61 ms.
			Thread.Sleep((int)(speechSpeed * speechMultiplier * 2 + 1));
			Console.ReadKey(true);
			
			switch (stat)
			{
				case GameStats.speeching: { stat = GameStats.endLine; break; }

				case GameStats.endLine: { return; }
			}
			
			// After turning speeching into endLine, or in any other state, it recurses to wait for
			// the next key.
			UserInputKey();
		}

		/// <summary>
		/// 表示スピードに従って、テキストを表示する。
		/// </summary>
		private async Task<int> TextSpeech(string genLine)
		{
			stat = GameStats.speeching;
			for (int charPoint = 0; charPoint < genLine.Length; charPoint++)
			{
				// A tag inside the line goes to RealtimeOrder, which may move charPoint; that step
				// skips the delay.
				if (genLine[charPoint] == '[')//リアルタイム動作
				{
					RealtimeOrder(ref genLine, ref charPoint);
				}
				else if(stat == GameStats.speeching)
				{
					await Task.Delay((int)(speechSpeed * speechMultiplier));
				}
				Console.Write(genLine[charPoint]);
			}
			stat = GameStats.endLine;
			return 1;
		}

		/// <summary>
		/// リアルタイム動作を実行する。
		/// </summary>
		private void RealtimeOrder(ref string genLine, ref int charPoint)
		{
			// Tags whose second character is not 's' change nothing, and the caller prints the '['
			// as text.
			int CBPoint = genLine.IndexOf("]", charPoint);
			
			if (genLine[charPoint + 1] == 's')//テキスト表示速度変更
			{
				// For "[s2]abc" at charPoint 0, CBPoint is 3, the multiplier becomes 2 and
				// charPoint becomes 4, so the caller prints 'a' next and the tag never shows.
				double charSpeed = double.Parse(genLine.Substring(charPoint + 2, CBPoint - (charPoint + 2)));
				speechMultiplier = charSpeed;
				charPoint = CBPoint + 1;
				return;
			}
		}

		/// <summary>
		/// [goto n]を実行する。
		/// </summary>
		private int GoToPage(int i)
		{
			// The number follows the six-character "[goto " prefix; in "[goto 12]" the ']' is at
			// 8, giving length 2 and page 12.
			int intLength = myScene.myText[i].IndexOf("]") - 6;
			int pointOrder = int.Parse(myScene.myText[i].Substring(6, intLength)); 
			return myScene.GeneratePage(pointOrder);
		}

		/// <summary>
		/// [flagOR n]を実行する。
		/// </summary>
		private int SetFlagOR(int i)
		{
			int intLength = myScene.myText[i].IndexOf("]") - 8;
			string pointOrder = myScene.myText[i].Substring(8, intLength);
			// For "[flagOR 3]" the number is the single character before ']' at 9, so bit 1<<3 = 8
			// is ORed into flags.
			uint addFlag = (uint)1 << int.Parse(pointOrder);
			flags = flags | addFlag;

			return 0;
		}

		/// <summary>
		/// [flagC n,x,y]を実行する。
		/// </summary>
		private int GetFlag(int i)
		{
			int cPoint1 = myScene.myText[i].IndexOf(",");
			int cPoint2 = myScene.myText[i].IndexOf(",",cPoint1 + 1);
			int CBPoint = myScene.myText[i].IndexOf("]");

			// For "[flagC 3,10,20]" the commas at 8 and 11 and the ']' at 14 give flag 3, page 10
			// when it is set and page 20 otherwise.
			int pointNumberLength = cPoint1 - 7;
			string pointOrder = myScene.myText[i].Substring(7, pointNumberLength);
			int getValueTrue = int.Parse(myScene.myText[i].Substring(cPoint1 + 1, cPoint2 - (cPoint1 + 1)));
			int getValueFalse = int.Parse(myScene.myText[i].Substring(cPoint2 + 1, CBPoint - (cPoint2 + 1)));
			uint getFlag = (uint)1 << int.Parse(pointOrder);


			if ((flags & getFlag) != 0)//n番目にflagが立っている
			{
				//getValueTrue番目に行く
				return myScene.GeneratePage(getValueTrue);
			}
			//getValueFalse番目に行く
			return myScene.GeneratePage(getValueFalse);
		}

		/// <summary>
		/// [break]を実行する。
		/// </summary>
		private int BreakOrder()
		{
			Console.WriteLine();
			Console.WriteLine("――――――――――――――――――――――――");
			return 0;
		}

		/// <summary>
		/// ユーザーからのコマンドを処理する。
		/// </summary>
		private int Command()
		{
			bool deemFin = false;//コマンドを終えたか
			while (!deemFin)
			{
				deemFin = true;
				Console.Write("コマンド：");
				string inputString = Console.ReadLine();

				try
				{
					// Numeric input loads that page; a nonzero code is reported and the prompt
					// repeats, while success leaves the loop and returns 1.
					int commandValue = int.Parse(inputString);
					int errorCode = myScene.GeneratePage(commandValue);
					if (errorCode != 0) {
						Console.WriteLine("エラー。指定ページに到達できません。CODE：" + errorCode);
						deemFin = false;
						continue;
					}
				}
				catch
				{
					// Input that is not a number lands here: S and the image and sound commands
					// return 0, Q exits, and any other text repeats the prompt.
					if (inputString == "S") { return SetSpeedConfig(); }
					if (inputString == "Q") { return GameEnd(); }
					if (inputString == "imagetest") { return RenderBitmap.ConsoleWriteImage("image"); }
					if (inputString == "soundvolume") { return SoundVolumeSet(); }
					if (inputString == "soundtest") { return PlayMusic("musicBox.mp3", true); }

					deemFin = false;
					continue;
				}
				
			}
			return 1;
		}

		/// <summary>
		/// メディアを起動する。
		/// </summary>
		private int SoundOrder(int i)
		{
			bool playLoop = false;
			int cPoint = myScene.myText[i].IndexOf(",");
			// "[sound " is seven characters long; the name runs up to the comma, and a 't' right
			// after the comma sets playLoop.
			int nameLength = cPoint - 7;
			string name = myScene.myText[i].Substring(7, nameLength);
			if (myScene.myText[i].Substring(cPoint + 1, 1) == "t") { playLoop = true;}
			return PlayMusic(name, playLoop);
		}

		/// <summary>
		/// music/ファイル名.mp3を再生する。
		/// </summary>
		private int PlayMusic(string fileName ,bool doSleep)
		{
			WindowsMediaPlayer media = new WindowsMediaPlayerClass();
			media.URL = $@"music\{fileName}";
			media.settings.volume = soundVolume;
			media.controls.play();
			if (doSleep)
			{
				Thread.Sleep(3000);
				// With doSleep set, the thread blocks for the larger of 3 s and the track length;
				// a 10.5 s track waits 3000 ms and then 7500 ms.
				Thread.Sleep(Math.Max(0, (int)(media.currentMedia.duration * 1000) - 3000));
			}
			return 0;
		}

		/// <summary>
		/// 音量を調節する。
		/// </summary>
		private int SoundVolumeSet()
		{
			bool deemFin = false;//設定を終えたか
			while (!deemFin)
			{
				// Each pass plays the test sound at the current volume; a number sets a new volume
				// and loops, "yes" ends, and any other text just loops.
				Console.Write("現在の音量：{0}　これでOK？ [ \"yes\" / 音量を入力(0-100) ]　：" , soundVolume);

				WindowsMediaPlayer media = new WindowsMediaPlayerClass();
				media.URL = @"music\soundTest.mp3";
				media.settings.volume = soundVolume;
				media.controls.play();
				
				string inputString = Console.ReadLine();

				try
				{
					soundVolume = int.Parse(inputString);
				}
				catch
				{
					if (inputString == "yes") { deemFin = true; }
				}

			}
			return 0;
		}

		/// <summary>
		/// 名前をユーザーに入力させて登録する。
		/// </summary>
		private int WriteNameCommand(int i)
		{
			int CBPoint = myScene.myText[i].IndexOf("]");
			// The number comes after the twelve-character "[write name " prefix and indexes
			// Scene.nameList, which holds one entry.
			int number = int.Parse(myScene.myText[i].Substring(12, CBPoint - 12));
			// The tag is cut from the stored line, so the rest of it becomes the prompt shown on
			// each attempt.
			myScene.myText[i] = myScene.myText[i].Remove(0, CBPoint + 1);
			string userInput = "";

			for (bool nameAllowed = false; !nameAllowed;)//禁止された名前ならループ
			{
				Console.Write(myScene.myText[i]);
				userInput = Console.ReadLine();
				nameAllowed = true;
				for (int j = 0; j < myScene.forbiddenNameList.Length; j++)
				{
					if (userInput == myScene.forbiddenNameList[j])
					{
						nameAllowed = false;
						break;
					}
				}
			}
			myScene.nameList[number] = userInput;
			return 0;
		}

		/// <summary>
		/// ゲームを終了する。
		/// </summary>
		static private int GameEnd()
		{
			Console.WriteLine();
			Console.WriteLine(  "何かキーを押すと終了します……。");
			Console.ReadKey(true);
			Environment.Exit(0);//ゲームを終了する

			return 0;
		}
	}
}
