using UnityEngine;
using BrivaVia;
using Google2u;

public class TokenSetUtil : MonoBehaviour
{
	public Tokens.rowIds GetRandomToken(int maxLvl)
	{
		var tokenvals = System.Enum.GetValues(typeof(Tokens.rowIds));
		Tokens.rowIds selectedtoken;
		TokensRow selectedtokendata;
		WeightedRandom<Tokens.rowIds> tokenPack = new WeightedRandom<Tokens.rowIds>();

		for(int i=0;i<tokenvals.Length;i++)
		{
			var curToken = (Tokens.rowIds)tokenvals.GetValue(i);
			var data = Tokens.Instance.GetRow(curToken);
			// Unique tokens never enter the pool, so this method cannot return them.
			if(!data._Unique)
				tokenPack.AddWeight(curToken,data._Weight);
		}

		int rep = 0;
		do{
			selectedtoken = tokenPack.Next();
			selectedtokendata = Tokens.Instance.GetRow(selectedtoken);	
			rep++;
			// A draw is kept only if its level fits both maxLvl and the token's own _MaxLvl;
			// otherwise another draw is made.
			if(selectedtokendata._Lvl <= maxLvl && 
				selectedtokendata._Lvl<=selectedtokendata._MaxLvl)
				break;

		}while(rep<5000);

		// Once 5000 draws are reached, POWER_0 is returned without checking its level.
		if(rep>=5000)
		{
			selectedtoken = Tokens.rowIds.POWER_0;
			Debug.LogWarning("Out of tries. Can not select appropriate token.");
		}

		return selectedtoken;
	}
	
}
