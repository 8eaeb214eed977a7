/*
 * Matches data against a pattern and copies each group value of the first match into the
 * dictionary, overwriting existing keys; when there is no match, it returns false and changes
 * nothing.
 */
using System.Collections.Generic;


using System.Text.RegularExpressions;

namespace RALNOZA.Text.RegularExpressions
{
	public class RegexUtility
	{
		public static bool ExtractParameters( string regex, string data, Dictionary<string, string> outParameters)
		{
			Regex r = new Regex( regex ) ;

			if( !r.IsMatch( data ) )
				return false;

			Match m = r.Match( data );

			string[] names = r.GetGroupNames();

			for( int i = 1; i < names.Length; i++ ) // skip the first name
			{
				outParameters[names[i]] = m.Groups[i].Value;
			}
			return true;
		}

	}
}
