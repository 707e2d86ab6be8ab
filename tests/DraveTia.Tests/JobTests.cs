/*
 * Runs the built program end to end with a fresh temporary folder set as HOME, so the settings
 * file, previews and exported codes land there. Each test feeds command lines to the console host
 * (type, click, show, reopen, plus file paths that answer panels) and checks the printed output,
 * the files written and the saved settings. FuncDmtx is also called directly, to build a code for
 * Open and to decode an exported one.
 */
using System;
using System.Diagnostics;
using System.IO;
using DmtxLib;
using Xunit;
using static GlobalVariables.GlobalVar;

namespace DraveTia.Tests
{
	// Each test starts the program as the user does and types the commands of the README
	public class JobTests
	{
		/// <summary>
		/// xUnit builds a new class instance for each test, so every test gets its own empty
		/// folder.
		/// </summary>
		private readonly string home = Directory.CreateTempSubdirectory().FullName;

		/// <summary>
		/// Appends quit and then closes standard input, so the loop also ends if a panel took a
		/// line meant for it; output is read fully before WaitForExit so that a full pipe cannot
		/// block the child.
		/// </summary>
		private string Run(params string[] f_lines)
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "DraveTia.dll"))
			{
				RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = home
			};
			// .NET resolves the user profile folder from HOME on Unix, so the child's
			// saved_settings_path falls inside home.
			info.Environment["HOME"] = home;
			using (Process process = Process.Start(info))
			{
				process.StandardInput.Write(string.Join("\n", f_lines) + "\nquit\n");
				process.StandardInput.Close();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		/// <summary>
		/// Rebuilt from home because saved_settings_path in this process was computed from this
		/// process's own home folder.
		/// </summary>
		private string settings_path => Path.Combine(home, Path.GetFileName(saved_settings_path));

		private static float Width(string f_svg_path)
		{
			using (Svg.Skia.SKSvg svg = new Svg.Skia.SKSvg())
				return svg.Load(f_svg_path).CullRect.Width;
		}

		[Fact]
		public void StartShowsSavedLanguageAndDpi()
		{
			File.WriteAllText(settings_path, LanguageParam_string + "Español\n" + DpiParam_string + "300\n");
			string output = Run("show");
			Assert.Contains("lblCutFile_Outlet: Archivo de corte", output);
			Assert.Contains("btnOpen_Outlet: Abrir", output);
			Assert.Contains("cmbLanguage_Outlet: Español", output);
			Assert.Contains("tbDPI_Outlet: 300", output);
		}

		[Fact]
		public void PreviewWritesCodeOrAlertsOnEmptyStep()
		{
			// With no step typed, refreshing alerts and writes no preview.
			Assert.Contains("ALERT Critical: The step is empty | Error", Run("type tbCutFile_Outlet door", "click ButtonRefresh_Click:"));
			Assert.False(File.Exists(Path.Combine(home, "preview.png")));

			string output = Run("type tbCutFile_Outlet door", "type tbStep_Outlet 12", "click ButtonRefresh_Click:", "show");
			Assert.Contains("lblDmtxCode_Clicked: Code: Fdoor,S12", output);
			Assert.Contains("pbPreview_Outlet: " + Path.Combine(home, "preview.png"), output);
			Assert.True(File.Exists(Path.Combine(home, "refresh preview .svg")));
		}

		[Fact]
		public void ExportWritesSvgAndSavesItsFolder()
		{
			Assert.DoesNotContain("SAVE", Run("type tbStep_Outlet 3", "click btnExport_Click:"));

			string svg_path = Path.Combine(home, "my codes", "door.svg");
			Directory.CreateDirectory(Path.GetDirectoryName(svg_path));
			Run("type tbCutFile_Outlet door", "type tbStep_Outlet 3", "click btnExport_Click:", svg_path);
			Assert.Equal("Fdoor,S3", FuncDmtx.ReadDatamatrix(svg_path).Code);
			// The folder is saved as a file URL, with its space escaped as %20.
			Assert.Contains(SvgFolder_string + "file://" + home + "/my%20codes", File.ReadAllText(settings_path));
		}

		[Fact]
		public void OpenFillsFormOrAlertsWhenNoCode()
		{
			string svg_path = Path.Combine(home, "code.svg"), blank_path = Path.Combine(home, "blank.svg");
			ClassDatamatrixParams dmtx_params = new ClassDatamatrixParams();
			dmtx_params.CutFile.Value = "lid";
			dmtx_params.Step.Value = "7";
			FuncDmtx.CreateDatamatrixImage("QR CODE", 96, dmtx_params, FuncDmtx.CUTTING_MANAGER_MODEL, svg_path);
			File.WriteAllText(blank_path, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"50\" height=\"50\"/>");

			// Each Open is answered by the next line; the blank SVG holds no code, which gives the
			// warning.
			string output = Run("click btnOpen_Click:", svg_path, "show", "click btnOpen_Click:", blank_path);
			Assert.Contains("tbCutFile_Outlet: lid\n", output);
			Assert.Contains("tbStep_Outlet: 7\n", output);
			Assert.Contains("lblDmtxCode_Clicked: Code: Flid,S7", output);
			Assert.True(File.Exists(Path.Combine(home, "preview.png")));
			Assert.Contains("ALERT Warning: DATAMATRIX OPEN ERROR", output);
		}

		[Fact]
		public void CutFileSearchFillsNameAndOffersItsFolderNextTime()
		{
			Assert.Contains("tbCutFile_Outlet: part one\n", Run("click btnCutFileSearch_Action:", "/jobs/cut files/part one.pdf", "show"));
			// An empty answer cancels this second panel, whose folder comes from the first run's
			// pick.
			Assert.Contains("OPEN pdf in file:///jobs/cut%20files:", Run("click btnCutFileSearch_Action:", ""));
		}

		[Fact]
		public void LaserParamSearchFillsName()
		{
			Assert.Contains("tbLaserParam_Outlet: acrylic 3mm\n", Run("click btnLaserParamSearch_Action:", "/jobs/acrylic 3mm.xml", "show"));
		}

		[Fact]
		public void UnlimitedTogglesCopies()
		{
			string output = Run("click cbUnlimited_Click:", "show", "click cbUnlimited_Click:", "show");
			int second_show = output.LastIndexOf("tbCopies_Outlet");
			// The first show has an empty value followed by the disabled mark; the second click
			// enables the field again, so no mark follows.
			Assert.Contains("tbCopies_Outlet:  (disabled)", output.Substring(0, second_show));
			Assert.StartsWith("tbCopies_Outlet: \n", output.Substring(second_show));
		}

		[Fact]
		public void LanguageChangesTextsOnlyForListedNames()
		{
			// Klingon is not a listed name, so the first show keeps the English texts; "Export "
			// ends with the space before the button's state.
			string output = Run("type cmbLanguage_Outlet Klingon", "click cmbLanguange_IndexChanged:", "show",
								"type cmbLanguage_Outlet Español", "click cmbLanguange_IndexChanged:", "show");
			int second_show = output.LastIndexOf("lblCutFile_Outlet");
			Assert.Contains("btnExport_Outlet: Export ", output.Substring(0, second_show));
			Assert.Contains("lblStep_Outlet: Paso", output.Substring(second_show));
			Assert.Contains("btnExport_Outlet: Exportar", output.Substring(second_show));
			Assert.Contains(LanguageParam_string + "Español", File.ReadAllText(settings_path));
		}

		[Fact]
		public void DpiIsSavedAndDrawsTheNextCode()
		{
			string svg_path = Path.Combine(home, "refresh preview .svg");
			Run("type tbCutFile_Outlet door", "type tbStep_Outlet 1", "click ButtonRefresh_Click:");
			float width_96 = Width(svg_path);

			// The bad value abc comes after 300, yet the settings keep 300; at 300 DPI the side is
			// 236 px against 76 at 96 DPI.
			Run("type tbDPI_Outlet 300", "click tbDPI_Action:", "type tbDPI_Outlet abc", "click tbDPI_Action:",
				"type tbCutFile_Outlet door", "type tbStep_Outlet 1", "click ButtonRefresh_Click:");
			Assert.Contains(DpiParam_string + "300", File.ReadAllText(settings_path));
			Assert.True(Width(svg_path) > width_96);
		}

		[Fact]
		public void ReopenBringsMainWindowToFront()
		{
			Assert.Contains("FRONT DraveTia", Run("reopen"));
		}
	}
}
