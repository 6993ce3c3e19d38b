// Stand-in for Boo's runtime, which no registry serves: only the string concatenation that the
// scripts compiled from Boo call.
namespace Boo.Lang.Runtime
{
  public static class RuntimeServices
  {
    public static string op_Addition(string lhs, object rhs) => lhs + rhs;
  }
}
