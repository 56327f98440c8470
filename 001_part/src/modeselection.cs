using UnityEngine;

/// <summary>
/// The menu's mode picker: the mode the player picked. With none of the flags set the game is in the
/// first mode.
/// </summary>
public class modeselection : MonoBehaviour
{
    public static bool ismodetwo;
    public static bool ismodethree;
    public static bool ismodefour;

    /// <summary>
    /// A mode button, 1 to 4: only that mode's flag is set, so mode one clears them all.
    /// </summary>
    public void selectMode(int mode)
    {
        ismodetwo = mode == 2;
        ismodethree = mode == 3;
        ismodefour = mode == 4;
    }
}
