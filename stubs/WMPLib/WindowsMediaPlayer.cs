// WMPLib の代役（スタンドイン）。本物は Windows Media Player の COM ライブラリで、ここには無い。
// Game が使うメンバーだけを持つ。鳴らす装置が無いため、play() は再生するファイル・音量・長さを標準エラーに1行書く。
// 長さ（currentMedia.duration、秒）は NLayer で MP3 ファイルから読む。
using System;
using System.IO;
using NLayer;

namespace WMPLib
{
	/// <summary>
	/// Setting URL starts playback in the real player by default; here neither URL nor play() makes
	/// any sound.
	/// </summary>
	public interface WindowsMediaPlayer
	{
		string URL { get; set; }
		IWMPSettings settings { get; }
		IWMPControls controls { get; }
		IWMPMedia currentMedia { get; }
	}

	public interface IWMPSettings { int volume { get; set; } }

	public interface IWMPControls { void play(); }

	public interface IWMPMedia { double duration { get; } }

	public class WindowsMediaPlayerClass : WindowsMediaPlayer, IWMPSettings, IWMPControls, IWMPMedia
	{
		/// <summary>Game が渡すままのパス（作業ディレクトリからの相対、区切りは \）</summary>
		public string URL { get; set; }
		public int volume { get; set; }
		public IWMPSettings settings => this;
		public IWMPControls controls => this;
		public IWMPMedia currentMedia => this;

		string FilePath => URL.Replace('\\', Path.DirectorySeparatorChar);

		public double duration
		{
			get
			{
				using MpegFile mp3 = new MpegFile(FilePath);
				return mp3.Duration.TotalSeconds;
			}
		}

		public void play()
		{
			Console.Error.WriteLine("[WMPLib 代役] 再生：{0}　音量：{1}　長さ：{2:0.0}秒", FilePath, volume, duration);
		}
	}
}
