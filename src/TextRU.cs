/*
 * Fills RemText in place when the component wakes. Leng_select keeps a reference to this same
 * array, so labels show these strings once this Awake has run, whatever order the objects woke in.
 * Labels look up entries by index with no regard to language, so index N here must match index N
 * in the other four tables.
 */
using UnityEngine;


/// <summary>
/// Russian table, selected by language code 1.
/// </summary>
public class TextRU : MonoBehaviour
{
    /// <summary>
    /// Has 100 slots from the static initializer. Indices must stay below 100, and slots not
    /// assigned below are null and show as empty text.
    /// </summary>
    public static string[] RemText = new string[100];

    void Awake()
    {
        // Slot 0 is deliberately empty, so index 0 gives a blank label.
        RemText[0] = string.Empty;
        RemText[1] = "Игра Окончена.";
        RemText[2] = "Загрузить сохранение";
        RemText[3] = "Новая Игра";
        RemText[4] = "Загрузить игру";
        RemText[5] = "Помощь / Настройки";
        RemText[6] = "Вернуться в Игру";
        RemText[7] = "Выйти из Игры";
        RemText[8] = "Главное Меню";
        RemText[9] = "Чувствительность - Камеры";
        // Controls help with rich-text grey color tags and \n line breaks; opening and closing
        // tags must stay paired.
        RemText[10] = "Передвижение  -  <color=grey> W.S.D.A. </color>\n Прыжок  -  <color=grey> Пробел </color>\n Поднять / Опустить предмет  -  <color=grey> F </color> \n Взаимодействие с объектом  -  <color=grey> E </color>\n Фонарик  -  <color=grey> L / ПКМ </color> ";
        RemText[11] = "Закрыть";
        RemText[12] = "ПОМОШЬ / НАСТРОЙКИ";
        RemText[13] = "Инверсия Мышь";
        RemText[14] = "СПАСЕНИЕ ОТ ГРЕЗ";
        // Story text split into paragraphs by \n.
        RemText[15] = "Злой колдун Часовщик усыпил вашего младшего брата и сломал часы чтобы они не могли идти. \n Теперь сон вашего брата будет длиться вечность.  \n \n Чтобы его пробудить вам необходимо найти все детали и починить часы. \n Только тогда чары часовщика  спадут и ваш брат проснется. \n \n Избегайте помощников часовщика, они будут охотиться за вами, чтобы помешать.";
        RemText[16] = "ПРОДОЛЖИТЬ > >";
        RemText[17] = "Присесть";
        RemText[18] = "Нужен Ключ!";
        RemText[19] = "Сохранение Игры";
        RemText[20] = "Язык:";
        RemText[21] = "Вы Потеряли Детали";
        RemText[22] = "Время Вышло";
        RemText[23] = "детали собраны и часы починены.\n Но... ";
        RemText[24] = "проберитесь  в  дом";
        RemText[25] = "Продолжение Следует...";
        RemText[26] = "ВЫ ПРОИГРАЛИ!";
        RemText[27] = "КОНЕЦ ИГРЫ!";
        RemText[28] = "Перезагрузить уровень.";
        RemText[29] = "Чувствительность камеры.";
        RemText[30] = "-  Прыжок";
        RemText[31] = "-  Бег";
        RemText[32] = "Продолжить Игру";
        // Slots 33, 34 and 39 to 42 are ad and internet messages.
        RemText[33] = "Отключить Рекламу";
        RemText[34] = "загрузка Рекламы . . .";
        RemText[35] = "Легкий";
        RemText[36] = "Сложно";
        RemText[37] = "Уровень сложности";
        RemText[38] = "Да";
        RemText[39] = "Посмотреть рекламу, и получить дополнительный Кристалл Воскрешения.";
        RemText[40] = "Нет Интернет соединения :( :( :(";
        RemText[41] = "У вас максимальное количество Кристаллов Воскрешения";
        RemText[42] = "Что-то пошло не так. Проверьте Интернет Соединение.";
        RemText[43] = "Найдите детали все для часов.";
        RemText[44] = "Нет места бросить предмет";
        RemText[45] = "Инвентарь заполнен.";
        RemText[46] = "Деталь для часов";
        // Slot 47 is an item name; slot 48 is left unassigned and stays null.
        RemText[47] = "Гвоздодер";
        // Slots 49 to 69 hold numbered key labels.
        RemText[49] = "Ключ 5";
        RemText[50] = "Ключ 6";
        RemText[51] = "Ключ 7";
        RemText[52] = "Ключ 8";
        RemText[53] = "Ключ 9";
        RemText[54] = "Ключ 10";
        RemText[55] = "Ключ 11";
        RemText[56] = "Ключ 12";
        RemText[57] = "Ключ 14";
        RemText[58] = "Ключ 15";
        RemText[59] = "Ключ 16";
        RemText[60] = "Ключ 17";
        RemText[61] = "Ключ 18";
        RemText[62] = "Ключ 19";
        RemText[63] = "Ключ 20";
        RemText[64] = "Ключ 21";
        RemText[65] = "Ключ 22";
        RemText[66] = "Ключ 23";
        RemText[67] = "Ключ 24";
        RemText[68] = "Ключ 25";
        RemText[69] = "Ключ 26";
        RemText[70] = "Вентиль";
        RemText[71] = "фигурка";
        RemText[72] = "Ключ";
        RemText[73] = "Вы собрали часть деталей. Но это еще не все... \n \n Продолжение следут.";
        RemText[74] = "прятаться";
        RemText[75] = "Кристалл воскрешения";
        RemText[76] = "Бросьте Деталь от часов в портал";
        RemText[77] = "Средне";
        // Slot 78 is the final entry; 79 to 99 stay null.
        RemText[78] = "предохранитель";

    }
}
