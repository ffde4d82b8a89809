/*
 * Loads a page's text from the yume_ resources by its three-digit page number and splits it into
 * lines at "[@]". Each "[name n]" tag is then replaced with a stored name before Game reads the
 * lines. Other tags stay in place for Game to run.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using Console_Adventure.Properties;

namespace Console_Adventure
{
	class Scene
	{
		internal string[] myText;//シーンを保持する
		internal string[] nameList = new string[] { "メイラ" };
		internal readonly string[] forbiddenNameList = new string[] { "", "アルマ", "ジーシャ", "ガジ" };
		ResourceManager resource = Resources.ResourceManager;

		/// <summary>
		/// シーンの文章を生成する
		/// </summary>
		/// <returns>エラーコード</returns>
		internal int GeneratePage(int pageNumber)
		{
			int errorCode = 0;//エラーコードの初期化

			// A missing resource returns 55 and leaves the previous page in myText.
			errorCode = LoadText(pageNumber);
			if (errorCode != 0) { return errorCode; }
			for (int i = 0; i < myText.Length; i++)
			{
				errorCode = ReplaceOrder(ref myText[i]);
				if (errorCode != 0) { return errorCode; }

			}
			return errorCode;
		}

		/// <summary>
		/// リソースからテキストを読み込む
		/// </summary>
		private int LoadText(int pageNumber)
		{
			// Page 7 becomes "007", so the resource key is "yume_007".
			string pageName = $"{pageNumber:000}";
			string getText = resource.GetString("yume_" + pageName);

			if (getText == null) { return 55; }

			myText = getText.Split("[@]", StringSplitOptions.None);
			
			return 0;
		}

		/// <summary>
		/// "[command]"を、commandに従って変換する
		/// </summary>
		/// <returns>エラーコード</returns>
		private int ReplaceOrder(ref string genLine)
		{
			int charPoint = 0;
			int OBPoint ;//'['
			int CBPoint ;

			while (true)
			{
				try
				{
					OBPoint = genLine.IndexOf("[", charPoint);
				}
				catch
				{
					return 21;
				}

				if (OBPoint == -1)
				{
					return 0;
				}

				// The ']' is searched from charPoint, not from the '[', so a ']' before it, or
				// none at all, gives a negative span and 101.
				CBPoint = genLine.IndexOf("]", charPoint);//']'

				if ((CBPoint - OBPoint) < 0) { return 101; }

				int orderLength = CBPoint - OBPoint + 1;

				int errorCode = -1;//エラー検出の準備
				if (genLine.Substring(OBPoint, orderLength).StartsWith("[name "))
				{
					errorCode = ReplaceName(ref genLine, OBPoint, orderLength);
					// After a replacement the search restarts at the same charPoint, so an
					// inserted name is scanned again.
					if (errorCode == 0) { continue; }
					return errorCode;
				}

				if (errorCode > 0) { return errorCode; }
				// Tags other than names are skipped by moving past their ']'.
				if (errorCode == -1) { charPoint = CBPoint + 1; }//エラーが表出しなかったら次の文字へ
			}
		}

		/// <summary>
		/// 名前を呼んで変換。
		/// </summary>
		private int ReplaceName(ref string genLine, int oBPoint, int orderLength)
		{
			if (orderLength < 8) { return 108; }
			int numberOrder;
			try
			{
				// "[name " is six characters and ']' is one, so "[name 0]" (length 8, the minimum)
				// yields the one-character number "0".
				numberOrder = int.Parse(genLine.Substring(oBPoint + 6, orderLength - 7));
			}
			catch
			{
				return 111;
			}
			genLine = genLine.Remove(oBPoint, orderLength);
			genLine = genLine.Insert(oBPoint, nameList[numberOrder]);
			return 0;
		}
	}
}
