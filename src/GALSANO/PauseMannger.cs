/*
 * Tracks a pause flag per scene as a toggle. The first call with a new scene name sets the flag to
 * true. Each repeat call with the same name flips it, so the calls return true, false, true and so
 * on.
 */
using UnityEngine;

namespace GALSANO
{
    public static class PauseMannger
    {
        public static bool isPause = true;
        private static string currentSceneName;
        public static bool GetPauseState(string sceneName)
        {
            if (currentSceneName != sceneName)
            {
                currentSceneName = sceneName;
                isPause = true;
            }
            else
            {
                isPause = !isPause;
            }
            return isPause;
        }
    }
}
