using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// The token table, one row per token type and level ("TYPE_LVL"), kept as text cells given to
	/// TokensRow's constructor; rows are in rowIds order.
	/// </summary>
	public class Tokens
	{
		public enum rowIds { POWER_0, PUNCH_0, POWER_2, MIGHT_2, ENDURANCE_2, STURDINESS_2, ARMOR_2, THORNS_2, SWIFTNESS_2, DEXTERITY_2 }

		// ID, Type, Unique, Weight, Lvl, MaxLvl, HPAdd, HPMult, DmgAdd, DmgMult, InitiativeAdd,
		// InitiativeMult, ArmorAdd, ThornsAdd
		private static readonly string[] cells =
		{
			"POWER_0,POWER,false,1,0,2,0,1,1,1,0,1,0,0",
			"PUNCH_0,PUNCH,true,1,0,0,0,1,3,1,0,1,0,0",
			"POWER_2,POWER,false,1,2,2,0,1,3,1,0,1,0,0",
			"MIGHT_2,MIGHT,false,1,2,2,0,1,0,1.3,0,1,0,0",
			"ENDURANCE_2,ENDURANCE,false,1,2,2,6,1,0,1,0,1,0,0",
			"STURDINESS_2,STURDINESS,false,1,2,2,0,1.3,0,1,0,1,0,0",
			"ARMOR_2,ARMOR,false,0.5,2,2,0,1,0,1,0,1,2,0",
			"THORNS_2,THORNS,false,0.5,2,2,0,1,0,1,0,1,0,2",
			"SWIFTNESS_2,SWIFTNESS,false,0.5,2,2,0,1,0,1,3,1,0,0",
			"DEXTERITY_2,DEXTERITY,false,0.5,2,2,0,1,0,1,0,1.3,0,0"
		};

		private static readonly Tokens instance = new Tokens();
		public static Tokens Instance { get { return instance; } }

		private readonly List<TokensRow> rows = new List<TokensRow>();

		private Tokens()
		{
			foreach (string line in cells)
			{
				rows.Add((TokensRow)Activator.CreateInstance(typeof(TokensRow), line.Split(',')));
			}
		}

		public TokensRow GetRow(rowIds rowID)
		{
			return rows[(int)rowID];
		}
	}
}
