public enum ID_Spell
{
    TNT,
    Mine
}
