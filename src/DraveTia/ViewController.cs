/*
 * Main window controller that builds a code image from a cut-file name and a step value, exports
 * it as SVG, reopens saved SVGs to decode those fields, and shows a PNG preview. The public fields
 * hold the working state. ViewDidLoad overwrites them from the settings file, and
 * ClassFunc.SetAdvancedSettings saves them again whenever the language, DPI or a chosen folder
 * changes. Language and DPI can also arrive from the preferences panel through MessagingCenter.
 */
using System;
using System.IO;
using AppKit;
using DmtxLib;
using Foundation;
using LibraryLanguages;
using SkiaSharp;
using Svg.Skia;
using Xamarin.Forms;
using static GlobalVariables.GlobalVar;

namespace DraveTia
{
	public partial class ViewController : NSViewController
	{
		public string selected_language = "English";
		public string code_type = "QR CODE";
		public int DPI_val = 96;
		public string laser_config_folder = "auto";
		public string cut_file_folder = "auto";
		public string svg_folder = "auto";
		
		#region Constructors

		// Called when created from unmanaged code
		public ViewController(IntPtr handle) : base(handle)
		{
			
		}
		
		#endregion

		#region View lifecycle

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			
			// Clearing the separators keeps the step field from inserting grouping marks, such as
			// the comma in 1,234.
			tbStepFormatter_Outlet.GroupingSeparator = string.Empty;
			tbStepFormatter_Outlet.DecimalSeparator = string.Empty;
			
			try
			{
				if(File.Exists(saved_settings_path))
					// Create an instance of StreamReader to read from a file.
					// The using statement also closes the StreamReader.
					using (StreamReader sr = new StreamReader(saved_settings_path))
					{
						string line = sr.ReadToEnd();
						sr.Close();
						
						// SetAdvancedSettings writes the file with WriteLine, so splitting on
						// Environment.NewLine recovers its lines, and the trailing empty item is
						// skipped. A DPI value that is not an integer throws and goes to the
						// catch, so the folder lines after it are not read.
						string[] linesplit = line.Split(System.Environment.NewLine);
						foreach (string s_line in linesplit)
							if (s_line != string.Empty)
								if (s_line.Contains(LanguageParam_string))
									selected_language = s_line.Replace(LanguageParam_string, string.Empty);
								else if (s_line.Contains(DpiParam_string))
									DPI_val = Convert.ToInt32(s_line.Replace(DpiParam_string, string.Empty));
								else if (s_line.Contains(CutFileFolder_string))
									cut_file_folder = s_line.Replace(CutFileFolder_string, string.Empty);
								else if (s_line.Contains(SvgFolder_string))
									svg_folder = s_line.Replace(SvgFolder_string, string.Empty);
					}
			}
			catch (Exception ex)
			{
				ClassFunc.ShowAlert(NSAlertStyle.Warning,
									"ADVANCED SETTINGS STARTUP FAILED: " + ex.GetType() + "\r\n" + ex.Message,
									"ERROR");
			}

			// SetLanguage contains no await, so it finishes synchronously here. It also rewrites
			// the settings file with the values just loaded.
			SetLanguage(selected_language);

			//Events
			MessagingCenter.
				Subscribe<NSObject, string>(this, "Language",
											   async (sender, arg) =>
											   {
												   await SetLanguage(arg);
											   });
			// This only stores the DPI and saves the settings; the preview is redrawn at the next
			// refresh or export.
			MessagingCenter.
				Subscribe<NSObject, int>(this, "DPI",
											   async (sender, arg) =>
											   {
												   DPI_val = arg;
												   ClassFunc.SetAdvancedSettings(selected_language, DPI_val,
																				 cut_file_folder, svg_folder);
											   });
		}

		public override NSObject RepresentedObject {
			get {
				return base.RepresentedObject;
			}
			set {
				base.RepresentedObject = value;
			}
		}
		#endregion

		#region Functions
		/// <summary>
		/// Checks the cut-file field first, then the step field. On the first empty one it shows a
		/// localized error and returns true so callers stop.
		/// </summary>
		private bool AreSettingsTextsEmpty()
		{
			if (tbCutFile_Outlet.StringValue == string.Empty)
				ClassFunc.ShowAlert(NSAlertStyle.Critical,
									MyTexts.EmptyCutFile[selected_language],
									MyTexts.Error[selected_language]);
			else if (tbStep_Outlet.StringValue == string.Empty)
				ClassFunc.ShowAlert(NSAlertStyle.Critical,
									MyTexts.EmptyStep[selected_language],
									MyTexts.Error[selected_language]);
			else
				return false;

			return true;
		}

		private void UpdateDatamatrix()
		{
			UpdateDatamatrix(string.Empty);
		}

		/// <summary>
		/// With an empty path the SVG goes to a scratch file in the working directory, which each
		/// refresh overwrites; Export passes the chosen path instead. Either way the SVG is then
		/// rasterized to preview.png and shown.
		/// </summary>
		private void UpdateDatamatrix(string f_save_path)
		{
			if (f_save_path == string.Empty)
				f_save_path = Path.Combine(Directory.GetCurrentDirectory(), "refresh preview .svg");

			ClassDatamatrixParams dmtx_params = new ClassDatamatrixParams();
			dmtx_params.CutFile.Value = tbCutFile_Outlet.StringValue;
			dmtx_params.Step.Value = tbStep_Outlet.StringValue;

			ClassDatamatrixImg dmtx_img = FuncDmtx.CreateDatamatrixImage(code_type, DPI_val, dmtx_params,
																		  FuncDmtx.CUTTING_MANAGER_MODEL, f_save_path);
			lblDmtxCode_Clicked.StringValue = "Code: " + dmtx_img.Code;

			string preview_path = Path.Combine(Directory.GetCurrentDirectory(), "preview.png");
			using (SKSvg svg = new SKSvg())
			{
				svg.Load(f_save_path);
				// The arguments are quality 100 and an x and y scale of 10, so an SVG 50 units
				// wide becomes a 500-pixel PNG. SKColor.Empty leaves the background transparent.
				svg.Save(preview_path, SKColor.Empty, SKEncodedImageFormat.Png, 100, 10f, 10f);
			}

			pbPreview_Outlet.Image = new NSImage(preview_path);
		}

		/// <summary>
		/// Sets selected_language first, then relabels the controls from the MyTexts tables and
		/// saves the settings. If a lookup throws, the alert is shown and 1 is returned, with the
		/// language already changed. Returns 0 on success.
		/// </summary>
		private async System.Threading.Tasks.Task<int> SetLanguage(string f_language_set)
		{
			try
			{
				selected_language = f_language_set;

				btnExport_Outlet.Title = MyTexts.Export[selected_language];
				btnOpen_Outlet.Title = MyTexts.Open[selected_language];
				lblCutFile_Outlet.StringValue = MyTexts.FileName[selected_language];
				lblStep_Outlet.StringValue = MyTexts.Step[selected_language];

				ClassFunc.SetAdvancedSettings(selected_language, DPI_val, cut_file_folder, svg_folder);
			}
			catch (Exception ex)
			{
				ClassFunc.ShowAlert(NSAlertStyle.Warning,
									"COULD NOT SET LANGUAGE: " + ex.GetType() + ex.Message,
									"ERROR");
				return 1;
			}

			return 0;
		}
		#endregion

		#region Actions
		[Action("btnCutFileSearch_Action:")]
		void btnCutFileSearch_Action(NSObject sender)
		{
			NSOpenPanel dlg = new NSOpenPanel();
			dlg.AllowedFileTypes = new string[] { "pdf" };

			if (cut_file_folder != "auto")
				dlg.DirectoryUrl = NSUrl.FromString(cut_file_folder);

			// RunModal returns 1 for OK; cancelling changes nothing.
			if (dlg.RunModal() == 1)
			{
				tbCutFile_Outlet.StringValue = Path.GetFileNameWithoutExtension(dlg.Filename);
				cut_file_folder = "file://" + Path.GetDirectoryName(dlg.Filename).Replace(" ", "%20");
				ClassFunc.SetAdvancedSettings(selected_language, DPI_val, cut_file_folder, svg_folder);
			}
		}

		[Action("btnExport_Click:")]
		void btnExport_Click(NSObject sender)
		{
			try
			{
				if (AreSettingsTextsEmpty())
					return;

				NSSavePanel dlg = new NSSavePanel();
				dlg.AllowedFileTypes = new string[] { "svg" };

				if (svg_folder != "auto")
					dlg.DirectoryUrl = NSUrl.FromString(svg_folder);
				else
					dlg.DirectoryUrl = NSUrl.FromString(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));

				if (dlg.RunModal() == 1)
				{
					// The SVG is written before the folder is remembered, so if writing throws,
					// svg_folder keeps its old value.
					UpdateDatamatrix(dlg.Filename);
					svg_folder = "file://" + Path.GetDirectoryName(dlg.Filename).Replace(" ", "%20");
					ClassFunc.SetAdvancedSettings(selected_language, DPI_val, cut_file_folder, svg_folder);
				}
			}
			catch (Exception ex)
			{
				ClassFunc.ShowAlert(NSAlertStyle.Warning,
									"DATAMATRIX EXPORT ERROR",
									ex.GetType() + "\r\n" + ex.Message);
			}
		}

		[Action("btnLaserParamSearch_Action:")]
		void btnLaserParamSearch_Action(NSObject sender)
		{
			NSOpenPanel dlg = new NSOpenPanel();
			dlg.AllowedFileTypes = new string[] { "xml" };

			if (laser_config_folder != "auto")
				dlg.DirectoryUrl = NSUrl.FromString(laser_config_folder);

			if (dlg.RunModal() == 1)
			{
				tbLaserParam_Outlet.StringValue = Path.GetFileNameWithoutExtension(dlg.Filename);
				laser_config_folder = "file://" + Path.GetDirectoryName(dlg.Filename).Replace(" ", "%20");
				ClassFunc.SetAdvancedSettings(selected_language, DPI_val, cut_file_folder, svg_folder);
			}
		}

		[Action("btnOpen_Click:")]
		void btnOpen_Click(NSObject sender)
		{
			try
			{
				NSOpenPanel dlg = new NSOpenPanel();
				dlg.AllowedFileTypes = new string[] { "svg" };

				if (svg_folder != "auto")
					dlg.DirectoryUrl = NSUrl.FromString(svg_folder);
				else
					dlg.DirectoryUrl = NSUrl.FromString(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));

				if (dlg.RunModal() == 1)
				{
					svg_folder = "file://" + Path.GetDirectoryName(dlg.Filename).Replace(" ", "%20");
					ClassFunc.SetAdvancedSettings(selected_language, DPI_val, cut_file_folder, svg_folder);

					ClassDatamatrixParams dmtx_params = new ClassDatamatrixParams();
					ClassDatamatrixImg dmtx_img = FuncDmtx.ReadDatamatrix(dlg.Filename);
					lblDmtxCode_Clicked.StringValue = "Code: " + dmtx_img.Code;

					// Each comma-separated piece is a one-character parameter code followed by its
					// value. Pieces that match the CutFile or Step code fill those fields, and
					// other pieces are ignored. An empty piece makes s_param[0] throw, which ends
					// in the open-error alert.
					string[] code_split = dmtx_img.Code.Split(',');
					foreach (string s_param in code_split)
						if (s_param[0] == dmtx_params.CutFile.Code)
							dmtx_params.CutFile.Value = s_param.Remove(0, 1);
						else if (s_param[0] == dmtx_params.Step.Code)
							dmtx_params.Step.Value = s_param.Remove(0, 1);

					tbCutFile_Outlet.StringValue = dmtx_params.CutFile.Value;
					tbStep_Outlet.StringValue = dmtx_params.Step.Value;

					string preview_path = Path.Combine(Directory.GetCurrentDirectory(), "preview.png");
					using (SKSvg svg = new SKSvg())
					{
						svg.Load(dlg.Filename);
						svg.Save(preview_path, SKColor.Empty, SKEncodedImageFormat.Png, 100, 10f, 10f);
					}

					pbPreview_Outlet.Image = new NSImage(preview_path);

					// Warns if the decoded code left either field empty; the preview is shown
					// regardless.
					AreSettingsTextsEmpty();
				}
			}
			catch (Exception ex)
			{
				ClassFunc.ShowAlert(NSAlertStyle.Warning,
									"DATAMATRIX OPEN ERROR",
									ex.GetType() + "\r\n" + ex.Message);
			}
		}

		[Action("ButtonRefresh_Click:")]
		void ButtonRefresh_Click(NSObject sender)
		{
			try
			{
				if (AreSettingsTextsEmpty())
					return;

				UpdateDatamatrix();
			}
			catch (Exception ex)
			{
				ClassFunc.ShowAlert(NSAlertStyle.Warning,
									"DATAMATRIX EXPORT ERROR",
									ex.GetType() + "\r\n" + ex.Message);
			}
		}

		[Action("cbUnlimited_Click:")]
		void cbUnlimited_Click(NSObject sender)
		{
			// The copies field can be edited only while the unlimited box is off.
			tbCopies_Outlet.Enabled = !(cbUnlimited_Outlet.State == NSCellStateValue.On);
		}
		#endregion
	}

	public static class ClassFunc
	{
		#region Functions
		public static
		void ShowAlert(NSAlertStyle f_AlertStyle, string f_MessageText, string f_InformativeText)
		{
			NSAlert box = new NSAlert()
			{
				AlertStyle = f_AlertStyle,
				MessageText = f_MessageText,
				InformativeText = f_InformativeText
			};	
			
			box.RunModal();
		}
		
		public static void SetAdvancedSettings(string f_selected_language, int f_DPI, string f_cut_file_folder, string f_svg_folder)
		{
			// Passing false overwrites the whole file, so each call must supply all four values.
			// The lines are prefix plus value in the order both views parse.
			using (StreamWriter outputFile = new StreamWriter(saved_settings_path, false))
			{
				outputFile.WriteLine(LanguageParam_string + f_selected_language);
				outputFile.WriteLine(DpiParam_string + f_DPI);
				outputFile.WriteLine(CutFileFolder_string + f_cut_file_folder);
				outputFile.WriteLine(SvgFolder_string + f_svg_folder);

				outputFile.Close();
			}
		}
		#endregion
	}
}
