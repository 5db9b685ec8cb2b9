// Stands in for Anti-Cheat Toolkit's ObscuredFloat: a float's bit pattern kept XORed with the crypto key it was made under.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public struct ObscuredFloat {
		private static int cryptoKey = 230887;
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredFloat(float value) {
			currentCryptoKey = cryptoKey;
			hiddenValue = BitConverter.SingleToInt32Bits(value) ^ cryptoKey;
		}

		// Values made from now on use newKey.
		public static void SetNewCryptoKey(int newKey) {
			cryptoKey = newKey;
		}

		public static implicit operator ObscuredFloat(float value) {
			return new ObscuredFloat(value);
		}

		public static implicit operator float(ObscuredFloat value) {
			return BitConverter.Int32BitsToSingle(value.hiddenValue ^ value.currentCryptoKey);
		}

		public override string ToString() {
			return ((float)this).ToString();
		}
	}
}
