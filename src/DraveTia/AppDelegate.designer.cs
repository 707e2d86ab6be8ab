using Foundation;

namespace DraveTia
{
	partial class AppDelegate
	{
		void ReleaseDesignerOutlets()
		{
		}
	}
}
