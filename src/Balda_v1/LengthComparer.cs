/*
 * Orders objects by the length of their ToString text, longest first; equal lengths compare as 0.
 */
using System.Collections;

namespace Balda_v1
{
	public class LengthComparer : IComparer
	{
		int IComparer.Compare(object x, object y)
		{
			if(x.ToString().Length > y.ToString().Length)
				return -1;
			else if(x.ToString().Length < y.ToString().Length)
				return 1;
			
			return 0;
		}
	}
}
