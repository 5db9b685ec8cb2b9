// Stands in for I2 Localization's Localize: the translation being applied, which OnLocalization handlers edit.
namespace I2.Loc {
	public class Localize {
		public static string MainTranslation;
	}
}
