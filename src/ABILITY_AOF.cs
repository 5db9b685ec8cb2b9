/// <summary>
/// Area of effect of a card ability.
/// </summary>
public enum ABILITY_AOF
{
    RANDOM,
    TARGET,
    ALL,
    SELF,
    WEAKEST
}
