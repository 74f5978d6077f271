public enum ID_HomeGrade
{
    Tent,
    House
}
