/*
 * Reports an error by logging its code, level and message through Unity's error log.
 */
using UnityEngine;

namespace TellaDor.Exceptions
{
    public class ErrorHandler
    {
        public void RaiseError(int code, int level, string message)
        {
            Debug.LogError("Error " + code + " (level " + level + "): " + message);
        }
    }
}
