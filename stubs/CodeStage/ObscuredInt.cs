// Stands in for Anti-Cheat Toolkit's ObscuredInt: an int kept XORed with the crypto key it was made under.
namespace CodeStage.AntiCheat.ObscuredTypes {
	public struct ObscuredInt {
		private static int cryptoKey = 444444;
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredInt(int value) {
			currentCryptoKey = cryptoKey;
			hiddenValue = value ^ cryptoKey;
		}

		// Values made from now on use newKey.
		public static void SetNewCryptoKey(int newKey) {
			cryptoKey = newKey;
		}

		public static implicit operator ObscuredInt(int value) {
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value) {
			return value.hiddenValue ^ value.currentCryptoKey;
		}

		public override string ToString() {
			return ((int)this).ToString();
		}
	}
}
