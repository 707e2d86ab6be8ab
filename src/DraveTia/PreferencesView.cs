/*
 * Preferences panel that fills its language combo box and DPI field from the saved settings file
 * when loaded. It sends edits out as "Language" and "DPI" MessagingCenter messages, which
 * ViewController subscribes to, and never writes the file itself.
 */
using System;
using System.IO;
using AppKit;
using DmtxLib;
using Foundation;
using LibraryLanguages;
using Xamarin.Forms;
using static GlobalVariables.GlobalVar;

namespace DraveTia
{
	[Register ("PreferencesView")]
	public partial class PreferencesView : NSView
	{
		#region Constructors

		// Called when created from unmanaged code
		public PreferencesView (IntPtr handle) : base (handle)
		{
			
		}  
		#endregion
		
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
				
			try
			{
				if(File.Exists(saved_settings_path))
					using (StreamReader sr = new StreamReader(saved_settings_path))
					{
						string line = sr.ReadToEnd();
						sr.Close();
						
						string[] linesplit = line.Split(System.Environment.NewLine);
						// Each nonblank line is a parameter prefix followed by its value. Only the
						// language and DPI lines are read here, with the prefix stripped off.
						foreach (string s_line in linesplit)
							if (s_line != string.Empty)
								if (s_line.Contains(LanguageParam_string))
									cmbLanguage_Outlet.StringValue = s_line.Replace(LanguageParam_string, string.Empty);
								else if (s_line.Contains(DpiParam_string))
									tbDPI_Outlet.StringValue = s_line.Replace(DpiParam_string, string.Empty);
					}
			}
			catch (Exception ex)
			{
				ClassFunc.ShowAlert(NSAlertStyle.Warning,
									"ADVANCED SETTINGS STARTUP FAILED: " + ex.GetType() + Environment.NewLine + ex.Message,
									"ERROR");
			}
		}

		#region Actions
		[Action("cmbLanguange_IndexChanged:")]
		void cmbLanguange_IndexChanged(NSObject sender)
		{
			if (cmbLanguage_Outlet.SelectedIndex > -1)
				MessagingCenter.Send<NSObject, string>(sender, "Language", cmbLanguage_Outlet.SelectedValue.ToString());
		}

		[Action("tbDPI_Action:")]
		void tbDPI_Action(NSObject sender)
		{
			try
			{
				// Text that is not a whole number makes Convert.ToInt32 throw, so no DPI message
				// is sent and the stored value stays as it was.
				int dpi = Convert.ToInt32(tbDPI_Outlet.StringValue);
				MessagingCenter.Send<NSObject, int>(sender, "DPI", dpi);
			}
			catch (Exception)
			{
			}
		}
		#endregion
	}
}
