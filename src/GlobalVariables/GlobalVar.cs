/*
 * Holds the path of the settings text file, hidden in the user's home folder, and the key prefixes
 * that start its lines, each followed by a value such as [DPI]=300.
 */
using System;
using System.IO;

namespace GlobalVariables
{
	public static class GlobalVar
	{
		#region Settings
		public static string saved_settings_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
																".DraveTia_settings.txt");

		public const string LanguageParam_string = "[LANGUAGE]=";
		public const string DpiParam_string = "[DPI]=";
		public const string CutFileFolder_string = "[CUT_FILE_FOLDER]=";
		public const string SvgFolder_string = "[SVG_FOLDER]=";
		#endregion
	}
}
