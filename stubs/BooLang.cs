// Stand-in for Boo's runtime (Boo.Lang), which no registry serves: only the string concatenation
// that ImitationExperiment calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs)
        {
            return string.Concat(lhs, rhs);
        }
    }
}
