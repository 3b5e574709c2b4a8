// GenerateMap's "Generate Map" button writes Minimap.png beside the data folder, a red cross per mission pad.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

public class GenerateMapTest : GameTest
{
	[Fact]
	public void TheButtonWritesAClearMapWithARedCrossAtEachPad()
	{
		string dir = Path.Combine(Path.GetTempPath(), "i7-map-" + System.Guid.NewGuid().ToString("N"));
		Engine.DataPath = Path.Combine(dir, "Data");
		Load("FreeFlight");
		// One pad off the symmetric grid, so that a flipped axis shows.
		GameObject.Find("Missions").transform.Find("Pad01").position = new Vector3(1100f, 0f, 900f);
		Build.Obj<GenerateMap>("MapMaker");
		Engine.Frame(1f / 60f);
		Engine.PointerDown(50f, Screen.height - 25f);   // the button's rect (0, 0, 100, 50), GUI top-left
		Engine.Frame(1f / 60f);
		Engine.PointerUp();
		Engine.Frame(1f / 60f);

		byte[,][] png = Decode(File.ReadAllBytes(Path.Combine(dir, "Minimap.png")));
		Assert.Equal(512, png.GetLength(0));
		Assert.Equal(512, png.GetLength(1));
		var red = new HashSet<(int, int)>();
		foreach (StartMission m in GameObject.Find("Missions").GetComponentsInChildren<StartMission>())
		{
			Vector3 pad = m.transform.position;
			int x = Mathf.RoundToInt(pad.x * 512f / 3000f + 256f), y = Mathf.RoundToInt(pad.z * 512f / 3000f + 256f);
			foreach (var (dx, dy) in new[] { (0, 0), (1, 0), (-1, 0), (0, 1), (0, -1) }) red.Add((x + dx, y + dy));
		}
		var found = new HashSet<(int, int)>();
		for (int x = 0; x < 512; x++)
			for (int y = 0; y < 512; y++)
				if (System.Array.Exists(png[x, 511 - y], b => b != 0))
				{
					Assert.Equal(new byte[] { 255, 0, 0, 255 }, png[x, 511 - y]);
					found.Add((x, y));
				}
		Assert.Equal(100, found.Count);
		Assert.True(red.SetEquals(found));
		Directory.Delete(dir, true);
	}

	// PNG of 8-bit RGBA rows with filter type 0, as the stand-in writes it: pixel [x, row from the top].
	static byte[,][] Decode(byte[] file)
	{
		int w = 0, h = 0;
		var idat = new MemoryStream();
		for (int at = 8; at < file.Length;)
		{
			int len = BigEndian(file, at);
			string type = System.Text.Encoding.ASCII.GetString(file, at + 4, 4);
			if (type == "IHDR") { w = BigEndian(file, at + 8); h = BigEndian(file, at + 12); Assert.Equal(new byte[] { 8, 6 }, file[(at + 16)..(at + 18)]); }
			if (type == "IDAT") idat.Write(file, at + 8, len);
			at += 12 + len;
		}
		idat.Position = 0;
		var raw = new MemoryStream();
		using (var z = new ZLibStream(idat, CompressionMode.Decompress)) z.CopyTo(raw);
		byte[] data = raw.ToArray();
		Assert.Equal(h * (1 + w * 4), data.Length);
		var pixels = new byte[w, h][];
		for (int row = 0; row < h; row++)
		{
			Assert.Equal(0, data[row * (1 + w * 4)]);
			for (int x = 0; x < w; x++) pixels[x, row] = data[(row * (1 + w * 4) + 1 + x * 4)..(row * (1 + w * 4) + 5 + x * 4)];
		}
		return pixels;
	}

	static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
}
