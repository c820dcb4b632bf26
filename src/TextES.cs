/*
 * Fills the Spanish copy of the shared text table when the component wakes. Leng_select selects
 * this array for code 5, and labels index it directly, so index N must mean the same message here
 * as in the other four tables. Because Leng_select keeps a reference to this same array, the
 * strings appear in labels once this Awake has run, whichever object woke first.
 */
using UnityEngine;

public class TextES : MonoBehaviour
{
    /// <summary>
    /// One hundred slots. Indices 0 to 99 are valid, and slots left unassigned hold null, which
    /// labels show as empty.
    /// </summary>
    public static string[] RemText = new string[100];

    void Awake()
    {
        // Index 0 holds an empty string for labels that should show nothing.
        RemText[0] = string.Empty;
        RemText[1] = "Se acabó el juego";
        RemText[2] = "Descargar guardar juego";
        RemText[3] = "Nuevo juego";
        RemText[4] = "Descargar juego";
        RemText[5] = "Ayuda / Configuración";
        RemText[6] = "Volver al juego";
        RemText[7] = "Salir del juego";
        RemText[8] = "Menú principal";
        RemText[9] = "Sensibilidad - Cámaras";
        // Help text with rich-text color tags around the key names and \n line breaks; the tags
        // must stay balanced to render as markup.
        RemText[10] = "Movimiento  -  <color=grey> W.S.D.A. </color>\n Saltar  -  <color=grey> Пробел </color>\n Levantar / Опустить предмет  -  <color=grey> F </color> \n Interacción con el objeto.  -  <color=grey> E </color>\n Linterna  -  <color=grey> L / ПКМ </color> ";
        RemText[11] = "Cerrar";
        RemText[12] = "AYUDA / AJUSTES";
        RemText[13] = "Raton de inversion";
        RemText[14] = "La salvación del sueño";
        // Multi-paragraph story text separated by \n.
        RemText[15] = "Un malvado hechicero Relojero puso a dormir a su hermano menor y rompió el reloj para que no pudieran caminar. \n Ahora el sueño de tu hermano durará para siempre.  \n \n Para despertarlo necesitas encontrar todas las partes y arreglar el reloj. \n Solo entonces los encantos de los relojeros desaparecerán y tu hermano se despertará. \n \n Evita a los asistentes de relojero, te buscarán para que interfieras.";
        RemText[16] = "CONTINUAR > >";
        RemText[17] = "Siéntate";
        RemText[18] = "Necesito una llave!";
        RemText[19] = "Juegos de ahorro";
        RemText[20] = "Idioma:";
        RemText[21] = "Perdiste detalles";
        RemText[22] = "Tiempo fuera; ";
        RemText[23] = "Las piezas se ensamblan y el reloj se repara.\n pero ...";
        RemText[24] = "entrar en la casa";
        RemText[25] = "Continuará ...";
        RemText[26] = "perdido el Juego!";
        RemText[27] = "FIN DEL JUEGO!";
        RemText[28] = "restablecimiento de nivel";
        RemText[29] = "La sensibilidad de la cámara.";
        RemText[30] = "-  Saltar";
        RemText[31] = "-  Corriendo";
        RemText[32] = "Continuar el juego.";
        RemText[33] = "Desactivar la publicidad.";
        RemText[34] = "Descargar publicidad. . .";
        RemText[35] = "Fácil";
        RemText[36] = "difícil";
        RemText[37] = "Nivel de dificultad";
        RemText[38] = "Si";
        RemText[39] = "Ver anuncios y obtener un cristal de resurrección adicional.";
        RemText[40] = "Sin conexión a internet :( :( :(";
        RemText[41] = "Tienes el número máximo de Cristales de Resurrección.";
        RemText[42] = "Algo salió mal. Compruebe la conexión a Internet.";
        // Slots 43 to 47 are item and inventory messages.
        RemText[43] = "Encuentra todos los detalles por horas.";
        RemText[44] = "no hay suficiente espacio para dejar caer el elemento";
        RemText[45] = "El inventario está lleno.";
        RemText[46] = "Detalle por horas";
        RemText[47] = "botador";
        // Slot 48 is skipped and stays null. Slots 49 to 69 are numbered key labels.
        RemText[49] = "Llave 5";
        RemText[50] = "Llave 6";
        RemText[51] = "Llave 7";
        RemText[52] = "Llave 8";
        RemText[53] = "Llave 9";
        RemText[54] = "Llave 10";
        RemText[55] = "Llave 11";
        RemText[56] = "Llave 12";
        RemText[57] = "Llave 14";
        RemText[58] = "Llave 15";
        RemText[59] = "Llave 16";
        RemText[60] = "Llave 17";
        RemText[61] = "Llave 18";
        RemText[62] = "Llave 19";
        RemText[63] = "Llave 20";
        RemText[64] = "Llave 21";
        RemText[65] = "Llave 22";
        RemText[66] = "Llave 23";
        RemText[67] = "Llave 24";
        RemText[68] = "Llave 25";
        RemText[69] = "Llave 26";
        RemText[70] = "Valvula";
        RemText[71] = "estatuilla";
        RemText[72] = "Llave";
        RemText[73] = "Has recogido algunos de los detalles. Pero eso no es todo ... \n \n Continuará...";
        RemText[74] = "para esconder";
        RemText[75] = "Cristal de resurrección";
        RemText[76] = "Deja caer el detalle del reloj en el portal";
        RemText[77] = "media";
        // Last assigned slot; 79 to 99 remain null.
        RemText[78] = "fusible";
    }
}
