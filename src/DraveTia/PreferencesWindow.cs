using System;
using AppKit;
using DmtxLib;
using Foundation;
using LibraryLanguages;
using Xamarin.Forms;
using static GlobalVariables.GlobalVar;

namespace DraveTia
{
	[Register ("PreferencesWindow")]
	public partial class PreferencesWindow : NSWindow
	{
		#region Constructors

		// Called when created from unmanaged code
		public PreferencesWindow (IntPtr handle) : base (handle)
		{
			
		}
		#endregion
	}
}
