// Stands in for PlayFab's error report and error codes.
namespace PlayFab {
	public enum PlayFabErrorCode { AccountNotFound, AccountBanned, InvalidFacebookToken, NameNotAvailable, InsufficientFunds, InvalidVirtualCurrency, NotAuthenticated }

	public class PlayFabError {
		public PlayFabErrorCode Error;
		public string ErrorMessage;
		public int HttpCode;
	}
}
