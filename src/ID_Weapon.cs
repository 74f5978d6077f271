public enum ID_Weapon
{
    Pistol,
    Shotgun
}
