/*
 * Fills the French strings of the shared text table in place during Awake. Leng_select.SelectLang
 * points _langQestTextInfo at this array for code 4, and every label reads its entry by index each
 * frame. A label's index is the same whatever the language, so each index has to hold the same
 * message in every table.
 */
using UnityEngine;

public class TextFR : MonoBehaviour
{
    /// <summary>
    /// A fixed 100-slot array made by the static initializer; reading index 100 or above throws,
    /// and unset slots are null and display as empty text.
    /// </summary>
    public static string[] RemText = new string[100];

    void Awake()
    {
        // Index 0 is kept as an empty string.
        RemText[0] = string.Empty;
        RemText[1] ="Jeu terminé.";
        RemText[2] = "Télécharger sauvegarder.";
        RemText[3] = "Nouveau jeu";
        RemText[4] = "Télécharger le jeu";
        RemText[5] = "Aide / Paramètres";
        RemText[6] = "Retour au jeu";
        RemText[7] = "Quitter le jeu";
        RemText[8] = "Menu principal";
        RemText[9] = "Sensibilité - Caméras";
        // Rich-text markup: grey color tags around the key names and \n for new lines, with each
        // opening tag matched by a closing one.
        RemText[10] = "Mouvement  -  <color=grey> W.S.D.A. </color>\n Sauter  -  <color=grey> Пробел </color>\n Soulever / Опустить предмет  -  <color=grey> F </color> \n Interaction avec l'objet  -  <color=grey> E </color>\n Lampe de poche  -  <color=grey> L / ПКМ </color> ";
        RemText[11] = "Fermer";
        RemText[12] = "AIDE / REGLAGES";
        RemText[13] = "Souris inversée";
        RemText[14] = "Salut de rêve";
        // Long story text made of paragraphs joined by \n.
        RemText[15] = "Un sorcier maléfique, Horloger, a endormi votre jeune frère et a cassé l'horloge pour qu'ils ne puissent plus marcher. \n Maintenant, le rêve de ton frère durera pour toujours. \n \n Pour le réveiller, vous devez trouver toutes les pièces et réparer l'horloge. \n Ce n'est qu'alors que les charmes de l'horloger s'atténueront et que votre frère se réveillera. \n \n Évitez les assistants d'horloger, ils vont chasser pour vous interférer.";
        RemText[16] = "CONTINUER > >";
        RemText[17] = "Accroupi";
        RemText[18] = "J'ai besoin d'une clé!";
        RemText[19] = "Jeux de sauvegarde";
        RemText[20] = "Langue:";
        RemText[21] = "Vous avez perdu des détails";
        RemText[22] = "Temps mort";
        RemText[23] = "les pièces sont assemblées et la montre est réparée.\n Mais ... ";
        RemText[24] = "entrer dans la maison";
        RemText[25] = "A suivre ...";
        RemText[26] = "VOUS A PERDU!";
        RemText[27] = "FIN DE JEU!";
        RemText[28] = "Niveau de rechargement.";
        RemText[29] = "La sensibilité de la caméra";
        RemText[30] = "-  Sauter";
        RemText[31] = "-  En cours d'exécution";
        RemText[32] = "Continuer le jeu";
        // Slots 33, 34 and 39 to 42 hold ad and network messages.
        RemText[33] = "Désactiver la publicité";
        RemText[34] = "Télécharger la publicité. . .";
        RemText[35] = "Facile";
        RemText[36] = "Est difficile";
        RemText[37] = "Niveau de difficulté";
        RemText[38] = "Oui";
        RemText[39] = "Consultez les annonces et obtenez un cristal de résurrection supplémentaire.";
        RemText[40] = "Pas de connexion internet:( :( :(";
        RemText[41] = "Vous avez le nombre maximum de cristaux de résurrection";
        RemText[42] = "Quelque chose s'est mal passé. Vérifier la connexion Internet.";
        RemText[43] = "Retrouvez tous les détails pendant des heures.";
        RemText[44] = "Pas de place pour déposer l'article";
        RemText[45] = "L'inventaire est complet.";
        RemText[46] = "Regarder le détail";
        RemText[47] = "Tire ongles";
        // Slot 48 is not assigned and stays null, so it shows empty. Keys follow in slots 49 to
        // 69.
        RemText[49] = "Clé 5";
        RemText[50] = "Clé 6";
        RemText[51] = "Clé 7";
        RemText[52] = "Clé 8";
        RemText[53] = "Clé 9";
        RemText[54] = "Clé 10";
        RemText[55] = "Clé 11";
        RemText[56] = "Clé 12";
        RemText[57] = "Clé 14";
        RemText[58] = "Clé 15";
        RemText[59] = "Clé 16";
        RemText[60] = "Clé 17";
        RemText[61] = "Clé 18";
        RemText[62] = "Clé 19";
        RemText[63] = "Clé 20";
        RemText[64] = "Clé 21";
        RemText[65] = "Clé 22";
        RemText[66] = "Clé 23";
        RemText[67] = "Clé 24";
        RemText[68] = "Clé 25";
        RemText[69] = "Clé 26";
        RemText[70] = "Valve";
        RemText[71] = "figurine";
        // Slot 72 is the plain key label without a number.
        RemText[72] = "Clé";
        RemText[73] = "Vous avez recueilli certains des détails. Mais ce n'est pas tout ...\n \n Suite à suivre.";
        RemText[74] = "se cacher";
        RemText[75] = "Cristal de résurrection";
        RemText[76] = "Jeter un détail de l'horloge dans le portail";
        RemText[77] = "Moyenne";
        // Slot 78 is the last one filled, leaving 79 to 99 null.
        RemText[78] = "fusionner";
    }
}
