/*
 * Holds one row of a card table as typed fields, built from the row's raw cell texts and read back
 * as text. The constructor takes one string per column. It trims the text columns and parses the
 * rest as int, bool or float. A cell that fails to parse is logged through Debug.LogError and its
 * field keeps its default, and construction goes on. After construction the row can be read in
 * three ways that share one column order: by position through GetStringDataByIndex or the indexer,
 * by column name through GetStringData, and all at once through ToString. Length gives the number
 * of positions, so callers can loop over the row.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System;

namespace Google2u{
	/// <summary>
	/// Lets Unity serialize the public fields of a row when the row is held in a serialized field
	/// or list.
	/// </summary>
	[Serializable]
	public class CardsRow
	: IGoogle2uRow
	{
		/// <summary>
		/// The 52 public fields below run in column order, and that same order gives each field its
		/// position 0 to 51 in GetStringDataByIndex and its place in ToString. Adding a column
		/// therefore needs a field, a constructor argument, a parse step, a case in both switches,
		/// a ToString line and a new Length.
		/// </summary>
		public string _Type;
		public string _Rarity;
		/// <summary>
		/// Read from text such as "True" or "false"; when the cell does not parse, this stays
		/// false, the default for bool.
		/// </summary>
		public bool _Unique;
		/// <summary>
		/// Like every int field here, this stays 0 when its cell does not parse, so a 0 alone
		/// cannot tell a bad cell from a real zero.
		/// </summary>
		public int _Lvl;
		public int _MaxLvl;
		public int _MergePrice;
		public int _DisenchantPrice;
		public string _EvolveInto;
		public int _TokenSlots;
		public int _HP;
		public int _Damage;
		public int _Initiative;
		public int _AttackCount;
		public string _AttackType;
		public bool _Taunt;
		public bool _IgnoresTaunt;
		/// <summary>
		/// Like _CrazyModeHP and _Ability_HitPercTarget, this float is read with '.' as the decimal
		/// point, and a bad cell leaves it at 0.
		/// </summary>
		public float _BreakTauntProbability;
		public int _Armor;
		public int _Shield;
		public bool _IgnoresShield;
		public string _Rebirth;
		public int _LifeLeech;
		public int _Thorns;
		public float _CrazyModeHP;
		public int _CrazyModeAddArmor;
		public int _CrazyModeAddDmg;
		public bool _CrazyModeGainsTaunt;
		/// <summary>
		/// This and the Ability_ int fields after it follow the same int parse rule as _Lvl, so a
		/// blank cell leaves 0.
		/// </summary>
		public int _Ability_Cooldown;
		public string _Ability_Sprite;
		public int _Ability_HealSelf;
		public int _Ability_HealRnd;
		public int _Ability_HealAll;
		public int _Ability_HitTarget;
		public int _Ability_HitRnd;
		public int _Ability_HitWeakest;
		public int _Ability_HitAll;
		public int _Ability_AddDmgSelf;
		public int _Ability_AddDmgRnd;
		public int _Ability_AddDmgAll;
		public int _Ability_SubDmgTarget;
		public int _Ability_SubDmgRnd;
		public int _Ability_SubDmgAll;
		public int _Ability_AddArmorSelf;
		public int _Ability_AddArmorRnd;
		public int _Ability_AddArmorAll;
		/// <summary>
		/// The one float among the Ability_ fields, parsed with the invariant culture like the
		/// other two floats.
		/// </summary>
		public float _Ability_HitPercTarget;
		public bool _Ability_Consume;
		public bool _Ability_InstaKillTarget;
		public bool _Ability_InstaKillRandom;
		public int _Ability_StunTarget;
		public int _Ability_StunRandom;
		public int _Ability_StunAll;

		private static Dictionary<string, int> pk = null;

		/// <summary>
		/// Builds the row from one string per sheet column, in the same order as the fields. The
		/// first argument, __ID, is accepted but stored in no field, so a row only holds its data
		/// columns. The text columns must not be null, since Trim is called on them. A null in a
		/// number or bool column just fails to parse and is logged.
		/// </summary>
		public CardsRow(
		string __ID,
		string __Type,
		string __Rarity,
		string __Unique,
		string __Lvl,
		string __MaxLvl,
		string __MergePrice,
		string __DisenchantPrice,
		string __EvolveInto,
		string __TokenSlots,
		string __HP,
		string __Damage,
		string __Initiative,
		string __AttackCount,
		string __AttackType,
		string __Taunt,
		string __IgnoresTaunt,
		string __BreakTauntProbability,
		string __Armor,
		string __Shield,
		string __IgnoresShield,
		string __Rebirth,
		string __LifeLeech,
		string __Thorns,
		string __CrazyModeHP,
		string __CrazyModeAddArmor,
		string __CrazyModeAddDmg,
		string __CrazyModeGainsTaunt,
		string __Ability_Cooldown,
		string __Ability_Sprite,
		string __Ability_HealSelf,
		string __Ability_HealRnd,
		string __Ability_HealAll,
		string __Ability_HitTarget,
		string __Ability_HitRnd,
		string __Ability_HitWeakest,
		string __Ability_HitAll,
		string __Ability_AddDmgSelf,
		string __Ability_AddDmgRnd,
		string __Ability_AddDmgAll,
		string __Ability_SubDmgTarget,
		string __Ability_SubDmgRnd,
		string __Ability_SubDmgAll,
		string __Ability_AddArmorSelf,
		string __Ability_AddArmorRnd,
		string __Ability_AddArmorAll,
		string __Ability_HitPercTarget,
		string __Ability_Consume,
		string __Ability_InstaKillTarget,
		string __Ability_InstaKillRandom,
		string __Ability_StunTarget,
		string __Ability_StunRandom,
		string __Ability_StunAll)
		{
			 // Text columns are only trimmed, not checked, so "  abc " becomes "abc" and an empty
			 // cell becomes an empty string; a null argument here throws NullReferenceException
			 // before any later field is set.
			 _Type = __Type.Trim();
			 _Rarity = __Rarity.Trim();
		bool a_Unique;
		// bool.TryParse accepts "true" or "false" in any letter case with surrounding spaces, so "
		// TRUE " gives true, while "1", "yes" or an empty cell fail.
		if (bool.TryParse(__Unique, out a_Unique)){
			 _Unique = a_Unique;
		}
		else{
			// A failed parse only logs; the field keeps its default and the constructor goes on
			// with the next column, so one bad cell does not abort the row.
			Debug.LogError("Failed To Convert _Unique string: "+__Unique+" to bool");
		}
		int a_Lvl;
		// int.TryParse here uses the current culture and integer style. "12" and " -3 " parse.
		// "2.5", "1,000", an empty cell or a value past int range such as "3000000000" fail and
		// leave _Lvl at 0.
		if (int.TryParse(__Lvl, out a_Lvl)){
			 _Lvl = a_Lvl;
		}
		else{
			Debug.LogError("Failed To Convert _Lvl string: "+__Lvl+" to int");
		}
		int a_MaxLvl;
		if (int.TryParse(__MaxLvl, out a_MaxLvl)){
			 _MaxLvl = a_MaxLvl;
		}
		else{
			Debug.LogError("Failed To Convert _MaxLvl string: "+__MaxLvl+" to int");
		}
		int a_MergePrice;
		if (int.TryParse(__MergePrice, out a_MergePrice)){
			 _MergePrice = a_MergePrice;
		}
		else{
			Debug.LogError("Failed To Convert _MergePrice string: "+__MergePrice+" to int");
		}
		int a_DisenchantPrice;
		if (int.TryParse(__DisenchantPrice, out a_DisenchantPrice)){
			 _DisenchantPrice = a_DisenchantPrice;
		}
		else{
			Debug.LogError("Failed To Convert _DisenchantPrice string: "+__DisenchantPrice+" to int");
		}
			 // Trimmed like _Type; the text is kept as it is and not checked against any other
			 // row.
			 _EvolveInto = __EvolveInto.Trim();
		int a_TokenSlots;
		if (int.TryParse(__TokenSlots, out a_TokenSlots)){
			 _TokenSlots = a_TokenSlots;
		}
		else{
			Debug.LogError("Failed To Convert _TokenSlots string: "+__TokenSlots+" to int");
		}
		int a_HP;
		if (int.TryParse(__HP, out a_HP)){
			 _HP = a_HP;
		}
		else{
			Debug.LogError("Failed To Convert _HP string: "+__HP+" to int");
		}
		int a_Damage;
		if (int.TryParse(__Damage, out a_Damage)){
			 _Damage = a_Damage;
		}
		else{
			Debug.LogError("Failed To Convert _Damage string: "+__Damage+" to int");
		}
		int a_Initiative;
		if (int.TryParse(__Initiative, out a_Initiative)){
			 _Initiative = a_Initiative;
		}
		else{
			Debug.LogError("Failed To Convert _Initiative string: "+__Initiative+" to int");
		}
		int a_AttackCount;
		if (int.TryParse(__AttackCount, out a_AttackCount)){
			 _AttackCount = a_AttackCount;
		}
		else{
			Debug.LogError("Failed To Convert _AttackCount string: "+__AttackCount+" to int");
		}
			 // _AttackType is kept as trimmed text, and nothing here limits it to a set of values.
			 _AttackType = __AttackType.Trim();
		bool a_Taunt;
		if (bool.TryParse(__Taunt, out a_Taunt)){
			 _Taunt = a_Taunt;
		}
		else{
			Debug.LogError("Failed To Convert _Taunt string: "+__Taunt+" to bool");
		}
		bool a_IgnoresTaunt;
		if (bool.TryParse(__IgnoresTaunt, out a_IgnoresTaunt)){
			 _IgnoresTaunt = a_IgnoresTaunt;
		}
		else{
			Debug.LogError("Failed To Convert _IgnoresTaunt string: "+__IgnoresTaunt+" to bool");
		}
		float a_BreakTauntProbability;
		// The table writes decimals with '.', so they are read that way whatever the device's
		// culture. The same applies to _CrazyModeHP and _Ability_HitPercTarget.
		if (float.TryParse(__BreakTauntProbability, NumberStyles.Float, CultureInfo.InvariantCulture, out a_BreakTauntProbability)){
			 _BreakTauntProbability = a_BreakTauntProbability;
		}
		else{
			Debug.LogError("Failed To Convert _BreakTauntProbability string: "+__BreakTauntProbability+" to float");
		}
		int a_Armor;
		if (int.TryParse(__Armor, out a_Armor)){
			 _Armor = a_Armor;
		}
		else{
			Debug.LogError("Failed To Convert _Armor string: "+__Armor+" to int");
		}
		int a_Shield;
		if (int.TryParse(__Shield, out a_Shield)){
			 _Shield = a_Shield;
		}
		else{
			Debug.LogError("Failed To Convert _Shield string: "+__Shield+" to int");
		}
		bool a_IgnoresShield;
		if (bool.TryParse(__IgnoresShield, out a_IgnoresShield)){
			 _IgnoresShield = a_IgnoresShield;
		}
		else{
			Debug.LogError("Failed To Convert _IgnoresShield string: "+__IgnoresShield+" to bool");
		}
			 // _Rebirth is text, trimmed like the other string columns and not parsed further.
			 _Rebirth = __Rebirth.Trim();
		int a_LifeLeech;
		if (int.TryParse(__LifeLeech, out a_LifeLeech)){
			 _LifeLeech = a_LifeLeech;
		}
		else{
			Debug.LogError("Failed To Convert _LifeLeech string: "+__LifeLeech+" to int");
		}
		int a_Thorns;
		if (int.TryParse(__Thorns, out a_Thorns)){
			 _Thorns = a_Thorns;
		}
		else{
			Debug.LogError("Failed To Convert _Thorns string: "+__Thorns+" to int");
		}
		float a_CrazyModeHP;
		// Parsed the same culture-independent way as _BreakTauntProbability, so the same cell text
		// gives the same value on every device.
		if (float.TryParse(__CrazyModeHP, NumberStyles.Float, CultureInfo.InvariantCulture, out a_CrazyModeHP)){
			 _CrazyModeHP = a_CrazyModeHP;
		}
		else{
			Debug.LogError("Failed To Convert _CrazyModeHP string: "+__CrazyModeHP+" to float");
		}
		int a_CrazyModeAddArmor;
		if (int.TryParse(__CrazyModeAddArmor, out a_CrazyModeAddArmor)){
			 _CrazyModeAddArmor = a_CrazyModeAddArmor;
		}
		else{
			Debug.LogError("Failed To Convert _CrazyModeAddArmor string: "+__CrazyModeAddArmor+" to int");
		}
		int a_CrazyModeAddDmg;
		if (int.TryParse(__CrazyModeAddDmg, out a_CrazyModeAddDmg)){
			 _CrazyModeAddDmg = a_CrazyModeAddDmg;
		}
		else{
			Debug.LogError("Failed To Convert _CrazyModeAddDmg string: "+__CrazyModeAddDmg+" to int");
		}
		bool a_CrazyModeGainsTaunt;
		if (bool.TryParse(__CrazyModeGainsTaunt, out a_CrazyModeGainsTaunt)){
			 _CrazyModeGainsTaunt = a_CrazyModeGainsTaunt;
		}
		else{
			Debug.LogError("Failed To Convert _CrazyModeGainsTaunt string: "+__CrazyModeGainsTaunt+" to bool");
		}
		int a_Ability_Cooldown;
		if (int.TryParse(__Ability_Cooldown, out a_Ability_Cooldown)){
			 _Ability_Cooldown = a_Ability_Cooldown;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_Cooldown string: "+__Ability_Cooldown+" to int");
		}
			 // The sprite column is only trimmed; no asset is looked up while the row is built.
			 _Ability_Sprite = __Ability_Sprite.Trim();
		int a_Ability_HealSelf;
		if (int.TryParse(__Ability_HealSelf, out a_Ability_HealSelf)){
			 _Ability_HealSelf = a_Ability_HealSelf;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HealSelf string: "+__Ability_HealSelf+" to int");
		}
		int a_Ability_HealRnd;
		if (int.TryParse(__Ability_HealRnd, out a_Ability_HealRnd)){
			 _Ability_HealRnd = a_Ability_HealRnd;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HealRnd string: "+__Ability_HealRnd+" to int");
		}
		int a_Ability_HealAll;
		if (int.TryParse(__Ability_HealAll, out a_Ability_HealAll)){
			 _Ability_HealAll = a_Ability_HealAll;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HealAll string: "+__Ability_HealAll+" to int");
		}
		int a_Ability_HitTarget;
		if (int.TryParse(__Ability_HitTarget, out a_Ability_HitTarget)){
			 _Ability_HitTarget = a_Ability_HitTarget;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HitTarget string: "+__Ability_HitTarget+" to int");
		}
		int a_Ability_HitRnd;
		if (int.TryParse(__Ability_HitRnd, out a_Ability_HitRnd)){
			 _Ability_HitRnd = a_Ability_HitRnd;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HitRnd string: "+__Ability_HitRnd+" to int");
		}
		int a_Ability_HitWeakest;
		if (int.TryParse(__Ability_HitWeakest, out a_Ability_HitWeakest)){
			 _Ability_HitWeakest = a_Ability_HitWeakest;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HitWeakest string: "+__Ability_HitWeakest+" to int");
		}
		int a_Ability_HitAll;
		if (int.TryParse(__Ability_HitAll, out a_Ability_HitAll)){
			 _Ability_HitAll = a_Ability_HitAll;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HitAll string: "+__Ability_HitAll+" to int");
		}
		int a_Ability_AddDmgSelf;
		if (int.TryParse(__Ability_AddDmgSelf, out a_Ability_AddDmgSelf)){
			 _Ability_AddDmgSelf = a_Ability_AddDmgSelf;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_AddDmgSelf string: "+__Ability_AddDmgSelf+" to int");
		}
		int a_Ability_AddDmgRnd;
		if (int.TryParse(__Ability_AddDmgRnd, out a_Ability_AddDmgRnd)){
			 _Ability_AddDmgRnd = a_Ability_AddDmgRnd;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_AddDmgRnd string: "+__Ability_AddDmgRnd+" to int");
		}
		int a_Ability_AddDmgAll;
		if (int.TryParse(__Ability_AddDmgAll, out a_Ability_AddDmgAll)){
			 _Ability_AddDmgAll = a_Ability_AddDmgAll;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_AddDmgAll string: "+__Ability_AddDmgAll+" to int");
		}
		int a_Ability_SubDmgTarget;
		if (int.TryParse(__Ability_SubDmgTarget, out a_Ability_SubDmgTarget)){
			 _Ability_SubDmgTarget = a_Ability_SubDmgTarget;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_SubDmgTarget string: "+__Ability_SubDmgTarget+" to int");
		}
		int a_Ability_SubDmgRnd;
		if (int.TryParse(__Ability_SubDmgRnd, out a_Ability_SubDmgRnd)){
			 _Ability_SubDmgRnd = a_Ability_SubDmgRnd;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_SubDmgRnd string: "+__Ability_SubDmgRnd+" to int");
		}
		int a_Ability_SubDmgAll;
		if (int.TryParse(__Ability_SubDmgAll, out a_Ability_SubDmgAll)){
			 _Ability_SubDmgAll = a_Ability_SubDmgAll;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_SubDmgAll string: "+__Ability_SubDmgAll+" to int");
		}
		int a_Ability_AddArmorSelf;
		if (int.TryParse(__Ability_AddArmorSelf, out a_Ability_AddArmorSelf)){
			 _Ability_AddArmorSelf = a_Ability_AddArmorSelf;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_AddArmorSelf string: "+__Ability_AddArmorSelf+" to int");
		}
		int a_Ability_AddArmorRnd;
		if (int.TryParse(__Ability_AddArmorRnd, out a_Ability_AddArmorRnd)){
			 _Ability_AddArmorRnd = a_Ability_AddArmorRnd;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_AddArmorRnd string: "+__Ability_AddArmorRnd+" to int");
		}
		int a_Ability_AddArmorAll;
		if (int.TryParse(__Ability_AddArmorAll, out a_Ability_AddArmorAll)){
			 _Ability_AddArmorAll = a_Ability_AddArmorAll;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_AddArmorAll string: "+__Ability_AddArmorAll+" to int");
		}
		float a_Ability_HitPercTarget;
		// Last of the three float columns; a cell such as "0.5" gives 0.5 here whatever the device
		// culture.
		if (float.TryParse(__Ability_HitPercTarget, NumberStyles.Float, CultureInfo.InvariantCulture, out a_Ability_HitPercTarget)){
			 _Ability_HitPercTarget = a_Ability_HitPercTarget;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_HitPercTarget string: "+__Ability_HitPercTarget+" to float");
		}
		bool a_Ability_Consume;
		if (bool.TryParse(__Ability_Consume, out a_Ability_Consume)){
			 _Ability_Consume = a_Ability_Consume;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_Consume string: "+__Ability_Consume+" to bool");
		}
		bool a_Ability_InstaKillTarget;
		if (bool.TryParse(__Ability_InstaKillTarget, out a_Ability_InstaKillTarget)){
			 _Ability_InstaKillTarget = a_Ability_InstaKillTarget;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_InstaKillTarget string: "+__Ability_InstaKillTarget+" to bool");
		}
		bool a_Ability_InstaKillRandom;
		if (bool.TryParse(__Ability_InstaKillRandom, out a_Ability_InstaKillRandom)){
			 _Ability_InstaKillRandom = a_Ability_InstaKillRandom;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_InstaKillRandom string: "+__Ability_InstaKillRandom+" to bool");
		}
		int a_Ability_StunTarget;
		if (int.TryParse(__Ability_StunTarget, out a_Ability_StunTarget)){
			 _Ability_StunTarget = a_Ability_StunTarget;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_StunTarget string: "+__Ability_StunTarget+" to int");
		}
		int a_Ability_StunRandom;
		if (int.TryParse(__Ability_StunRandom, out a_Ability_StunRandom)){
			 _Ability_StunRandom = a_Ability_StunRandom;
		}
		else{
			Debug.LogError("Failed To Convert _Ability_StunRandom string: "+__Ability_StunRandom+" to int");
		}
		int a_Ability_StunAll;
		if (int.TryParse(__Ability_StunAll, out a_Ability_StunAll)){
			 _Ability_StunAll = a_Ability_StunAll;
		}
		else{
			// The last column. After it, every field holds either its parsed value or its default,
			// and the instance is complete.
			Debug.LogError("Failed To Convert _Ability_StunAll string: "+__Ability_StunAll+" to int");
		}
		}

		/// <summary>
		/// Counts the 52 data columns, positions 0 to 51 in GetStringDataByIndex. The __ID argument
		/// is not among them, so a loop from 0 to Length - 1 visits every field once.
		/// </summary>
		public int Length {
			get {return 52;}
		}

		/// <summary>
		/// Read-only and forwards to GetStringDataByIndex, so row[3] equals
		/// GetStringDataByIndex(3), the text of _Lvl.
		/// </summary>
		public string this[int i] {get{return GetStringDataByIndex(i);}}

		/// <summary>
		/// Returns the field at a column position as text, in the same order as the fields and the
		/// constructor arguments after __ID. Strings come back as stored, ints and floats through
		/// their own ToString, and bools as "True" or "False", which bool.TryParse can read back.
		/// </summary>
		public string GetStringDataByIndex(int index){
			string Data = string.Empty;
			// Position 0 is _Type, not an id, because the id is not kept; position 9, for example,
			// gives _HP.
			switch(index){
				case 0: 
					Data = _Type.ToString(); 
				break;
				case 1: 
					Data = _Rarity.ToString(); 
				break;
				case 2: 
					Data = _Unique.ToString(); 
				break;
				case 3: 
					Data = _Lvl.ToString(); 
				break;
				case 4: 
					Data = _MaxLvl.ToString(); 
				break;
				case 5: 
					Data = _MergePrice.ToString(); 
				break;
				case 6: 
					Data = _DisenchantPrice.ToString(); 
				break;
				case 7: 
					Data = _EvolveInto.ToString(); 
				break;
				case 8: 
					Data = _TokenSlots.ToString(); 
				break;
				case 9: 
					Data = _HP.ToString(); 
				break;
				case 10: 
					Data = _Damage.ToString(); 
				break;
				case 11: 
					Data = _Initiative.ToString(); 
				break;
				case 12: 
					Data = _AttackCount.ToString(); 
				break;
				case 13: 
					Data = _AttackType.ToString(); 
				break;
				case 14: 
					Data = _Taunt.ToString(); 
				break;
				case 15: 
					Data = _IgnoresTaunt.ToString(); 
				break;
				case 16: 
					// Float fields format with the current culture, while they were parsed with
					// the invariant one, so 0.25 can come back as "0,25" on a device whose culture
					// uses a comma.
					Data = _BreakTauntProbability.ToString(); 
				break;
				case 17: 
					Data = _Armor.ToString(); 
				break;
				case 18: 
					Data = _Shield.ToString(); 
				break;
				case 19: 
					Data = _IgnoresShield.ToString(); 
				break;
				case 20: 
					Data = _Rebirth.ToString(); 
				break;
				case 21: 
					Data = _LifeLeech.ToString(); 
				break;
				case 22: 
					Data = _Thorns.ToString(); 
				break;
				case 23: 
					Data = _CrazyModeHP.ToString(); 
				break;
				case 24: 
					Data = _CrazyModeAddArmor.ToString(); 
				break;
				case 25: 
					Data = _CrazyModeAddDmg.ToString(); 
				break;
				case 26: 
					Data = _CrazyModeGainsTaunt.ToString(); 
				break;
				case 27: 
					Data = _Ability_Cooldown.ToString(); 
				break;
				case 28: 
					Data = _Ability_Sprite.ToString(); 
				break;
				case 29: 
					Data = _Ability_HealSelf.ToString(); 
				break;
				case 30: 
					Data = _Ability_HealRnd.ToString(); 
				break;
				case 31: 
					Data = _Ability_HealAll.ToString(); 
				break;
				case 32: 
					Data = _Ability_HitTarget.ToString(); 
				break;
				case 33: 
					Data = _Ability_HitRnd.ToString(); 
				break;
				case 34: 
					Data = _Ability_HitWeakest.ToString(); 
				break;
				case 35: 
					Data = _Ability_HitAll.ToString(); 
				break;
				case 36: 
					Data = _Ability_AddDmgSelf.ToString(); 
				break;
				case 37: 
					Data = _Ability_AddDmgRnd.ToString(); 
				break;
				case 38: 
					Data = _Ability_AddDmgAll.ToString(); 
				break;
				case 39: 
					Data = _Ability_SubDmgTarget.ToString(); 
				break;
				case 40: 
					Data = _Ability_SubDmgRnd.ToString(); 
				break;
				case 41: 
					Data = _Ability_SubDmgAll.ToString(); 
				break;
				case 42: 
					Data = _Ability_AddArmorSelf.ToString(); 
				break;
				case 43: 
					Data = _Ability_AddArmorRnd.ToString(); 
				break;
				case 44: 
					Data = _Ability_AddArmorAll.ToString(); 
				break;
				case 45: 
					Data = _Ability_HitPercTarget.ToString(); 
				break;
				case 46: 
					Data = _Ability_Consume.ToString(); 
				break;
				case 47: 
					Data = _Ability_InstaKillTarget.ToString(); 
				break;
				case 48: 
					Data = _Ability_InstaKillRandom.ToString(); 
				break;
				case 49: 
					Data = _Ability_StunTarget.ToString(); 
				break;
				case 50: 
					Data = _Ability_StunRandom.ToString(); 
				break;
				case 51: 
					Data = _Ability_StunAll.ToString(); 
				break;
				// Any index outside 0 to 51, negative included, falls through to here and yields
				// the empty string instead of an exception.
				default: break;
			}
			return Data;
		}


		/// <summary>
		/// The same lookup keyed by column name instead of position. The name is the field name
		/// without its leading underscore, for example "Ability_Cooldown" for _Ability_Cooldown.
		/// </summary>
		public string GetStringData(string colID){
			string Data = string.Empty;
			// A string switch compares exactly and case-sensitively, so "HP" matches but "hp" or "
			// HP" do not. A null colID matches no case and goes to default.
			switch(colID){
				case "Type": 
					Data = _Type.ToString(); 
				break;
				case "Rarity": 
					Data = _Rarity.ToString(); 
				break;
				case "Unique": 
					Data = _Unique.ToString(); 
				break;
				case "Lvl": 
					Data = _Lvl.ToString(); 
				break;
				case "MaxLvl": 
					Data = _MaxLvl.ToString(); 
				break;
				case "MergePrice": 
					Data = _MergePrice.ToString(); 
				break;
				case "DisenchantPrice": 
					Data = _DisenchantPrice.ToString(); 
				break;
				case "EvolveInto": 
					Data = _EvolveInto.ToString(); 
				break;
				case "TokenSlots": 
					Data = _TokenSlots.ToString(); 
				break;
				case "HP": 
					Data = _HP.ToString(); 
				break;
				case "Damage": 
					Data = _Damage.ToString(); 
				break;
				case "Initiative": 
					Data = _Initiative.ToString(); 
				break;
				case "AttackCount": 
					Data = _AttackCount.ToString(); 
				break;
				case "AttackType": 
					Data = _AttackType.ToString(); 
				break;
				case "Taunt": 
					Data = _Taunt.ToString(); 
				break;
				case "IgnoresTaunt": 
					Data = _IgnoresTaunt.ToString(); 
				break;
				case "BreakTauntProbability": 
					Data = _BreakTauntProbability.ToString(); 
				break;
				case "Armor": 
					Data = _Armor.ToString(); 
				break;
				case "Shield": 
					Data = _Shield.ToString(); 
				break;
				case "IgnoresShield": 
					Data = _IgnoresShield.ToString(); 
				break;
				case "Rebirth": 
					Data = _Rebirth.ToString(); 
				break;
				case "LifeLeech": 
					Data = _LifeLeech.ToString(); 
				break;
				case "Thorns": 
					Data = _Thorns.ToString(); 
				break;
				case "CrazyModeHP": 
					Data = _CrazyModeHP.ToString(); 
				break;
				case "CrazyModeAddArmor": 
					Data = _CrazyModeAddArmor.ToString(); 
				break;
				case "CrazyModeAddDmg": 
					Data = _CrazyModeAddDmg.ToString(); 
				break;
				case "CrazyModeGainsTaunt": 
					Data = _CrazyModeGainsTaunt.ToString(); 
				break;
				case "Ability_Cooldown": 
					Data = _Ability_Cooldown.ToString(); 
				break;
				case "Ability_Sprite": 
					Data = _Ability_Sprite.ToString(); 
				break;
				case "Ability_HealSelf": 
					Data = _Ability_HealSelf.ToString(); 
				break;
				case "Ability_HealRnd": 
					Data = _Ability_HealRnd.ToString(); 
				break;
				case "Ability_HealAll": 
					Data = _Ability_HealAll.ToString(); 
				break;
				case "Ability_HitTarget": 
					Data = _Ability_HitTarget.ToString(); 
				break;
				case "Ability_HitRnd": 
					Data = _Ability_HitRnd.ToString(); 
				break;
				case "Ability_HitWeakest": 
					Data = _Ability_HitWeakest.ToString(); 
				break;
				case "Ability_HitAll": 
					Data = _Ability_HitAll.ToString(); 
				break;
				case "Ability_AddDmgSelf": 
					Data = _Ability_AddDmgSelf.ToString(); 
				break;
				case "Ability_AddDmgRnd": 
					Data = _Ability_AddDmgRnd.ToString(); 
				break;
				case "Ability_AddDmgAll": 
					Data = _Ability_AddDmgAll.ToString(); 
				break;
				case "Ability_SubDmgTarget": 
					Data = _Ability_SubDmgTarget.ToString(); 
				break;
				case "Ability_SubDmgRnd": 
					Data = _Ability_SubDmgRnd.ToString(); 
				break;
				case "Ability_SubDmgAll": 
					Data = _Ability_SubDmgAll.ToString(); 
				break;
				case "Ability_AddArmorSelf": 
					Data = _Ability_AddArmorSelf.ToString(); 
				break;
				case "Ability_AddArmorRnd": 
					Data = _Ability_AddArmorRnd.ToString(); 
				break;
				case "Ability_AddArmorAll": 
					Data = _Ability_AddArmorAll.ToString(); 
				break;
				case "Ability_HitPercTarget": 
					Data = _Ability_HitPercTarget.ToString(); 
				break;
				case "Ability_Consume": 
					Data = _Ability_Consume.ToString(); 
				break;
				case "Ability_InstaKillTarget": 
					Data = _Ability_InstaKillTarget.ToString(); 
				break;
				case "Ability_InstaKillRandom": 
					Data = _Ability_InstaKillRandom.ToString(); 
				break;
				case "Ability_StunTarget": 
					Data = _Ability_StunTarget.ToString(); 
				break;
				case "Ability_StunRandom": 
					Data = _Ability_StunRandom.ToString(); 
				break;
				case "Ability_StunAll": 
					Data = _Ability_StunAll.ToString(); 
				break;
				// An unknown column name returns the empty string, which a caller cannot tell
				// apart from a text column holding an empty string.
				default: break;
			}
			return Data;
		}

		/// <summary>
		/// Lists every column as "{Name : value} " in field order, for logs and debugging. The id
		/// is absent, since the row does not keep it.
		/// </summary>
		public override string ToString(){
			string Data = string.Empty;
			// Each piece ends with a space, so a row begins "{Type : x} {Rarity : y} " and the
			// whole string ends with a space after the last brace.
			Data += "{Type : "+_Type.ToString() + "} ";
			Data += "{Rarity : "+_Rarity.ToString() + "} ";
			Data += "{Unique : "+_Unique.ToString() + "} ";
			Data += "{Lvl : "+_Lvl.ToString() + "} ";
			Data += "{MaxLvl : "+_MaxLvl.ToString() + "} ";
			Data += "{MergePrice : "+_MergePrice.ToString() + "} ";
			Data += "{DisenchantPrice : "+_DisenchantPrice.ToString() + "} ";
			Data += "{EvolveInto : "+_EvolveInto.ToString() + "} ";
			Data += "{TokenSlots : "+_TokenSlots.ToString() + "} ";
			Data += "{HP : "+_HP.ToString() + "} ";
			Data += "{Damage : "+_Damage.ToString() + "} ";
			Data += "{Initiative : "+_Initiative.ToString() + "} ";
			Data += "{AttackCount : "+_AttackCount.ToString() + "} ";
			Data += "{AttackType : "+_AttackType.ToString() + "} ";
			Data += "{Taunt : "+_Taunt.ToString() + "} ";
			Data += "{IgnoresTaunt : "+_IgnoresTaunt.ToString() + "} ";
			Data += "{BreakTauntProbability : "+_BreakTauntProbability.ToString() + "} ";
			Data += "{Armor : "+_Armor.ToString() + "} ";
			Data += "{Shield : "+_Shield.ToString() + "} ";
			Data += "{IgnoresShield : "+_IgnoresShield.ToString() + "} ";
			Data += "{Rebirth : "+_Rebirth.ToString() + "} ";
			Data += "{LifeLeech : "+_LifeLeech.ToString() + "} ";
			Data += "{Thorns : "+_Thorns.ToString() + "} ";
			// The floats here use current-culture formatting, the same as in the two lookup
			// methods.
			Data += "{CrazyModeHP : "+_CrazyModeHP.ToString() + "} ";
			Data += "{CrazyModeAddArmor : "+_CrazyModeAddArmor.ToString() + "} ";
			Data += "{CrazyModeAddDmg : "+_CrazyModeAddDmg.ToString() + "} ";
			Data += "{CrazyModeGainsTaunt : "+_CrazyModeGainsTaunt.ToString() + "} ";
			Data += "{Ability_Cooldown : "+_Ability_Cooldown.ToString() + "} ";
			Data += "{Ability_Sprite : "+_Ability_Sprite.ToString() + "} ";
			Data += "{Ability_HealSelf : "+_Ability_HealSelf.ToString() + "} ";
			Data += "{Ability_HealRnd : "+_Ability_HealRnd.ToString() + "} ";
			Data += "{Ability_HealAll : "+_Ability_HealAll.ToString() + "} ";
			Data += "{Ability_HitTarget : "+_Ability_HitTarget.ToString() + "} ";
			Data += "{Ability_HitRnd : "+_Ability_HitRnd.ToString() + "} ";
			Data += "{Ability_HitWeakest : "+_Ability_HitWeakest.ToString() + "} ";
			Data += "{Ability_HitAll : "+_Ability_HitAll.ToString() + "} ";
			Data += "{Ability_AddDmgSelf : "+_Ability_AddDmgSelf.ToString() + "} ";
			Data += "{Ability_AddDmgRnd : "+_Ability_AddDmgRnd.ToString() + "} ";
			Data += "{Ability_AddDmgAll : "+_Ability_AddDmgAll.ToString() + "} ";
			Data += "{Ability_SubDmgTarget : "+_Ability_SubDmgTarget.ToString() + "} ";
			Data += "{Ability_SubDmgRnd : "+_Ability_SubDmgRnd.ToString() + "} ";
			Data += "{Ability_SubDmgAll : "+_Ability_SubDmgAll.ToString() + "} ";
			Data += "{Ability_AddArmorSelf : "+_Ability_AddArmorSelf.ToString() + "} ";
			Data += "{Ability_AddArmorRnd : "+_Ability_AddArmorRnd.ToString() + "} ";
			Data += "{Ability_AddArmorAll : "+_Ability_AddArmorAll.ToString() + "} ";
			Data += "{Ability_HitPercTarget : "+_Ability_HitPercTarget.ToString() + "} ";
			Data += "{Ability_Consume : "+_Ability_Consume.ToString() + "} ";
			Data += "{Ability_InstaKillTarget : "+_Ability_InstaKillTarget.ToString() + "} ";
			Data += "{Ability_InstaKillRandom : "+_Ability_InstaKillRandom.ToString() + "} ";
			Data += "{Ability_StunTarget : "+_Ability_StunTarget.ToString() + "} ";
			Data += "{Ability_StunRandom : "+_Ability_StunRandom.ToString() + "} ";
			Data += "{Ability_StunAll : "+_Ability_StunAll.ToString() + "} ";
			// The text is rebuilt by 52 concatenations on each call, and nothing is cached between
			// calls.
			return Data;
		}

	}

 }
