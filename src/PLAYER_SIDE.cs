public enum PLAYER_SIDE
{
    PLAYER,
    OPPONENT
}
