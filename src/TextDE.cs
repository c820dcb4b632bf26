/*
 * Holds the German strings of the shared text table and fills them in place when the component
 * wakes. Leng_select.SelectLang stores a reference to RemText for code 3, and labels read an entry
 * by its index. A label keeps the same index in every language, so each index has to carry the
 * same message in all five tables.
 */
using UnityEngine;

public class TextDE : MonoBehaviour
{
    /// <summary>
    /// Created with 100 slots when the class is first used. An index of 100 or more throws, and any
    /// slot not assigned below stays null and shows as empty text.
    /// </summary>
    public static string[] RemText = new string[100];

    void Awake()
    {

        // Slot 0 is an empty string, so a label whose index is 0 shows nothing.
        RemText[0] = string.Empty;
        RemText[1] = "Das Spiel ist beendet.";
        RemText[2] = "Speichern herunterladen.";
        RemText[3] = "Neues Spiel.";
        RemText[4] = "Lade das Spiel herunter.";
        RemText[5] = "Hilfe / Einstellungen";
        RemText[6] = "Rückkehr zum Spiel";
        RemText[7] = "Beenden Sie das Spiel.";
        RemText[8] = "Hauptmenü";
        RemText[9] = "Empfindlichkeit - Kameras";
        // The grey color tags are Unity rich-text markup and \n breaks the line, so keep each
        // opening tag paired with its closing tag.
        RemText[10] = "Bewegung  -  <color=grey> W.S.D.A. </color>\n Springen  -  <color=grey> Пробел </color>\n Heben Sie sich an. / Опустить предмет  -  <color=grey> F </color> \n Interaktion mit dem Objekt  -  <color=grey> E </color>\n Taschenlampe  -  <color=grey> L / ПКМ </color> ";
        RemText[11] = "Schließen";
        RemText[12] = "HILFE / EINSTELLUNGEN";
        RemText[13] = "Inversionsmaus";
        RemText[14] = "Rettung aus Traum";
        // Story text broken into paragraphs with \n sequences.
        RemText[15] = "Ein böser Zauberer, der Uhrmacher, schlief Ihren jüngeren Bruder ein und brach die Uhr, so dass er nicht laufen konnte.\n Nun wird der Traum deines Bruders für immer dauern.  \n \n Um ihn zu wecken, müssen Sie alle Teile finden und die Uhr reparieren. \n Erst dann lässt der Charme des Uhrmachers nach und Ihr Bruder wird aufwachen. \n \n Vermeiden Sie Uhrmacherassistenten, sie werden nach einem Eingriff suchen.";
        RemText[16] = "WEITER > >";
        RemText[17] = "Setz dich";
        RemText[18] = "Ich brauche einen Schlüssel!";
        RemText[19] = "Speichern von Spielen";
        RemText[20] = "Sprache:";
        RemText[21] = "Sie haben Details verloren";
        RemText[22] = "Die Zeit ist um";
        RemText[23] = "Die Teile werden zusammengebaut und die Uhr repariert.\n Aber ... ";
        RemText[24] = "geh ins Haus";
        RemText[25] = "Fortsetzung folgt...";
        RemText[26] = "Sie verloren!";
        RemText[27] = "ENDE DES SPIELS!";
        RemText[28] = "Ladeebene neu.";
        RemText[29] = "Die Empfindlichkeit der Kamera.";
        RemText[30] = "-  Springen";
        RemText[31] = "-  Laufen";
        RemText[32] = "Spiel fortsetzen";
        // Slots 33, 34 and 39 to 42 cover ad and connection messages.
        RemText[33] = "Werbung deaktivieren";
        RemText[34] = "Werbung herunterladen. . .";
        RemText[35] = "Einfach";
        RemText[36] = "Schwer";
        RemText[37] = "Schwierigkeitsgrad";
        RemText[38] = "Ja";
        RemText[39] = "Anzeigen anzeigen und einen zusätzlichen Auferstehungskristall erhalten.";
        RemText[40] = "Keine Internetverbindung:( :( :(";
        RemText[41] = "Du hast die maximale Anzahl an Auferstehungskristallen.";
        RemText[42] = "Etwas ist schief gelaufen. Überprüfen Sie die Internetverbindung.";
        RemText[43] = "Finden Sie alle Details für Stunden.";
        RemText[44] = "Kein Ort, um den Gegenstand fallen zu lassen";
        RemText[45] = "Inventar ist voll.";
        RemText[46] = "Detail für Stunden.";
        // Slot 48 is never assigned here and stays null, so index 48 reads as empty text.
        RemText[47] = "Nagelabzieher";
        // Slots 49 to 69 hold numbered key labels.
        RemText[49] = "Schlüssel 5";
        RemText[50] = "Schlüssel 6";
        RemText[51] = "Schlüssel 7";
        RemText[52] = "Schlüssel 8";
        RemText[53] = "Schlüssel 9";
        RemText[54] = "Schlüssel 10";
        RemText[55] = "Schlüssel 11";
        RemText[56] = "Schlüssel 12";
        RemText[57] = "Schlüssel 14";
        RemText[58] = "Schlüssel 15";
        RemText[59] = "Schlüssel 16";
        RemText[60] = "Schlüssel 17";
        RemText[61] = "Schlüssel 18";
        RemText[62] = "Schlüssel 19";
        RemText[63] = "Schlüssel 20";
        RemText[64] = "Schlüssel 21";
        RemText[65] = "Schlüssel 22";
        RemText[66] = "Schlüssel 23";
        RemText[67] = "Schlüssel 24";
        RemText[68] = "Schlüssel 25";
        RemText[69] = "Schlüssel 26";
        RemText[70] = "Ventil";
        RemText[71] = "Figur";
        RemText[72] = "Schlüssel";
        RemText[73] = "Sie haben einige Details gesammelt. Aber das ist noch nicht alles ... \n \n Fortsetzung folgt.";
        RemText[74] = "sich verstecken";
        RemText[75] = "Auferstehungskristall";
        RemText[76] = "Legen Sie das Uhrendetail in das Portal";
        RemText[77] = "Durchschnitt";
        // Slot 78 is the last one set; slots 79 to 99 stay null.
        RemText[78] = "Sicherung";
    }
}
