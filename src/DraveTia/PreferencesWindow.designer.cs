using Foundation;

namespace DraveTia
{
	partial class PreferencesWindow
	{
		void ReleaseDesignerOutlets ()
		{
		}
	}
}
