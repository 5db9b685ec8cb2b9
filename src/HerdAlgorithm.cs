/*
 * Builds an enemy group from eight NECROMANCER cards and returns whatever GangAlgorithm.CreateGang
 * makes of them. Each card gets a value from Random.Range(1, 3), which for integers is 1 or 2, and
 * five tokens from GetRandomTokens. The tokens come from one static weighted table that the first
 * GetRandomTokens call builds and every later call reuses.
 */
using BrivaVia;
using System.Collections.Generic;
using UnityEngine;

public class HerdAlgorithm : MonoBehaviour
{
	/// <summary>
	/// Static, so every herd shares it; it stays null until the first GetRandomTokens call fills
	/// it.
	/// </summary>
	private static WeightedRandom<TokenDefinition> wRand = null;

	public static List<CardDefinition> CreateHerd()
	{
		return GangAlgorithm.CreateGang(GetRandomInputCards());
    }

	private static List<CardDefinition> GetRandomInputCards()
    {
        return new List<CardDefinition>
        {
			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens()),
			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens()),
			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens()),
			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens()),

			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens()),
			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens()),
			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens()),
			CardDefinition.FromData("NECROMANCER", Random.Range(1, 3), GetRandomTokens())
        };
	}

	private static TokenDefinition[] GetRandomTokens()
    {
		// The table is built once: the first four tokens get weight 1.0 and the last four 0.5, all
		// at the same value 2.
		if (wRand == null)
		{
			var powerToken = TokenDefinition.FromData("POWER", 2);
			var mightToken = TokenDefinition.FromData("MIGHT", 2);
			var enduranceToken = TokenDefinition.FromData("ENDURANCE", 2);
			var sturdinessToken = TokenDefinition.FromData("STURDINESS", 2);
			var armorToken = TokenDefinition.FromData("ARMOR", 2);
			var thornsToken = TokenDefinition.FromData("THORNS", 2);
			var swiftnessToken = TokenDefinition.FromData("SWIFTNESS", 2);
			var dexterityToken = TokenDefinition.FromData("DEXTERITY", 2);

			wRand = new WeightedRandom<TokenDefinition>();

			wRand.AddWeight(powerToken, 1.0f);
			wRand.AddWeight(mightToken, 1.0f);
			wRand.AddWeight(enduranceToken, 1.0f);
			wRand.AddWeight(sturdinessToken, 1.0f);

			wRand.AddWeight(armorToken, 0.5f);
			wRand.AddWeight(thornsToken, 0.5f);
			wRand.AddWeight(swiftnessToken, 0.5f);
			wRand.AddWeight(dexterityToken, 0.5f);
		}

		var t = wRand.Next();
		// The first draw fills three slots, so every array holds at least three copies of one
		// token. The last two come from separate draws and may repeat it, e.g. POWER, POWER,
		// POWER, ARMOR, POWER.
		return new [] { t, t, t, wRand.Next(), wRand.Next() };
    }
}
