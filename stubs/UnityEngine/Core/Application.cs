// Stands in for UnityEngine.Application: an Android player with no network; level loading goes to Engine.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static int targetFrameRate { get; set; } = -1;

		/// The PLAYERPREFS_DIR folder (see PlayerPrefs).
		public static string persistentDataPath { get { return PlayerPrefs.Folder; } }

		public static void Quit() { Engine.RequestQuit(); }

		/// Nothing can be opened here; the URL is written to the log.
		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }

		/// Nothing is rendered here, so the picture is a blank (black) PNG of the screen's size,
		/// written under persistentDataPath as the Android player does with a relative name.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, BlankPng(Screen.width, Screen.height));
		}

		static byte[] BlankPng(int width, int height)
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream();
			WriteInt(header, width);
			WriteInt(header, height);
			header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5); // 8-bit RGB
			Chunk(png, "IHDR", header.ToArray());
			var packed = new MemoryStream();
			using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + width * 3]; // filter byte 0, then black pixels
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteInt(s, data.Length);
			byte[] typeBytes = Encoding.ASCII.GetBytes(type);
			s.Write(typeBytes, 0, 4);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte[] part in new[] { typeBytes, data })
				foreach (byte b in part)
				{
					crc ^= b;
					for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			WriteInt(s, (int)~crc);
		}

		static void WriteInt(Stream s, int v)
		{
			s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
		}

		public static string loadedLevelName { get { return Engine.activeScene; } }
		public static bool isLoadingLevel { get { return Engine.pendingLoad != null; } }

		public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }

		/// The build index is the order in which the host registered the scenes (Engine.RegisterScene), from 0.
		public static void LoadLevel(int index) { Engine.QueueLoad(Engine.SceneName(index), false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Engine.QueueLoad(levelName, true); }
	}
}
