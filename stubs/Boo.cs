// Stand-in for Boo's runtime (Boo.Lang), which the registry does not serve: only the string
// addition that the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
