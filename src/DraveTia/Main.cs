/*
 * Starts the Cocoa app and supplies its delegate, which adds one behavior: bringing the first
 * window back to the front when the app is reopened.
 */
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
	static class MainClass
	{
		static void Main(string[] args)
		{
			NSApplication.Init();
			NSApplication.Main(args);
		}
	}

	[Register("AppDelegate")]
	public partial class AppDelegate : NSApplicationDelegate
	{
		public AppDelegate()
		{
		}

		public override void DidFinishLaunching(NSNotification notification)
		{			
		}

		public override void WillTerminate(NSNotification notification)
		{			
		}

		public override bool ApplicationShouldHandleReopen(NSApplication sender, bool hasVisibleWindows)
		{
			// Returning true lets AppKit carry on with its usual reopen handling.
			sender.Windows[0].MakeKeyAndOrderFront(this);
			return true;
		}
	}
}
