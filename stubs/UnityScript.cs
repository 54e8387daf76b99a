// Stand-ins for the UnityScript and Boo runtime names that the scripts converted from UnityScript use.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object o) { return ((IEnumerable)o).GetEnumerator(); }
		// Writes a value-type element back; a Transform needs nothing.
		public static void Update(IEnumerator e, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices { }
}
