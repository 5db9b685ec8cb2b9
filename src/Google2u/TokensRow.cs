using System;
using System.Globalization;

namespace Google2u
{
	/// <summary>
	/// One row of the token table, built from its text cells (the columns the game reads).
	/// </summary>
	[Serializable]
	public class TokensRow : IGoogle2uRow
	{
		public string _Type;
		public bool _Unique;
		public float _Weight;
		public int _Lvl;
		public int _MaxLvl;
		public int _HPAdd;
		public float _HPMult;
		public int _DmgAdd;
		public float _DmgMult;
		public int _InitiativeAdd;
		public float _InitiativeMult;
		public int _ArmorAdd;
		public int _ThornsAdd;

		public TokensRow(string __ID, string __Type, string __Unique, string __Weight, string __Lvl, string __MaxLvl,
			string __HPAdd, string __HPMult, string __DmgAdd, string __DmgMult, string __InitiativeAdd,
			string __InitiativeMult, string __ArmorAdd, string __ThornsAdd)
		{
			_Type = __Type.Trim();
			_Unique = bool.Parse(__Unique);
			_Weight = float.Parse(__Weight, CultureInfo.InvariantCulture);
			_Lvl = int.Parse(__Lvl);
			_MaxLvl = int.Parse(__MaxLvl);
			_HPAdd = int.Parse(__HPAdd);
			_HPMult = float.Parse(__HPMult, CultureInfo.InvariantCulture);
			_DmgAdd = int.Parse(__DmgAdd);
			_DmgMult = float.Parse(__DmgMult, CultureInfo.InvariantCulture);
			_InitiativeAdd = int.Parse(__InitiativeAdd);
			_InitiativeMult = float.Parse(__InitiativeMult, CultureInfo.InvariantCulture);
			_ArmorAdd = int.Parse(__ArmorAdd);
			_ThornsAdd = int.Parse(__ThornsAdd);
		}
	}
}
