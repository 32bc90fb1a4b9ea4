using Xamarin.Forms;
using Xunit;

namespace GeolocatorSample.Tests
{
	public class AppTests
	{
		class NoInternet : ICheckInternet
		{
			public bool CheckInternetConnection () => false;
		}

		[Fact]
		public void StartWithoutNetworkShowsBackground ()
		{
			DependencyService.Register<ICheckInternet, NoInternet> ();
			Assert.IsType<Background> (new App ().MainPage);
		}
	}
}
