// Stand-in for Xamarin.Mac's Foundation namespace (macOS only): the types and members that DraveTia calls
using System;

namespace Foundation
{
	public class NSObject : IDisposable
	{
		public NSObject()
		{
		}

		public NSObject(IntPtr f_handle)
		{
		}

		public virtual void AwakeFromNib()
		{
		}

		/// <summary>
		/// Does nothing here; Xamarin.Mac releases the native object.
		/// </summary>
		public void Dispose()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public string Name;

		public RegisterAttribute(string f_name)
		{
			Name = f_name;
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class OutletAttribute : Attribute
	{
		public string Name;

		public OutletAttribute(string f_name = null)
		{
			Name = f_name;
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ActionAttribute : Attribute
	{
		public string Selector;

		public ActionAttribute(string f_selector)
		{
			Selector = f_selector;
		}
	}

	public class NSNotification : NSObject
	{
	}

	public class NSUrl : NSObject
	{
		public string AbsoluteString;

		public static NSUrl FromString(string f_url)
		{
			return new NSUrl() { AbsoluteString = f_url };
		}

		public override string ToString()
		{
			return AbsoluteString;
		}
	}

	public class NSNumberFormatter : NSObject
	{
		/// <summary>
		/// Fixed here; Foundation takes both separators from the formatter's locale.
		/// </summary>
		public string GroupingSeparator { get; set; } = ",";
		public string DecimalSeparator { get; set; } = ".";
	}
}
