/*
 * Wraps a null check as a method, true for any non-null object.
 */
namespace TellaDor.Utils
{
    public static class ObjectUtil
    {
        public static bool IsNotNull(object value)
        {
            return value != null;
        }
    }
}
