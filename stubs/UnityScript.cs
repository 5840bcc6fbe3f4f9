// Stand-in for UnityScript's runtime helper Extensions.get_length, which the scripts converted from
// UnityScript call for an array's length. Not the real UnityScript.Lang assembly; see the README.
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
    }
}
