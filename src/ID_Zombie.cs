public enum ID_Zombie
{
    Walker,
    Runner,
    Tank
}
