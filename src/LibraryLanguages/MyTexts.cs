using System.Collections.Generic;

namespace LibraryLanguages
{
	public static class MyTexts
	{
		#region Texts
		public static Dictionary<string, string> Export = new Dictionary<string, string>
		{
			{ "English", "Export" }, { "Español", "Exportar" }
		};

		public static Dictionary<string, string> Open = new Dictionary<string, string>
		{
			{ "English", "Open" }, { "Español", "Abrir" }
		};

		public static Dictionary<string, string> FileName = new Dictionary<string, string>
		{
			{ "English", "Cut file" }, { "Español", "Archivo de corte" }
		};

		public static Dictionary<string, string> Step = new Dictionary<string, string>
		{
			{ "English", "Step" }, { "Español", "Paso" }
		};

		public static Dictionary<string, string> EmptyCutFile = new Dictionary<string, string>
		{
			{ "English", "The cut file is empty" }, { "Español", "El archivo de corte está vacío" }
		};

		public static Dictionary<string, string> EmptyStep = new Dictionary<string, string>
		{
			{ "English", "The step is empty" }, { "Español", "El paso está vacío" }
		};

		public static Dictionary<string, string> Error = new Dictionary<string, string>
		{
			{ "English", "Error" }, { "Español", "Error" }
		};
		#endregion
	}
}
