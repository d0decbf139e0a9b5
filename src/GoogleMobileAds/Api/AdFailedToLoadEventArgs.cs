/*
 * EventArgs subclass carrying one settable Message string.
 */
namespace GoogleMobileAds.Api {
	public class AdFailedToLoadEventArgs : System.EventArgs {
		public string Message {
			get;
			set;
		}
	}
}
