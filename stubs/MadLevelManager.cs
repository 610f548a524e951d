// Stand-in for Mad Level Manager: levels are the scenes in build order, the profile is kept in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string currentLevelName => Application.loadedLevelName;

		public static void LoadNext() => Application.LoadLevel(Application.loadedLevel + 1);
	}

	/// <summary>Each value is saved as the int "level_property" (1 or 0), e.g. "Level1_completed".</summary>
	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed) => SetLevelBoolean(levelName, "completed", completed);

		public static void SetLevelBoolean(string levelName, string property, bool value) => PlayerPrefs.SetInt(levelName + "_" + property, value ? 1 : 0);
	}
}
