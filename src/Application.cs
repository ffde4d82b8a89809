/*
 * Starts one Game and keeps calling RunGame while it returns 0, then prints any nonzero code and
 * waits for a key.
 */
using System;

namespace Console_Adventure
{
    class Application
    {
        static void Main()
        {
			Console.OutputEncoding = System.Text.Encoding.UTF8;

			Game newGame = new Game();

			int errorCode = 0;
			while (errorCode == 0)
			{
				errorCode = newGame.RunGame();
			}

			if (errorCode != 0) { Console.WriteLine("error code : {0}", errorCode); }
			Console.WriteLine("ゲームを終了します。何かキーを押してください……");
			Console.ReadKey(true);
        }
    }
}
