/*
 * Runs Program.Main with the device placed at the Eiffel Tower and scripted console input, then
 * compares the printed lines. One test instead builds App directly after registering a check that
 * reports no network.
 */
using Xamarin.Forms;
using Xunit;

namespace GeolocatorSample.Tests
{
	public class AppTests
	{
		/// <summary>
		/// The pin count is left off because it differs from test to test.
		/// </summary>
		const string Eiffel = "Eiffel Tower, Paris, France | map at 48.8584, 2.2945, 1609 m, ";
		const string BigBen = "Big Ben, London, United Kingdom | map at 51.5007, -0.1246, 1609 m, 2 pins";

		class NoInternet : ICheckInternet
		{
			public bool CheckInternetConnection () => false;
		}

		/// <summary>
		/// Main registers CheckInternet itself, so NoInternet affects only the test that builds App
		/// directly.
		/// </summary>
		static string[] Run (string input)
		{
			var output = new StringWriter ();
			Console.SetIn (new StringReader (input));
			Console.SetOut (output);
			Program.Main (new[] { "48.8584", "2.2945" });
			// Removing empty entries drops the blank tail after the last newline.
			return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		}

		[Fact]
		public void StartWithoutNetworkShowsBackground ()
		{
			DependencyService.Register<ICheckInternet, NoInternet> ();
			Assert.IsType<Background> (new App ().MainPage);
		}

		[Fact]
		public void StartShowsWhereTheDeviceIs ()
		{
			Assert.Equal (new[] { Eiffel + "1 pins" }, Run (""));
		}

		[Fact]
		public void SearchShowsThePlaceAndAlertsOnAnUnknownOne ()
		{
			// An unknown place prints the alert, then the unchanged Big Ben state.
			Assert.Equal (new[] { Eiffel + "1 pins", BigBen, "Please Enter Correct Location", BigBen }, Run ("london\nAtlantis\n"));
		}

		[Fact]
		public void GpsTapFindsTheDeviceAgain ()
		{
			Assert.Equal (Eiffel + "3 pins", Run ("Colosseum\ngps\n")[^1]);
		}

		[Fact]
		public void DeviceMoveIsFollowed ()
		{
			var lines = Run ("move\nmove 48.8606 2.3376\nmove 0 0\n");
			Assert.Contains ("Louvre, Paris, France | map at 48.8606, 2.3376, 805 m, 3 pins", lines);
			// The label keeps the last address found while the map follows the device to 0, 0 and
			// gains a pin.
			Assert.Equal ("Louvre, Paris, France | map at 0, 0, 805 m, 4 pins", lines[^1]);
		}
	}
}
