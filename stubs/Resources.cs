// Stand-in for Unity's Resources (the engine cannot run here): a Texture2D for a PNG of that name in
// the Resources folder beside the program, else null.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			if(!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Texture2D(path);
		}
	}
}
