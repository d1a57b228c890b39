/*
 * Replaces each character the platform forbids in file names with t; "a/b" with "_" gives "a_b".
 */
using System;

namespace DranoZa
{
	public class InvalidPath
	{
		public static string Dateiname(string s, string t)
		{
			char[] InvalidChars = System.IO.Path.GetInvalidFileNameChars();
			string result = s;

			foreach (char c in InvalidChars) {
				result = result.Replace(Char.ToString(c), t);
			}
			return result;
		}
	}
}
