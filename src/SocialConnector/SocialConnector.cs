/*
 * The Share overloads forward to the three-argument form, passing null for any omitted url or
 * textureUrl.
 */
using UnityEngine;

namespace SocialConnector
{
	public class SocialConnector
	{
		public static void Share( string text )
		{
			Share( text, null, null );
		}

		public static void Share( string text, string url )
		{
			Share( text, url, null );
		}

		public static void Share( string text, string url, string textureUrl )
		{
		}
	}
}
