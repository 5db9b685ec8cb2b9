namespace I2.Loc
{
	/// <summary>
	/// The game's generated term accessors: each reads its term ("Category/Name") from the current
	/// language's terms.
	/// </summary>
	public static class ScriptLocalization
	{
		public static string Get(string Term)
		{
			return LocalizationManager.GetTermTranslation(Term);
		}

		public static class ImmortalUI
		{
			public static string TooManyCardsTitle { get { return Get("ImmortalUI/TooManyCardsTitle"); } }
			public static string TooManyCardsDesc { get { return Get("ImmortalUI/TooManyCardsDesc"); } }
		}

		public static class MP_Raids_RaidedLog
		{
			public static string Log_F { get { return Get("MP_Raids_RaidedLog/Log_F"); } }
			public static string Log_M { get { return Get("MP_Raids_RaidedLog/Log_M"); } }
		}

		public static class SP_DarkPortal
		{
			public static string ReallyBuyDarkEssence { get { return Get("SP_DarkPortal/ReallyBuyDarkEssence"); } }
		}

		public static class SP_BountyHunter_Titles
		{
			public static string Title_1 { get { return Get("SP_BountyHunter_Titles/Title_1"); } }
			public static string Title_2 { get { return Get("SP_BountyHunter_Titles/Title_2"); } }
			public static string Title_3 { get { return Get("SP_BountyHunter_Titles/Title_3"); } }
			public static string Title_4 { get { return Get("SP_BountyHunter_Titles/Title_4"); } }
			public static string Title_5 { get { return Get("SP_BountyHunter_Titles/Title_5"); } }
			public static string Title_6 { get { return Get("SP_BountyHunter_Titles/Title_6"); } }
			public static string Title_7 { get { return Get("SP_BountyHunter_Titles/Title_7"); } }
			public static string Title_8 { get { return Get("SP_BountyHunter_Titles/Title_8"); } }
			public static string Title_9 { get { return Get("SP_BountyHunter_Titles/Title_9"); } }
			public static string Title_10 { get { return Get("SP_BountyHunter_Titles/Title_10"); } }
			public static string Title_11 { get { return Get("SP_BountyHunter_Titles/Title_11"); } }
			public static string Title_12 { get { return Get("SP_BountyHunter_Titles/Title_12"); } }
			public static string Title_13 { get { return Get("SP_BountyHunter_Titles/Title_13"); } }
			public static string Title_14 { get { return Get("SP_BountyHunter_Titles/Title_14"); } }
			public static string Title_15 { get { return Get("SP_BountyHunter_Titles/Title_15"); } }
		}
	}
}
