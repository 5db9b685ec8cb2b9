// Stands in for Anti-Cheat Toolkit's ObscuredBool: a bool kept as 0/1 XORed with the crypto key it was made under.
namespace CodeStage.AntiCheat.ObscuredTypes {
	public struct ObscuredBool {
		private static int cryptoKey = 215;
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredBool(bool value) {
			currentCryptoKey = cryptoKey;
			hiddenValue = (value ? 1 : 0) ^ cryptoKey;
		}

		// Values made from now on use newKey.
		public static void SetNewCryptoKey(int newKey) {
			cryptoKey = newKey;
		}

		public static implicit operator ObscuredBool(bool value) {
			return new ObscuredBool(value);
		}

		public static implicit operator bool(ObscuredBool value) {
			return (value.hiddenValue ^ value.currentCryptoKey) != 0;
		}

		public override string ToString() {
			return ((bool)this).ToString();
		}
	}
}
