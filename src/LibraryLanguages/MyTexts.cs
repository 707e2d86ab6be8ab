/*
 * Holds each interface text as a dictionary from language name to wording, with English and
 * Español in each, so a caller picks a string by indexing with the current language. A name that
 * is missing from a dictionary has no entry, and indexing with it throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace LibraryLanguages
{
	public static class MyTexts
	{
		#region Texts
		public static Dictionary<string, string> Export = new()
		{
			{ "English", "Export" }, { "Español", "Exportar" }
		};

		public static Dictionary<string, string> Open = new()
		{
			{ "English", "Open" }, { "Español", "Abrir" }
		};

		public static Dictionary<string, string> FileName = new()
		{
			{ "English", "Cut file" }, { "Español", "Archivo de corte" }
		};

		public static Dictionary<string, string> Step = new()
		{
			{ "English", "Step" }, { "Español", "Paso" }
		};

		public static Dictionary<string, string> EmptyCutFile = new()
		{
			{ "English", "The cut file is empty" }, { "Español", "El archivo de corte está vacío" }
		};

		public static Dictionary<string, string> EmptyStep = new()
		{
			{ "English", "The step is empty" }, { "Español", "El paso está vacío" }
		};

		public static Dictionary<string, string> Error = new()
		{
			{ "English", "Error" }, { "Español", "Error" }
		};
		#endregion
	}
}
