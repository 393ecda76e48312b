// Small replacement for the Boo runtime (Boo.Lang): the Hash that Door hands to iTween.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}
