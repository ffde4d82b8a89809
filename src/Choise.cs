/*
 * Reads choice tags of the form [page,text] from one line and prints each text indented. The user
 * moves a ">>" marker with the arrow keys, and Enter loads the chosen page through
 * Scene.GeneratePage. ReadyChoiseMode fills two parallel lists, and the display and input methods
 * index both with the same cursor.
 */
using System;
using System.Collections.Generic;
namespace Console_Adventure
{
	class Choise
	{
		int choiseCursor = -1;
		const int listCap = 8;
		List<int> choiseList = new List<int>(listCap);
		List<string> choiseTextList = new List<string>(listCap);

		/// <summary>
		/// コマンド形式のテキストを解析して、選択肢モードを起動する。[choise]を読んだら起動する。
		/// </summary>
		/// <returns>移動先のページ番号</returns>
		public int ChoiseMode(string sourceText, Scene myScene)
		{
			// Returns 24 when the line held no tag at all, otherwise 0 with both lists filled.
			int goToNextPage_OR_ErrorCode = ReadyChoiseMode(sourceText, 0);
			if (goToNextPage_OR_ErrorCode != 0) { return goToNextPage_OR_ErrorCode; }

			for (int i = 0; i < choiseList.Count; i++)//初期表示
			{
				Console.WriteLine("    " + choiseTextList[i]);
			}
			goToNextPage_OR_ErrorCode = GetUserInput();
			
			return myScene.GeneratePage(choiseList[goToNextPage_OR_ErrorCode]);
		}

		/// <summary>
		/// 選択肢のリストに要素を追加する。//選択肢の移動先ページを取得し、選択肢の文章を取得する。
		/// </summary>
		private int ReadyChoiseMode(string sourceText, int startPoint)
		{
			// Each call takes one tag and then recurses from that tag's ']'; "[3,Go][5,Stay]"
			// leaves the lists as {3,5} and {"Go","Stay"}.
			int OBPoint = sourceText.IndexOf('[', startPoint);//orderの先頭

			if (OBPoint == -1)//新しく見つからなければ0を返す
			{
				if (choiseList.Count == 0) { return 24; }
				return 0;
			}

			startPoint++;//読み込み開始点の制定
			int cPoint = sourceText.IndexOf(',', startPoint);//orderの最後以外に','は入らない
			int idLength = cPoint - (OBPoint + 1);
			int choiceID = int.Parse(sourceText.Substring( OBPoint + 1 , idLength));
			choiseList.Add(choiceID);//idをlistに追加
			int EBPoint = sourceText.IndexOf(']', startPoint);//orderの末尾
			int choiceLength = EBPoint - (cPoint + 1);
			string choiceText = sourceText.Substring(cPoint + 1, choiceLength);
			choiseTextList.Add(choiceText);//choiceをlistに追加

			return ReadyChoiseMode(sourceText, EBPoint);
		}

		/// <summary>
		/// ユーザーの入力を受け取り、表示する
		/// </summary>
		/// <returns>ユーザーが選んだ選択肢の番号</returns>
		private int GetUserInput()
		{
			while (true)
			{
				ConsoleKeyInfo cki = Console.ReadKey(true);
				switch (cki.Key)
				{
					case ConsoleKey.Enter:
						// Enter does nothing until an arrow key is pressed; from -1, Up gives -2
						// and Down gives 0, and both clamp to the first choice.
						if (choiseCursor == -1) { continue; }
						return choiseCursor;

					case ConsoleKey.UpArrow:
						choiseCursor = Math.Clamp(--choiseCursor, 0, choiseList.Count - 1);
						FocusChoise();
						continue;

					case ConsoleKey.DownArrow:
						choiseCursor = Math.Clamp(++choiseCursor, 0, choiseList.Count - 1);
						FocusChoise();
						continue;

					default: { continue; }
				}
			}
		}

		/// <summary>
		/// 表示をカーソルに合わせる
		/// </summary>
		private void FocusChoise()
		{
			int userCursorHome = Console.CursorTop;
			// Assumes the choices fill the rows just above the cursor, so it jumps up Count rows,
			// rewrites each row with or without the marker, then returns to the saved row.
			Console.SetCursorPosition(0, Console.CursorTop - choiseList.Count);
			for (int i = 0; i < choiseList.Count; i++)
			{
				if (choiseCursor == i)
				{
					Console.Write(">>  " + choiseTextList[i]);
				}
				else
				{
					Console.Write("    " + choiseTextList[i]);
				}
				Console.SetCursorPosition(0, Console.CursorTop + 1);
			}
			Console.SetCursorPosition(0,userCursorHome);
		}

	}
}
