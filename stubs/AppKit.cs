// Stand-in for Xamarin.Mac's AppKit namespace (macOS only): a plain host whose controls hold their values and whose panels and alerts use the console
using System;
using Foundation;

namespace AppKit
{
	public enum NSAlertStyle
	{
		Warning, Informational, Critical
	}

	public enum NSCellStateValue
	{
		Mixed = -1, Off = 0, On = 1
	}

	public class NSApplication : NSObject
	{
		public NSWindow[] Windows = new NSWindow[0];

		public static void Init()
		{
		}

		public static void Main(string[] f_args)
		{
		}
	}

	public class NSApplicationDelegate : NSObject
	{
		public virtual void DidFinishLaunching(NSNotification f_notification)
		{
		}

		public virtual void WillTerminate(NSNotification f_notification)
		{
		}

		public virtual bool ApplicationShouldHandleReopen(NSApplication f_sender, bool f_hasVisibleWindows)
		{
			return false;
		}
	}

	public class NSWindow : NSObject
	{
		public string Title = string.Empty;

		public NSWindow()
		{
		}

		public NSWindow(IntPtr f_handle) : base(f_handle)
		{
		}

		public void MakeKeyAndOrderFront(NSObject f_sender)
		{
			Console.WriteLine("FRONT " + Title);
		}
	}

	public class NSView : NSObject
	{
		public NSView()
		{
		}

		public NSView(IntPtr f_handle) : base(f_handle)
		{
		}
	}

	public class NSViewController : NSObject
	{
		public NSViewController()
		{
		}

		public NSViewController(IntPtr f_handle) : base(f_handle)
		{
		}

		public virtual void ViewDidLoad()
		{
		}

		public virtual NSObject RepresentedObject { get; set; }
	}

	public class NSControl : NSView
	{
		public bool Enabled { get; set; } = true;
	}

	public class NSTextField : NSControl
	{
		public string StringValue { get; set; } = string.Empty;
	}

	public class NSComboBox : NSTextField
	{
		public string[] Items = new string[0];

		public int SelectedIndex => Array.IndexOf(Items, StringValue);

		public object SelectedValue => SelectedIndex > -1 ? Items[SelectedIndex] : null;
	}

	public class NSButton : NSControl
	{
		public string Title { get; set; } = string.Empty;
		public NSCellStateValue State { get; set; }
	}

	public class NSPopUpButton : NSButton
	{
	}

	public class NSImage : NSObject
	{
		public string Path;

		public NSImage(string f_path)
		{
			Path = f_path;
		}
	}

	public class NSImageView : NSControl
	{
		public NSImage Image { get; set; }
	}

	public class NSAlert : NSObject
	{
		public NSAlertStyle AlertStyle { get; set; }
		public string MessageText { get; set; }
		public string InformativeText { get; set; }

		public int RunModal()
		{
			Console.WriteLine("ALERT " + AlertStyle + ": " + MessageText + " | " + InformativeText);
			return 1000;
		}
	}

	public class NSSavePanel : NSObject
	{
		public string[] AllowedFileTypes { get; set; }
		public NSUrl DirectoryUrl { get; set; }
		public string Filename { get; private set; }

		// A path on the next line chooses that file; an empty line cancels
		public int RunModal()
		{
			Console.WriteLine((this is NSOpenPanel ? "OPEN " : "SAVE ") + string.Join(",", AllowedFileTypes) + " in " + DirectoryUrl + ":");
			string line = Console.ReadLine();
			if (string.IsNullOrEmpty(line))
				return 0;

			Filename = line;
			return 1;
		}
	}

	public class NSOpenPanel : NSSavePanel
	{
	}
}
