/*
 * Drives the app from the console. It registers a network check, optionally places the device from
 * two arguments, and then reads lines until input ends. Each line becomes a GPS tap, a device move
 * or a search. After each line it prints the label and the map's state.
 */
using System.Net.NetworkInformation;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Geolocator.Plugin;
namespace GeolocatorSample
{
	public class CheckInternet : ICheckInternet
	{
		public bool CheckInternetConnection ()
		{
			return NetworkInterface.GetIsNetworkAvailable ();
		}
	}
	public class Program
	{
		public static void Main (string[] args)
		{
			// This registration must come before new App(), because the tests show App picks its
			// start page from this check.
			DependencyService.Register<ICheckInternet, CheckInternet> ();
			if (args.Length == 2)
				CrossGeolocator.Current.MoveTo (double.Parse (args[0]), double.Parse (args[1]));
			var app = new App ();
			// A Background page has none of the controls the casts below expect.
			if (app.MainPage is Background)
				return;
			var layout = (StackLayout) app.MainPage.Content;
			var bar = (Grid) layout.Children[0];
			var search = (SearchBar) bar.Children[0];
			var map = (Map) layout.Children[1];
			var label = (Label) layout.Children[2];
			var line = "";
			// The first pass runs with an empty line, so the starting state is printed before any
			// input.
			do {
				var words = line.Split (' ');
				if (line == "gps")
					bar.Children[1].GestureRecognizers[0].Tap ();
				else if (words[0] == "move" && words.Length == 3 && double.TryParse (words[1], out var lat) && double.TryParse (words[2], out var lon))
					CrossGeolocator.Current.MoveTo (lat, lon);
				else if (line != "") {
					search.Text = line;
					search.PressSearch ();
				}
				var region = map.VisibleRegion;
				// The ?. guards a map that has not moved to any region yet, and the radius prints
				// in whole meters.
				Console.WriteLine ($"{label.Text.Trim ()} | map at {region?.Center.Latitude}, {region?.Center.Longitude}, {region?.Radius.Meters:0} m, {map.Pins.Count} pins");
			} while ((line = Console.ReadLine ()) != null);
		}
	}
}
