// Stand-in for the Boo.Lang runtime library in this project: only the string concatenation the scripts use.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;

        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
