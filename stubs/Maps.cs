// Stand-in for Xamarin.Forms.Maps, which is not served here: the map keeps its pins and the last region moved to,
// and Geocoder, whose map service can't be had, geocodes for real on a small table of its own.
using Xamarin.Forms;

namespace Xamarin.Forms.Maps
{
	public record Position (double Latitude, double Longitude);
	public enum MapType { Street }
	public enum PinType { Place }
	public class Pin
	{
		public PinType Type;
		public Position Position;
		public string Label, Address;
	}
	public record Distance (double Meters)
	{
		public static Distance FromMiles (double miles) => new (miles * 1609.344);
	}
	public record MapSpan (Position Center, Distance Radius)
	{
		public static MapSpan FromCenterAndRadius (Position center, Distance radius) => new (center, radius);
	}
	public class Map : View
	{
		public MapType MapType;
		public List<Pin> Pins = new ();
		public MapSpan VisibleRegion { get; private set; }
		public void MoveToRegion (MapSpan region) => VisibleRegion = region;
	}
	public class Geocoder
	{
		static readonly Dictionary<string, Position> places = new () {
			["Eiffel Tower, Paris, France"] = new (48.8584, 2.2945),
			["Louvre, Paris, France"] = new (48.8606, 2.3376),
			["Big Ben, London, United Kingdom"] = new (51.5007, -0.1246),
			["Colosseum, Rome, Italy"] = new (41.8902, 12.4922),
		};

		public Task<IEnumerable<Position>> GetPositionsForAddressAsync (string address)
		{
			// Only this table is searched, by substring, unlike Xamarin.Forms.Maps, which asks the
			// platform's geocoding service.
			return Task.FromResult<IEnumerable<Position>> (places.Where (p => !string.IsNullOrWhiteSpace (address) && p.Key.Contains (address, StringComparison.OrdinalIgnoreCase)).Select (p => p.Value).ToList ());
		}

		public Task<IEnumerable<string>> GetAddressesForPositionAsync (Position position)
		{
			double Away (Position p) => Math.Abs (p.Latitude - position.Latitude) + Math.Abs (p.Longitude - position.Longitude);
			return Task.FromResult<IEnumerable<string>> (places.Where (p => Away (p.Value) < 0.5).OrderBy (p => Away (p.Value)).Select (p => p.Key).ToList ());
		}
	}
}
