// Stand-in for Xamarin.Mac's AppKit namespace (macOS only): a plain host whose controls hold their values and whose panels and alerts use the console
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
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
		/// <summary>
		/// Main sets this to every window in the storyboard; in AppKit this list is read-only and
		/// holds the app's open windows.
		/// </summary>
		public NSWindow[] Windows = new NSWindow[0];
		public NSApplicationDelegate Delegate { get; set; }

		static readonly Dictionary<string, Type> stand_ins = new Dictionary<string, Type>
		{
			{ "application", typeof(NSApplication) }, { "window", typeof(NSWindow) }, { "view", typeof(NSView) },
			{ "viewController", typeof(NSViewController) }, { "textField", typeof(NSTextField) },
			{ "button", typeof(NSButton) }, { "comboBox", typeof(NSComboBox) }, { "imageView", typeof(NSImageView) },
			{ "numberFormatter", typeof(NSNumberFormatter) }
		};

		/// <summary>
		/// Does nothing in this stub; Xamarin.Mac's NSApplication.Init sets up its runtime and must
		/// come before other AppKit calls.
		/// </summary>
		public static void Init()
		{
		}

		// Builds Main.storyboard as macOS would, then takes the user's commands from standard input
		public static void Main(string[] f_args)
		{
			XDocument storyboard = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Main.storyboard"));
			Dictionary<XElement, NSObject> objects = new Dictionary<XElement, NSObject>();
			foreach (XElement el in storyboard.Descendants())
			{
				string custom_class = (string)el.Attribute("customClass");
				Type type = custom_class == null ? stand_ins.GetValueOrDefault(el.Name.LocalName) : Assembly.GetEntryAssembly().GetTypes()
					.FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>()?.Name == custom_class);
				if (type == null)
					continue;

				ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(IntPtr) });
				NSObject obj = (NSObject)(ctor != null ? ctor.Invoke(new object[] { IntPtr.Zero }) : Activator.CreateInstance(type));
				string title = (string)el.Attribute("title") ?? (string)el.Elements().FirstOrDefault(c => (string)c.Attribute("key") == "cell")?.Attribute("title");
				if (obj is NSWindow window)
					window.Title = title;
				else if (obj is NSButton button)
					button.Title = title;
				else if (obj is NSComboBox combo)
					combo.Items = el.Descendants("string").Select(s => s.Value).ToArray();
				else if (obj is NSTextField field)
					field.StringValue = title ?? string.Empty;
				objects[el] = obj;
			}

			NSApplication app = objects.Values.OfType<NSApplication>().First();
			app.Windows = objects.Values.OfType<NSWindow>().ToArray();
			Dictionary<string, NSObject> outlets = new Dictionary<string, NSObject>();
			Dictionary<string, Action> actions = new Dictionary<string, Action>();
			foreach (XElement el in storyboard.Descendants().Where(e => e.Name == "outlet" || e.Name == "action"))
			{
				XElement owner_el = el.Ancestors().First(objects.ContainsKey);
				NSObject owner = objects[owner_el];
				if (el.Name == "outlet")
				{
					NSObject destination = objects.First(o => (string)o.Key.Attribute("id") == (string)el.Attribute("destination")).Value;
					owner.GetType().GetProperty((string)el.Attribute("property"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase)
						.SetValue(owner, destination);
					outlets[(string)el.Attribute("property")] = destination;
					continue;
				}

				string selector = (string)el.Attribute("selector");
				NSObject target = objects.First(o => (string)o.Key.Attribute("id") == (string)el.Attribute("target")).Value;
				MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.First(m => m.GetCustomAttribute<ActionAttribute>()?.Selector == selector);
				bool is_checkbox = owner_el.Elements().Any(c => (string)c.Attribute("type") == "check");
				actions[selector] = () =>
				{
					if (is_checkbox)
						((NSButton)owner).State = ((NSButton)owner).State == NSCellStateValue.On ? NSCellStateValue.Off : NSCellStateValue.On;
					method.Invoke(target, new object[] { owner });
				};
			}

			foreach (NSObject obj in objects.Values)
				obj.AwakeFromNib();
			foreach (NSViewController controller in objects.Values.OfType<NSViewController>())
				controller.ViewDidLoad();
			app.Delegate?.DidFinishLaunching(new NSNotification());

			string line;
			// The reopen command always passes false for visible windows, where macOS passes
			// whether the app has any.
			while ((line = Console.ReadLine()) != null && line != "quit")
			{
				string[] words = line.Split(' ', 3);
				if (words[0] == "type" && words.Length > 1 && outlets.GetValueOrDefault(words[1]) is NSTextField typed)
					typed.StringValue = words.Length > 2 ? words[2] : string.Empty;
				else if (words[0] == "click" && words.Length == 2 && actions.ContainsKey(words[1]))
					actions[words[1]]();
				else if (line == "show")
					foreach (KeyValuePair<string, NSObject> outlet in outlets.Where(o => o.Value is NSControl))
						Console.WriteLine(outlet.Key + ": " + (outlet.Value is NSTextField shown ? shown.StringValue
							: outlet.Value is NSButton button ? button.Title + " " + button.State
							: ((NSImageView)outlet.Value).Image?.Path) + (((NSControl)outlet.Value).Enabled ? string.Empty : " (disabled)"));
				else if (line == "reopen")
					app.Delegate.ApplicationShouldHandleReopen(app, false);
				else
					Console.WriteLine("? " + line);
			}
			app.Delegate?.WillTerminate(new NSNotification());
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
			// Only prints the title; AppKit shows the window and makes it the key window.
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
			// Only keeps the path; AppKit's NSImage reads the picture from that file.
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
			// Always returns 1000, the code AppKit uses for the first button, since no button can
			// be picked here.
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
