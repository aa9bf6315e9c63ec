// Stand-in for the Mad Level Manager plug-in, which cannot be had here: the current level is the
// loaded scene, and each level's properties are kept in PlayerPrefs as LEVEL_PROPERTY.
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string currentLevelName => Application.loadedLevelName;
    }

    public static class MadLevelProfile
    {
        public static void SetLevelBoolean(string level, string property, bool value)
        {
            PlayerPrefs.SetInt(level + "_" + property, value ? 1 : 0);
        }

        public static void SetCompleted(string level, bool completed)
        {
            SetLevelBoolean(level, "completed", completed);
        }
    }
}
