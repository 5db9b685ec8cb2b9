/*
 * Picks a random card id that is not unique, has the requested rarity and a level no higher than
 * maxLvl, by drawing ids at random with a retry limit.
 */
using UnityEngine;
using Google2u;

public class CardSetUtil : MonoBehaviour {

	// Use this for initialization
	public CardSetUtil () {
	
	}

	public Cards.rowIds GetRandomCard(CARD_RARITY rarity, int maxLvl){

		System.Array valuesArray = System.Enum.GetValues (typeof(Cards.rowIds));
		Cards.rowIds selectedRowID;
		CardsRow row;
		int count = 0;

		//Find random row
		do {
			selectedRowID = (Cards.rowIds)valuesArray.GetValue(Random.Range(0, valuesArray.Length));
			row = Cards.Instance.GetRow (selectedRowID);

			// Rarity is compared to the enum's name as a string.
			if (!row._Unique && 
			    row._Rarity.Equals (rarity.ToString ()) &&
			    row._Lvl <= maxLvl)
			{
				break;
			}
			count++;
		} while (count<5000);

		// Reaching 5000 means no draw matched, so RAT_0 is returned whatever its rarity or level.
		if (count >= 5000) {
			Debug.LogWarning ("Out of tries. Can not select appropriate card.");
			selectedRowID = Cards.rowIds.RAT_0;
		}

		return selectedRowID;
	}
}
