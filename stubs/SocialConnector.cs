// Stand-in for the native share plugin (SocialConnector), which can't be had here: it prints what
// would go to the platform's share sheet.
using System;

namespace SocialConnector
{
	public static class SocialConnector
	{
		public static void Share(string text, string url, string textureUrl)
		{
			Console.WriteLine($"share: {text} | url: {url} | image: {textureUrl}");
		}
	}
}
