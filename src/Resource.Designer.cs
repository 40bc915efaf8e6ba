#pragma warning disable 1591

namespace Dradavex.MyBoardGameCollection {
	
	
	/// <summary>
	/// Gets the Android application resources.
	/// </summary>
	public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant {
		public Resource() {
		}
	}
}
#pragma warning restore 1591
