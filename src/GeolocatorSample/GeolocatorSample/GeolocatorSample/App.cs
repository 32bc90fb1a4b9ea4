/*
 * Builds a street map with a search bar and a GPS icon, places pins from the device position and
 * from typed addresses, and shows each place's address in a label. At startup a platform
 * connectivity check picks between this map page and the Background fallback page. main gets one
 * position fix and passes it to getplacename, and later position updates follow the same path. A
 * search geocodes the typed text and sends the first match to getplacename. The handlers share
 * labelGPS, custommap and pin1, and the loading dialog opened on a GPS tap is closed by
 * getplacename or FilterLocations.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Geolocator.Plugin;
using Geolocator.Plugin.Abstractions;
using Acr.UserDialogs;
namespace GeolocatorSample
{
	public class App : Application
	{
		
		/// <summary>
		/// Fields are shared by the constructor, the async handlers and the position callbacks, so
		/// they must exist before main runs.
		/// </summary>
		Label labelGPS,placename;
		Map custommap;
		Pin currentlocation,pin1;
		Geocoder geocoder;
		SearchBar locationsearch;
		Image gps;


		public App ()
		{

			locationsearch = new SearchBar{

				Placeholder = "LocationName",
				BackgroundColor=Color.FromHex("#1a75ff")
			};

			custommap = new Map{HorizontalOptions = LayoutOptions.FillAndExpand,
				MapType=MapType.Street};
			geocoder = new Geocoder();

			gps= new Image   {
				Source="gps.png",
				BackgroundColor=Color.FromHex("#1a75ff")
			};
		 	
			var gpstap = new TapGestureRecognizer();
			// Resets pin1 to an empty pin at 0,0, then shows a loading dialog that getplacename
			// hides once an address is found.
			gpstap.Tapped+= (s, e) => {
				Position pos;
				double lat,logi;
				lat= 0;
				logi= 0;
				pos= new Position(lat,logi);
				pin1= new Pin {Type=PinType.Place,Position=pos,Label="",Address=""};
				UserDialogs.Instance.ShowLoading ("Loading..");
				main();
					
				};
			gps.GestureRecognizers.Add(gpstap);

			labelGPS = new Label { Text = "GPS goes here",TextColor=Color.FromHex("#FFFFFF"),BackgroundColor=Color.FromHex("#1a75ff") };
			placename= new Label { Text = "",IsVisible=false};

			// Star widths 85 and 15 give the search bar 85% of the row and the GPS icon 15%.
			var abs = new Grid();
			abs.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(85, GridUnitType.Star) });
			abs.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
			abs.Children.Add(locationsearch, 0, 0);
			abs.Children.Add(gps, 1, 0);

			abs.BackgroundColor = Color.FromHex("#1a75ff");
			// Connectivity is checked only here. Because main is async void, it runs until its
			// first await and returns, so MainPage is assigned while the fix is still pending.
			if (CheckInternet ()) {
				main ();
				MainPage = new ContentPage {
					Content = new StackLayout {

						Padding = new Thickness (4, 5, 4, 5),
						BackgroundColor = Color.FromHex ("#668cff"),
						Children = {
							abs,custommap,labelGPS,

						}
					}
				};
			} else {

				MainPage=new Background ();
			}
			locationsearch.SearchButtonPressed+= (object sender, EventArgs e)  => {
				FilterLocations(locationsearch.Text);

				};

		}

		/// <summary>
		/// Forward-geocodes the typed text and uses only the first returned position, because the
		/// loop breaks after one pass.
		/// </summary>
		public async void FilterLocations(string address)
		{
			if (!CheckInternet ()) {
				UserDialogs.Instance.Alert ("No Internet Connection","Alert","Ok");
				
			}
			else	
			{
			try {
			var positions = (await geocoder.GetPositionsForAddressAsync(address));
			if(positions!=null && positions.Any())
			{
			foreach (var position in positions)
			{
				double lat,logi;
				lat= position.Latitude;
				logi= position.Longitude;
				getplacename(lat,logi);
				break; 
			}
			}
				else
				{
				UserDialogs.Instance.Alert("Please Enter Correct Location","Alert","Ok");
				}
			} catch {
				UserDialogs.Instance.ShowError ("No Internet Connection",2000);
			}
			}
			// getplacename is not awaited, so this runs once the reverse lookup yields, whichever
			// branch above ran.
			UserDialogs.Instance.HideLoading ();

		}
		public async void main()
		{
			try { 
				var locator = CrossGeolocator.Current;
				// Requests an accuracy of 50 from the plugin, then waits up to 10000 ms for a
				// single fix.
				locator.DesiredAccuracy = 50; 

				var position = await locator.GetPositionAsync (timeoutMilliseconds: 10000);

				// Subscribes after the first fix, so later updates go through
				// Locator_PositionChanged.
				locator.PositionChanged += Locator_PositionChanged;

				if (position == null) {
					labelGPS.Text = "null gps :(";
					return ;
				}
				getplacename (position.Latitude, position.Longitude);
			
			} 
			catch {
				UserDialogs.Instance.ShowError ("No Internet Connection",2000);

			}
			
		}

		/// <summary>
		/// Each update reverse-geocodes the position, adds an unlabelled pin and zooms to a 0.5
		/// mile radius. The labelled pin from getplacename uses a 1 mile radius.
		/// </summary>
		void Locator_PositionChanged (object sender, PositionEventArgs e)
		{
			getplacename (e.Position.Latitude, e.Position.Longitude);
			Position pos;
			pos= new Position(e.Position.Latitude,e.Position.Longitude);
			currentlocation= new Pin {Type=PinType.Place,Position=pos,Label="",Address=""};
			custommap.Pins.Add(currentlocation);
			custommap.MoveToRegion(MapSpan.FromCenterAndRadius(pos, Distance.FromMiles(0.5)));
		}
		public async void getplacename(double Latitude, double Longitude)
		{
			Position pos= new Position(Latitude,Longitude);
			try {
			var possibleAddresses = await geocoder.GetAddressesForPositionAsync(pos);
			if(possibleAddresses != null && possibleAddresses.Any())
			{
			// Only the first address is kept. Its trailing newline also ends up in the pin's label
			// and address.
			foreach (var address in possibleAddresses)
			{
				labelGPS.Text=address+"\n";
				break;
			}
			pin1= new Pin {Type=PinType.Place,Position=pos,Label=labelGPS.Text,Address=labelGPS.Text};
			custommap.Pins.Add(pin1);
			custommap.MoveToRegion(MapSpan.FromCenterAndRadius(pos, Distance.FromMiles(1)));
			UserDialogs.Instance.HideLoading ();
			}
			else
			{

				// On an empty result no pin is added and the loading dialog stays open.
				UserDialogs.Instance.ShowError("There is No Place",2000);
			}
			} catch {
				UserDialogs.Instance.ShowError ("No Internet Connection",2000);
			}
		}

		public bool CheckInternet()
		{
			// The platform implementation is looked up through DependencyService on every call.
			return DependencyService.Get<ICheckInternet> ().CheckInternetConnection ();
		}

		protected override void OnStart ()
		{
			// Handle when your app starts
		}

		protected override void OnSleep ()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume ()
		{
			// Handle when your app resumes
		}

		/// <summary>
		/// Repeats the steps of the tap lambda registered in the constructor.
		/// </summary>
		void Gpstap_Tapped (object s, EventArgs e)
		{
			Position pos;
			double lat,logi;
			lat= 0;
			logi= 0;
			pos= new Position(lat,logi);
			pin1= new Pin {Type=PinType.Place,Position=pos,Label="",Address=""};
			UserDialogs.Instance.ShowLoading ("Loading..");
			main();
			}
		void Locationsearch_SearchButtonPressed (object sender, EventArgs e)
		{
		FilterLocations(locationsearch.Text);

		}
	}
	/// <summary>
	/// Shown instead of the map when there is no connection at startup. It raises the alert as soon
	/// as it is constructed.
	/// </summary>
	public class Background: ContentPage
	{

		public Background()
		{
			
			UserDialogs.Instance.Alert ("No InterNet Connection","Alert","Ok");
			BackgroundImage= "splashscreen.jpg";

			var stackLayout = new StackLayout{Children={new Label{Text="Hello ContentPage",IsVisible=false},}};


			Content = stackLayout;
		}

	}
	/// <summary>
	/// Each platform supplies the connectivity check that CheckInternet resolves.
	/// </summary>
	public interface ICheckInternet
	{

		bool CheckInternetConnection ();
	}
}
