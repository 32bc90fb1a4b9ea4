// Stand-in for Acr.UserDialogs, which is not served here: each dialog's message is one line on the console.
namespace Acr.UserDialogs
{
	public class UserDialogs
	{
		public static UserDialogs Instance { get; } = new ();
		public void ShowLoading (string text) => Console.WriteLine (text);
		/// <summary>
		/// Hides nothing, unlike Acr.UserDialogs.
		/// </summary>
		public void HideLoading () {}
		public void Alert (string message, string title, string okText) => Console.WriteLine (message);
		public void ShowError (string message, int milliseconds) => Console.WriteLine (message);
	}
}
