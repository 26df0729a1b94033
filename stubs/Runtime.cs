// Stand-ins for the runtime pieces that the converted scripts call (Boo.Lang.Runtime and
// UnityScript.Lang): plain replacements written from those calls, not the original libraries.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right) { return left + right; }

		public static string op_Addition(object left, string right) { return left + right; }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// The whole units of the number.
		public static int parseInt(float value) { return (int)value; }
	}
}
