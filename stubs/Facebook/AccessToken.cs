// Stands in for the Facebook SDK's AccessToken: there is never a current one here.
namespace Facebook.Unity {
	public class AccessToken {
		public static AccessToken CurrentAccessToken { get { return null; } }

		public string TokenString { get; }
	}
}
