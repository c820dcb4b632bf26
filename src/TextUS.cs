/*
 * Fills the English strings of the shared text table during Awake. Leng_select selects this array
 * for code 2, which is also the code chosen when the system language is none of Russian, German,
 * French or Spanish. Labels index the table by a fixed number whatever the language, so every
 * index must carry the same message as in the other tables.
 */
using UnityEngine;

public class TextUS : MonoBehaviour
{
    /// <summary>
    /// A static array of 100 slots. Any index of 100 or more throws, and unassigned slots stay null
    /// and read as empty.
    /// </summary>
    public static string[] RemText = new string[100];

    void Awake()
    {
        // Index 0 is an empty string for blank labels.
        RemText[0] = string.Empty;
        RemText[1] = "GAME  OVER";
        RemText[2] ="Level  Restart";
        RemText[3] = "New Game";
        RemText[4] = "Download the Game";
        RemText[5] = "Help / Settings";
        RemText[6] = "Back in the Game";
        RemText[7] = "Quit the Game";
        RemText[8] = "Main  Menu";
        RemText[9] = "Mouse Sensitivity";
        // Rich-text grey color tags and \n line breaks; keep the tags paired when editing.
        RemText[10] = "Move  -  <color=grey> W.S.D.A. </color>\n Jump  -  <color=grey> space </color>\n Take / Put objects  -  <color=grey> F </color> \n The interaction with the object  -  <color=grey> E </color>\n Flashlight  -  <color=grey> L / Right Mouse Button </color>";
        RemText[11] = "Close";
        RemText[12] = "HELP / SETTINGS";
        RemText[13] = "Inverse Mouse";
        RemText[14] = "SALVATION FROM DREAMS";
        // Story paragraphs joined with \n.
        RemText[15] = "The evil sorcerer Watchmaker put to sleep your little brother and broke the clock so they couldn't go. \n Now a dream for your younger brother will last forever.  \n \n To awaken the brother you need to find all parts to repair the clock.\n Only then will the spell of the watchmaker will subside and your brother will Wake up. \n Avoid the watchmaker's helpers,  they will hunt you to stoped.";
        RemText[16] = "CONTINUE > > ";
        RemText[17] = "Crouch";
        RemText[18] = "Need A Key!";
        RemText[19] = "Game Saved";
        RemText[20] = "Language:";
        RemText[21] = "You Have Lost Details";
        RemText[22] = "Time is over";
        RemText[23] = "the parts are assembled and the watches are repaired.\n But... ";
        RemText[24] = "get into the house.";
        RemText[25] = "To be continued...";
        RemText[26] = "YOU LOSE!";
        RemText[27] = "END OF THE GAME!";
        RemText[28] = " Level Restart";
        RemText[29] = "Camera sensitivity";
        RemText[30] = " -  Jump";
        RemText[31] = " -  Run";
        RemText[32] = "Continue the Game";
        // Slots 33, 34 and 39 to 42 are ad and connection messages.
        RemText[33] = "Disable Ads";
        RemText[34] = "uploading Ads . . .";
        RemText[35] = "easy";
        RemText[36] = "hard";
        RemText[37] = "Level of Difficulty";
        RemText[38] = "Yes";
        RemText[39] = "View ads and Get an additional health crystal.";
        RemText[40] = "No internet connection :( :( :(";
        RemText[41] = "You have the maximum number of health crystal";
        RemText[42] = "Something went wrong. Check Internet Connection";
        RemText[43] = "Find the watch details.";
        RemText[44] = "No place to drop the item";
        RemText[45] = "Inventory is full";
        RemText[46] = "Watch Detail";
        RemText[47] = "Nail puller";
        // Slot 48 is not set and stays null; slots 49 to 69 are numbered key labels.
        RemText[49] = "Key 5";
        RemText[50] = "Key 6";
        RemText[51] = "Key 7";
        RemText[52] = "Key 8";
        RemText[53] = "Key 9";
        RemText[54] = "Key 10";
        RemText[55] = "Key 11";
        RemText[56] = "Key 12";
        RemText[57] = "Key 14";
        RemText[58] = "Key 15";
        RemText[59] = "Key 16";
        RemText[60] = "Key 17";
        RemText[61] = "Key 18";
        RemText[62] = "Key 19";
        RemText[63] = "Key 20";
        RemText[64] = "Key 21";
        RemText[65] = "Key 22";
        RemText[66] = "Key 23";
        RemText[67] = "Key 24";
        RemText[68] = "Key 25";
        RemText[69] = "Key 26";
        RemText[70] = "Valve";
        RemText[71] = "toy figurine";
        RemText[72] = "Key";
        RemText[73] = "You have collected some of the details. But that is not all... \n \n To be continued.";
        RemText[74] = "hide";
        RemText[75] = "health crystal";
        RemText[76] = "Drop the clock detail into the portal";
        RemText[77] = "middle";
        // Last assigned slot; 79 to 99 remain null.
        RemText[78] = "fuse";
    }
}
