/*
 * Draws a random token id from the Tokens table, weighted by each non-unique row's weight,
 * redrawing until the row fits the level limits.
 */
using UnityEngine;
using BrivaVia;
using Google2u;

public class TokenSetUtil : MonoBehaviour
{
	public Tokens.rowIds GetRandomToken(int maxLvl)
	{
		var tokenValues = System.Enum.GetValues(typeof(Tokens.rowIds));
		Tokens.rowIds selectedToken;
		TokensRow selectedTokenData;
		WeightedRandom<Tokens.rowIds> tokenPack = new WeightedRandom<Tokens.rowIds>();

		for(int i=0;i<tokenValues.Length;i++)
		{
			var curToken = (Tokens.rowIds)tokenValues.GetValue(i);
			var data = Tokens.Instance.GetRow(curToken);
			// Unique rows never enter the pool, so they are never returned, except through the
			// fallback below.
			if(!data._Unique)
				tokenPack.AddWeight(curToken,data._Weight);
		}

		int rep = 0;
		do{
			selectedToken = tokenPack.Next();
			selectedTokenData = Tokens.Instance.GetRow(selectedToken);	
			rep++;
			// A draw with maxLvl 2 and a row _Lvl of 3 is rejected and redrawn.
			if(selectedTokenData._Lvl <= maxLvl && 
				selectedTokenData._Lvl<=selectedTokenData._MaxLvl)
				break;

		}while(rep<5000);

		// When the count reaches 5000, POWER_0 is returned instead.
		if(rep>=5000)
		{
			selectedToken = Tokens.rowIds.POWER_0;
			Debug.LogWarning("Out of tries. Can not select appropriate token.");
		}

		return selectedToken;
	}
	
}
