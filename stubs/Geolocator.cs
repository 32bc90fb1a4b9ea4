// Stand-in for the Geolocator plugin, which is not served here: CrossGeolocator.Current is the device,
// and a head moves it with MoveTo. Its position is a DevicePosition, as App.cs means the map's Position.
using Geolocator.Plugin.Abstractions;

namespace Geolocator.Plugin.Abstractions
{
	public record DevicePosition (double Latitude, double Longitude);
	public record PositionEventArgs (DevicePosition Position);
}

namespace Geolocator.Plugin
{
	public class CrossGeolocator
	{
		public static CrossGeolocator Current { get; } = new ();
		public double DesiredAccuracy;
		public event EventHandler<PositionEventArgs> PositionChanged;
		DevicePosition position;

		/// <summary>
		/// The timeout is ignored here, unlike the plugin, which waits for a fix.
		/// </summary>
		public Task<DevicePosition> GetPositionAsync (int timeoutMilliseconds) => Task.FromResult (position);

		public void MoveTo (double latitude, double longitude)
		{
			position = new (latitude, longitude);
			PositionChanged?.Invoke (this, new (position));
		}
	}
}
