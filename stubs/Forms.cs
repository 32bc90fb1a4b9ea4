// Stand-in for Xamarin.Forms, which is not served here: views only keep what the app sets on them,
// and a head raises what the user does (PressSearch, Tap) and hands in its platform services (Register).
namespace Xamarin.Forms
{
	public class Application
	{
		public ContentPage MainPage;
		protected virtual void OnStart () {}
		protected virtual void OnSleep () {}
		protected virtual void OnResume () {}
	}
	public class ContentPage
	{
		public View Content;
		public string BackgroundImage;
	}
	public class View
	{
		public Color BackgroundColor;
		public LayoutOptions HorizontalOptions;
		public bool IsVisible = true;
		public List<TapGestureRecognizer> GestureRecognizers = new ();
	}
	public class Label : View
	{
		public string Text;
		public Color TextColor;
	}
	public class Image : View
	{
		public string Source;
	}
	public class SearchBar : View
	{
		public string Placeholder, Text;
		public event EventHandler SearchButtonPressed;
		public void PressSearch () => SearchButtonPressed?.Invoke (this, EventArgs.Empty);
	}
	public class TapGestureRecognizer
	{
		public event EventHandler Tapped;
		public void Tap () => Tapped?.Invoke (this, EventArgs.Empty);
	}
	public class StackLayout : View
	{
		public Thickness Padding;
		public List<View> Children = new ();
	}
	public class Grid : View
	{
		public List<ColumnDefinition> ColumnDefinitions = new ();
		public GridChildren Children = new ();
	}
	public class GridChildren : List<View>
	{
		/// <summary>
		/// Column and row are ignored and the view is just appended, unlike Xamarin.Forms, which
		/// places it in that cell.
		/// </summary>
		public void Add (View view, int column, int row) => Add (view);
	}
	public class ColumnDefinition
	{
		public GridLength Width;
	}
	public record GridLength (double Value, GridUnitType GridUnitType);
	public enum GridUnitType { Star }
	public record Thickness (double Left, double Top, double Right, double Bottom);
	public record Color (string Hex)
	{
		public static Color FromHex (string hex) => new (hex);
	}
	public enum LayoutOptions { FillAndExpand }
	public static class DependencyService
	{
		static readonly Dictionary<Type, object> services = new ();
		public static void Register<TInterface, TImplementation> () where TImplementation : TInterface, new () => services[typeof (TInterface)] = new TImplementation ();
		/// <summary>
		/// An unregistered type throws KeyNotFoundException here, unlike Xamarin.Forms, which
		/// returns null.
		/// </summary>
		public static T Get<T> () => (T) services[typeof (T)];
	}
}
