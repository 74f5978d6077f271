public enum ID_Window
{
    Casino,
    Shop
}
