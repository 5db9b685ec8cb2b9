/// <summary>
/// How a card attacks; the card table's AttackType column holds these names.
/// </summary>
public enum ATTACK_TYPE { MELEE, SPLASH, MASS }
