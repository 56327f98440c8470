/// <summary>
/// The mode the player picked. With none of the flags set the game is in the first mode.
/// </summary>
public static class modeselection
{
    public static bool ismodetwo;
    public static bool ismodethree;
    public static bool ismodefour;
}
