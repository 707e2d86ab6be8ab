using Foundation;

namespace DraveTia
{
	partial class PreferencesView
	{
		[Outlet]
		AppKit.NSComboBox cmbLanguage_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField tbDPI_Outlet { get; set; }
		
		void ReleaseDesignerOutlets ()
		{
			if (cmbLanguage_Outlet != null) {
				cmbLanguage_Outlet.Dispose ();
				cmbLanguage_Outlet = null;
			}

			if (tbDPI_Outlet != null) {
				tbDPI_Outlet.Dispose ();
				tbDPI_Outlet = null;
			}
		}
	}
}
