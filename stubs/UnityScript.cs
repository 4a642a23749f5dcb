// Stand-in for UnityScript's runtime library (UnityScript.Lang), which converted scripts still call.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length (Array array)
		{
			return array.Length;
		}
	}
}
