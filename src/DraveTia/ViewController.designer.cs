using Foundation;

namespace DraveTia
{
	[Register ("ViewController")]
	partial class ViewController
	{
		[Outlet]
		AppKit.NSButton btnExport_Outlet { get; set; }

		[Outlet]
		AppKit.NSButton btnOpen_Outlet { get; set; }

		[Outlet]
		AppKit.NSButton cbUnlimited_Outlet { get; set; }

		[Outlet]
		AppKit.NSComboBox cmbLaserParam_Outlet { get; set; }

		[Outlet]
		AppKit.NSComboBox cmbWorkingMode_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField lblCopies_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField lblCutFile_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField lblDmtxCode_Clicked { get; set; }

		[Outlet]
		AppKit.NSTextField lblLaserParam_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField lblMediaWidth_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField lblStep_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField lblType_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField lblWorkingMode_Outlet { get; set; }

		[Outlet]
		AppKit.NSView MainForm_Outlet { get; set; }

		[Outlet]
		AppKit.NSImageView pbPreview_Outlet { get; set; }

		[Outlet]
		AppKit.NSPopUpButton pubType_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField tbCopies_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField tbCutFile_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField tbLaserParam_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField tbLaserParametersFile_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField tbMediaWidth_Outlet { get; set; }

		[Outlet]
		Foundation.NSNumberFormatter tbMediaWidthFormatter_Outlet { get; set; }

		[Outlet]
		AppKit.NSTextField tbStep_Outlet { get; set; }

		[Outlet]
		Foundation.NSNumberFormatter tbStepFormatter_Outlet { get; set; }
		
		void ReleaseDesignerOutlets ()
		{
			if (btnExport_Outlet != null) {
				btnExport_Outlet.Dispose ();
				btnExport_Outlet = null;
			}

			if (btnOpen_Outlet != null) {
				btnOpen_Outlet.Dispose ();
				btnOpen_Outlet = null;
			}

			if (cbUnlimited_Outlet != null) {
				cbUnlimited_Outlet.Dispose ();
				cbUnlimited_Outlet = null;
			}

			if (cmbLaserParam_Outlet != null) {
				cmbLaserParam_Outlet.Dispose ();
				cmbLaserParam_Outlet = null;
			}

			if (cmbWorkingMode_Outlet != null) {
				cmbWorkingMode_Outlet.Dispose ();
				cmbWorkingMode_Outlet = null;
			}

			if (lblCopies_Outlet != null) {
				lblCopies_Outlet.Dispose ();
				lblCopies_Outlet = null;
			}

			if (lblCutFile_Outlet != null) {
				lblCutFile_Outlet.Dispose ();
				lblCutFile_Outlet = null;
			}

			if (lblDmtxCode_Clicked != null) {
				lblDmtxCode_Clicked.Dispose ();
				lblDmtxCode_Clicked = null;
			}

			if (lblLaserParam_Outlet != null) {
				lblLaserParam_Outlet.Dispose ();
				lblLaserParam_Outlet = null;
			}

			if (lblMediaWidth_Outlet != null) {
				lblMediaWidth_Outlet.Dispose ();
				lblMediaWidth_Outlet = null;
			}

			if (lblStep_Outlet != null) {
				lblStep_Outlet.Dispose ();
				lblStep_Outlet = null;
			}

			if (lblType_Outlet != null) {
				lblType_Outlet.Dispose ();
				lblType_Outlet = null;
			}

			if (lblWorkingMode_Outlet != null) {
				lblWorkingMode_Outlet.Dispose ();
				lblWorkingMode_Outlet = null;
			}

			if (MainForm_Outlet != null) {
				MainForm_Outlet.Dispose ();
				MainForm_Outlet = null;
			}

			if (pbPreview_Outlet != null) {
				pbPreview_Outlet.Dispose ();
				pbPreview_Outlet = null;
			}

			if (pubType_Outlet != null) {
				pubType_Outlet.Dispose ();
				pubType_Outlet = null;
			}

			if (tbCopies_Outlet != null) {
				tbCopies_Outlet.Dispose ();
				tbCopies_Outlet = null;
			}

			if (tbCutFile_Outlet != null) {
				tbCutFile_Outlet.Dispose ();
				tbCutFile_Outlet = null;
			}

			if (tbLaserParam_Outlet != null) {
				tbLaserParam_Outlet.Dispose ();
				tbLaserParam_Outlet = null;
			}

			if (tbLaserParametersFile_Outlet != null) {
				tbLaserParametersFile_Outlet.Dispose ();
				tbLaserParametersFile_Outlet = null;
			}

			if (tbMediaWidth_Outlet != null) {
				tbMediaWidth_Outlet.Dispose ();
				tbMediaWidth_Outlet = null;
			}

			if (tbMediaWidthFormatter_Outlet != null) {
				tbMediaWidthFormatter_Outlet.Dispose ();
				tbMediaWidthFormatter_Outlet = null;
			}

			if (tbStep_Outlet != null) {
				tbStep_Outlet.Dispose ();
				tbStep_Outlet = null;
			}

			if (tbStepFormatter_Outlet != null) {
				tbStepFormatter_Outlet.Dispose ();
				tbStepFormatter_Outlet = null;
			}
		}
	}
}
