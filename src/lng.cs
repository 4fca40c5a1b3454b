/*
 * Builds the game's whole Russian and English text table once, when the component starts, and then
 * hands off to the menu screens. Start makes sure a LANGUAGE preference exists, allocates a
 * three-index string array, and fills it by language, section and item. Language slot 1 holds
 * Russian and slot 2 holds English, and the same section and item numbers carry the same meaning
 * in both. Once the table is full, it stores the player's own display name for the current
 * language under "manname". In the "menu" scene it then calls onStart on three screens, and that
 * call must come after the table is ready.
 */
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// All of the work happens in Start, in a fixed order: seed the LANGUAGE preference, build the
/// table, write "manname", then, in the menu scene only, start the result, fish and lake screens.
/// </summary>
public class lng : MonoBehaviour
{
    /// <summary>
    /// Holds the table that Start builds. It stays null until Start runs, so any read of L.w before
    /// then throws a NullReferenceException.
    /// </summary>
    public Lang L;
    public int lngN;
    // Use this for initialization
    void Start()
    {
        // первый запуск игры
        if (PlayerPrefs.GetInt("LANGUAGE") == 0) PlayerPrefs.SetInt("LANGUAGE", 1);


        // PlayerPrefs.GetInt gives 0 for a missing key, so on first launch the line above stores
        // 1, which is the Russian slot below. A stored 2 is left as it is. Every Start replaces L
        // with a new Lang, so the table is rebuilt each time this component starts.
        L = new Lang();


        // Index order is [language, section, item], with valid ranges 0–19, 0–49 and 0–59. Every
        // slot starts as null and stays null unless a line below sets it. An index outside these
        // ranges throws IndexOutOfRangeException, so a new section must stay below 50 and a new
        // item below 60.
        L.w = new string[20, 50, 60]; // keep Language, section, numeral string

        // Item 0 of section 0 holds a language code. Only the Russian slot sets one, so L.w[2, 0,
        // 0] stays null.
        L.w[1, 0, 0] = "ru";

        //состояния игры при мессаджформ
        L.w[1, 1, 0] = "Ты умер";
        // Slots are keyed by index, so writing item 4 before items 1–3 changes nothing. Items 0
        // and 4 are the two end-of-game titles: death and survival.
        L.w[1, 1, 4] = "Поздравляю! Ты выжил!";

        // Item 1 is the body text that goes with the death title, and items 2 and 3 are the two
        // button labels on the same form.
        L.w[1, 1, 1] = "Ты не смог выжить в Сибири. Суровые условия оказались сильнее тебя!";
        L.w[1, 1, 2] = "Продолжить";
        L.w[1, 1, 3] = "Новая игра";

        //ответы на взаимодействие с заданиями

        L.w[1, 10, 0] = "Становится холодно.";
        // Section 10 items 0–2 are cold warnings that grow more urgent, items 3–5 do the same for
        // hunger, and items 6–7 are single notices.
        L.w[1, 10, 1] = "Мне холодно. Пора бы найти дом, чтобы согреться.";
        L.w[1, 10, 2] = "Я замерзаю! Нужно срочно зайти в дом.";
        L.w[1, 10, 3] = "Кончились припасы. Хорошо бы раздобыть что-нибудь съедобное.";
        L.w[1, 10, 4] = "Кушать совсем нечего. Может наловить рыбки?";
        L.w[1, 10, 5] = "Я давно ничего не ел. Мои силы заканчиваются.";
        L.w[1, 10, 6] = "Соревнования по рыбной ловле начались!";
        L.w[1, 10, 7] = "Патроны закончились. Похоже придется ловить рыбу.";

        // Items 8 and 9 are the messages shown when meat or wood cannot be taken.
        L.w[1, 10, 8] = "Не могу взять больше свежего мяса.";
        L.w[1, 10, 9] = "Не могу взять больше дерева.";
        // Items 10 and 11 are fragments with a number meant to sit between them. The trailing
        // space here and the leading space in item 11 frame that number: with 120 it reads
        // "Отличный выстрел! Расстояние 120 м. Запасы свежего мяса пополнились! ".
        L.w[1, 10, 10] = "Отличный выстрел! Расстояние ";
        L.w[1, 10, 11] = " м. Запасы свежего мяса пополнились! ";
        // Items 12–14 alternate with two numbers. Item 13 starts with no space, so the unit joins
        // its number: 15 and 30 give "Поздравляю ты прошел 15км. пути. Добыто 30кг. мяса".
        L.w[1, 10, 12] = "Поздравляю ты прошел ";
        L.w[1, 10, 13] = "км. пути. Добыто ";
        L.w[1, 10, 14] = "кг. мяса";

        // Items 15 and 16 surround a cartridge count. With 20 the offer reads "...обменять
        // половину мяса на 20 патронов?".
        L.w[1, 10, 15] = "Сибиряки предлагают тебе обменять половину мяса на ";
        L.w[1, 10, 16] = " патронов?";

        L.w[1, 10, 17] = "Чтобы открыть дверь, нажми на нее.";
        L.w[1, 10, 18] = "Я чувствую дым, дом где-то рядом! Сверься с картой.";
        L.w[1, 10, 19] = "Это вертолет! Я слышу его совсем близко! ";

        // Items 20–22 wrap a distance and a time span, and items 26 and 27 hold the day and hour
        // words.
        L.w[1, 10, 20] = "Поздравляю! Ты прошел ";
        L.w[1, 10, 21] = " км. пути за  ";
        L.w[1, 10, 22] = " Теперь тебе доступны новые локации!  ";
        L.w[1, 10, 23] = "Недостаточно дерева для строительства!";

        // Items 24 and 25 are the confirm and cancel labels, for example for the exchange offer in
        // items 15–16.
        L.w[1, 10, 24] = "Согласиться";
        L.w[1, 10, 25] = "Отмена";

        L.w[1, 10, 26] = "дней";
        L.w[1, 10, 27] = "часов";
        // магазин
        L.w[1, 10, 30] = "Наживки и воблеры";
        // Items 30–38 are the first shop page: two category tabs, then purchases. Items 33 and 35
        // have the same texts as section 49 items 27 and 29.
        L.w[1, 10, 31] = "Снаряжение и прочее";
        L.w[1, 10, 32] = "Винтовка";
        L.w[1, 10, 33] = "Отключить рекламу на 3 месяца";
        L.w[1, 10, 34] = "Открыть все уровни";
        L.w[1, 10, 35] = "Отключить рекламу на 1 год";
        L.w[1, 10, 36] = "Бесконечные патроны";
        L.w[1, 10, 37] = "Бесконечные наживки";
        L.w[1, 10, 38] = "Закрыть";

        // Items 40–52 are the second shop page. Items 40 and 41 repeat the tab texts of 30 and 31.
        // Each "\n" breaks a product label onto two lines, with the bait name above and the pack
        // size or target fish below.
        L.w[1, 10, 40] = "Наживки и воблеры";
        L.w[1, 10, 41] = "Снаряжение и прочее";
        L.w[1, 10, 42] = "мормыш\n10 шт.";
        L.w[1, 10, 43] = "опарыш\n10 шт.";
        L.w[1, 10, 44] = "мотыль\n10 шт.";
        L.w[1, 10, 45] = "кукуруза\n10 шт.";
        L.w[1, 10, 46] = "малек\n3 шт.";
        L.w[1, 10, 47] = "воблер\nна щуку";
        L.w[1, 10, 48] = "воблер на\nсолнечника";
        L.w[1, 10, 49] = "воблер\nна кумжу";
        L.w[1, 10, 50] = "воблер на\nморского окуня";
        L.w[1, 10, 51] = "воблер\nна горбыля";
        L.w[1, 10, 52] = "Закрыть";

        //локации, места
        L.w[1, 11, 0] = "Выбери место рыбалки:";
        // Section 11 items 1–6 are location names, in the same order as the four-item location
        // blocks of section 21. Name k starts its block at 4k−3, so item 1 maps to 21,1 and item 5
        // to 21,17.
        L.w[1, 11, 1] = "малое озеро";
        L.w[1, 11, 2] = "карпов пруд";
        L.w[1, 11, 3] = "щучья заводь";
        L.w[1, 11, 4] = "великие озера";
        L.w[1, 11, 5] = "река амур";
        L.w[1, 11, 6] = "охотское море";
        // After item 8 the next entry is item 49, so section 11 items 9–48 stay null.
        L.w[1, 11, 7] = "Продолжительность, мни:";
        L.w[1, 11, 8] = "Назад";
        L.w[1, 11, 49] = "Готово";
        //меню
        L.w[1, 32, 0] = "Играть";
        // Section 32 items 0–5 label the main menu buttons.
        L.w[1, 32, 1] = "Новая игра";
        L.w[1, 32, 2] = "Рейтинг";
        L.w[1, 32, 3] = "Настройки";
        L.w[1, 32, 4] = "Магазин";
        L.w[1, 32, 5] = "Выход";
        //настройки 
        L.w[1, 38, 0] = "Настройки";
        // Section 38 items 0–8 are the settings window: its title, five option names, and the
        // close and apply buttons.
        L.w[1, 38, 1] = "Графика";
        L.w[1, 38, 2] = "Сложность";
        L.w[1, 38, 3] = "Звук";
        L.w[1, 38, 4] = "Язык";
        L.w[1, 38, 5] = "Подсказки";
        L.w[1, 38, 6] = "Реклама";
        L.w[1, 38, 7] = "Закрыть";
        L.w[1, 38, 8] = "Применить";
        //форма отправки
        L.w[1, 48, 0] = "Отправить";
        // Section 48 uses only items 0, 1 and 8, so items 2–7 read as null.
        L.w[1, 48, 1] = "Закрыть";

        L.w[1, 48, 8] = "Повторить";

        // Section 49 holds purchase dialogue texts. Item 35 ends with a space so a product name
        // can follow it directly.
        L.w[1, 49, 0] = "Отмена";
        L.w[1, 49, 27] = "Отключить рекламу на 3 месяца";
        L.w[1, 49, 29] = "Отключить рекламу на 1 год";
        L.w[1, 49, 34] = "Спасибо за покупку!";
        L.w[1, 49, 35] = "Вы купили: ";
        //рейтинг

        L.w[1, 12, 0] = "Поздравляю! Вы победили! У вас самый большой улов!";

        // Items 1 and 2 go on either side of a place number: 3 gives "Вы заняли 3-е место.".
        L.w[1, 12, 1] = "Вы заняли ";
        L.w[1, 12, 2] = "-е место.";

        // Items 3–12 are ten opponent names for the rating table, and item 13 is the player's own
        // label, which is also written to "manname" near the end of Start.
        L.w[1, 12, 3] = "Иван Федоров";
        L.w[1, 12, 4] = "Дмитрий Щукин";
        L.w[1, 12, 5] = "Алексей Рыбаков";
        L.w[1, 12, 6] = "Михаил Судаков";
        L.w[1, 12, 7] = "Петр Чебаков";
        L.w[1, 12, 8] = "Антон Карасев";
        L.w[1, 12, 9] = "Егор Подлещеков";
        L.w[1, 12, 10] = "Сергей Ершов";
        L.w[1, 12, 11] = "Игорь Окунев";
        L.w[1, 12, 12] = "Илья Сомов";

        L.w[1, 12, 13] = "Ты";

        // Items 14 and 15 are count and weight units, and items 16 and 17 are the reset button and
        // the empty-rating text.
        L.w[1, 12, 14] = "шт.";
        L.w[1, 12, 15] = "кг.";
        L.w[1, 12, 16] = "Сбросить";
        L.w[1, 12, 17] = "Рейтинг пуст";

        // Items 18 and 19 surround a fish name and then a weight. Items 21 and 23 end where a coin
        // amount goes, and item 20 closes that amount. For example, place 2 with 50 coins reads
        // "Вы заняли 2-е место. Ваш выигрыш составил 50 монет.".
        L.w[1, 12, 18] = "Ты поймал ";
        L.w[1, 12, 19] = " весом ";
        L.w[1, 12, 21] = "Поздравляю! Вы победили! У вас самый большой улов! Ваш выигрыш составил ";
        L.w[1, 12, 22] = "Вы заняли ";
        L.w[1, 12, 23] = "-е место. Ваш выигрыш составил ";
        L.w[1, 12, 20] = " монет.";

        //описание рыб
        L.w[1, 20, 1] = "Ерш обыкновенный";
        // Section 20 keeps each fish in three items: name, stats and description. Fish n takes
        // items 3n−2, 3n−1 and 3n, so this ruffe, fish 1, uses items 1–3. The "\n" puts depth on
        // its own line under weight.
        L.w[1, 20, 2] = "Максимальный вес: 100 гр.\nГлубина: от 0.2 до 85 метров";
        L.w[1, 20, 3] = "Это пресноводная рыба, обитающая в водоёмах Европы и северной Азии, вблизи дна в озёрах, запрудах, вблизи берегов рек, предпочитает песчаное дно или гравий. Длина взрослой рыбы — около 10 см. Ловить ерша можно на мормыша и мотыля.";

        // The English version of each fish sits in slot 2 at the same section and item, so the
        // language index alone switches the text.
        L.w[2, 20, 1] = "Ruffe";
        L.w[2, 20, 2] = "Max weight: 0.22 lb.\nDepth: 1-280 ft.";
        L.w[2, 20, 3] = "The Eurasian ruffe, also known as ruffe or pope, is a freshwater fish found in temperate regions of Europe and northern Asia. It has been introduced into the Great Lakes of North America, reportedly with unfortunate results, as it is invasive and is reproducing faster than other species. You can catch a ruff on shrimps and bloodworms.";

        L.w[1, 20, 4] = "Плотва (чебак)";
        L.w[1, 20, 5] = "Максимальный вес: 700 гр.\nГлубина: от 0.1 до 20 метров";
        L.w[1, 20, 6] = "Плотва — вид рыбы из семейства карповых. Имеет много подвидов, которые носят собственные названия: тарань, вобла, сорога. В Сибири и на Урале общеупотребительное название плотвы — чебак. Ловить чебака можно на мотыля и опарыша.";

        L.w[2, 20, 4] = "Roach";
        L.w[2, 20, 5] = "Max weight: 1.5 lb.\nDepth: 1-65 ft.";
        L.w[2, 20, 6] = "The common roach is very adaptable and can be found in any freshwater ecosystem, ranging from small ponds to the largest rivers and lakes. It will feed at any depth, although its preferred food sources tend to be in shallower water. You can catch a roach on larvae and bloodworms.";

        L.w[1, 20, 7] = "Щука (небольшая)";
        L.w[1, 20, 8] = "Максимальный вес: 2 кг.\nГлубина: от 10 до 200 метров";
        L.w[1, 20, 9] = "Распространена в пресных водах Евразии и Северной Америки. Живёт обычно в прибрежной зоне, в водных зарослях, в непроточных или слабопроточных водах. Тело торпедовидное, голова большая, пасть широкая. Окраска изменчивая, зависит от окружения. Ловить щуку можно на малька и опарыша.";

        L.w[2, 20, 7] = "Pike (small)";
        L.w[2, 20, 8] = "Max weight: 4.4 lb.\nDepth: 33-650 ft.";
        L.w[2, 20, 9] = "Northern pike is a species of carnivorous fish of the genus the pikes. They are typical of brackish and fresh waters of the Northern Hemisphere. Pike are found in sluggish streams and shallow, weedy places in lakes, as well as in cold, clear, rocky waters. They are typical ambush predators. You can catch a big pike on small fish and larvae.";

        L.w[1, 20, 10] = "Окунь";
        L.w[1, 20, 11] = "Максимальный вес: 2 кг.\nГлубина: от 4 до 25 метров";
        L.w[1, 20, 12] = "Окуни держатся преимущественно в местах с тихим течением, мелкие и средние — преимущественно на небольшой глубине, в местах сильно заросших водяными растениями, где они устраивают засаду на мелкую рыбу, крупные окуни всегда держатся в более глубоких местах. Ловить небольшого окуня можно на мормыша, мотыля и опарыша, крупного окуня - на малька.";

        L.w[2, 20, 10] = "Perch";
        L.w[2, 20, 11] = "Max weight: 4.4 lb.\nDepth: 13-750 ft.";
        L.w[2, 20, 12] = "Perch are popular sport fish species. They are known to put up a fight, and to be good eating. They can be caught with a variety of methods, including float fishing, lure fishing and legering. You can catch a perch on bloodworms, larvae and shrimps, a big perch on a small fish.";

        // Fish 5 gives 3·5−2 = 13, so the amur uses items 13, 14 and 15.
        L.w[1, 20, 13] = "Амур";
        L.w[1, 20, 14] = "Максимальный вес: 45 кг.\nГлубина: от 20 до 200 метров";
        L.w[1, 20, 15] = "Рыба амур обитает в пресных реках и озерах Восточной Азии. Также ее разводят в природных водоёмах. Тело удлинённое, почти не сжатое с боков, покрыто плотной чешуёй. Длина до 120 см, вес до 45 кг. Отличается довольно быстрым ростом. Амур — травоядная рыба. Ловить амура можно на кукурузу.";

        L.w[2, 20, 13] = "Amur";
        L.w[2, 20, 14] = "Max weight: 100 lb.\nDepth: 65-650 ft.";
        L.w[2, 20, 15] = "The amur is the species of fish with the largest reported production in aquaculture globally, over five million tonnes per year. Amurs grow large and are strong fighters on a rod and reel, but because of their vegetarian habits and their wariness, they can be difficult to catch. Chumming with corn adds to success.";

        L.w[1, 20, 16] = "Черная красноперка";
        L.w[1, 20, 17] = "Максимальный вес: 1 кг.\nГлубина: от 2 до 25 метров";
        L.w[1, 20, 18] = "Черная красноперка вид рыб из семейства карповых. Нагуливаются в прибрежных районах с морской водой различной солености, на нерест заходят в реки. Тело вытянутое, с мелкой чешуёй. Отличительным видовым признаком является количество чешуй в боковой линии. Ловить красноперку можно на опарыша, мотыля, а крупную красноперку - на специального воблера.";

        L.w[2, 20, 16] = "Black redeye";
        L.w[2, 20, 17] = "Max weight: 2.2 lb.\nDepth: 7-750 ft.";
        L.w[2, 20, 18] = "The upper jaw extends to the back of the eye, which is usually red. The redeye is an elongate, slender fish with a large mouth that extends to or slightly behind the rear margin of the eye. Its main food tends to be insects. You can catch a redeye on a bloodworms, larvae, special wobbler.";

        L.w[1, 20, 19] = "Кумжа";
        L.w[1, 20, 20] = "Максимальный вес: 24 кг.\nГлубина: от 10 до 200 метров";
        L.w[1, 20, 21] = "Проходная, озёрная или ручьевая рыба из семейства лососёвых. Ценная промысловая рыба. Ручьевая и озерная формы, как и проходная кумжа,— объекты искусственного разведения. Ловить кумжу можно на мормыша и специального воблера. ";

        L.w[2, 20, 19] = "Brown trout";
        L.w[2, 20, 20] = "Max weight: 48 lb.\nDepth: 33-650 ft.";
        L.w[2, 20, 21] = "The brown trout is a European species of salmonid fish that has been widely introduced into suitable environments globally. Field studies have demonstrated that brown trout fed on several animal prey species, aquatic invertebrates being the most abundant prey items. You can catch a trout on special wobbler and shrimps.";

        L.w[1, 20, 22] = "Карп";
        L.w[1, 20, 23] = "Максимальный вес: 20 кг.\nГлубина: от 10 до 30 метров";
        L.w[1, 20, 24] = "Вид пресноводных лучепёрых рыб семейства карповых. Методом селекции получены культурные формы. Внесён в список 100 самых опасных инвазивных видов. Крупная всеядная рыба с толстым, умеренно удлинённым телом, покрытым крупной, гладкой, плотно сидящей чешуёй. Ловить карпа можно на мотыля, опарыша и кукурузу.";

        L.w[2, 20, 22] = "Carp";
        L.w[2, 20, 23] = "Max weight: 44 lb.\nDepth: 33-100 ft.";
        L.w[2, 20, 24] = "Carp are various species of oily freshwater fish from the family Cyprinidae, a very large group of fish native to Europe and Asia. Although the carp was an important aquatic food item, as more fish species have become readily available for the table, the importance of carp culture in Western Europe has become less important. You can catch a carp on bloodworms, larvae and corn.";

        // Fish 9 gives items 25–27.
        L.w[1, 20, 25] = "Cеребристый горбыль";
        L.w[1, 20, 26] = "Максимальный вес: 100 кг.\nГлубина: от 15 до 300 метров";
        L.w[1, 20, 27] = "Хищники, живущие в пелагической зоне прибрежных районов. Молодь в возрасте одного года питается мелкими донными рыбами и ракообразными. Достигнув длины 30—40 см обыкновенные серебристые горбыли переходят на питание рыбой. Ловить горбыля можно на специального воблера.";

        L.w[2, 20, 25] = "Сorvina";
        L.w[2, 20, 26] = "Max weight: 220 lb.\nDepth: 50-1000 ft.";
        L.w[2, 20, 27] = "The corvina, also known as the corvina drum, is a saltwater fish of the Sciaenidae family, commonly called croakers or drums. The corvina is highly prized in South America as a food fish. The corvina is similar in appearance to its relatives the weakfish and spotted seatrout. You can catch a corvina on special wobbler.";

        L.w[1, 20, 28] = "Золотая красноперка";
        L.w[1, 20, 29] = "Максимальный вес: 0.8 кг.\nГлубина: от 2 до 25 метров";
        L.w[1, 20, 30] = "Золотая красноперка вид рыб из семейства карповых. Нагуливаются в прибрежных районах с морской водой различной солености, на нерест заходят в реки. Тело вытянутое, с мелкой чешуёй. Отличительным видовым признаком является количество чешуй в боковой линии. Ловить красноперку можно на опарыша, мотыля, а крупную красноперку - на специального воблера.";

        L.w[2, 20, 28] = "Gold redeye";
        L.w[2, 20, 29] = "Max weight: 1.7 lb.\nDepth: 7-80 ft.";
        L.w[2, 20, 30] = "The upper jaw extends to the back of the eye, which is usually red. The redeye is an elongate, slender fish with a large mouth that extends to or slightly behind the rear margin of the eye. Its main food tends to be insects. You can catch a redeye on a bloodworms, larvae, special wobbler.";

        L.w[1, 20, 31] = "Длинноухий солнечник";
        L.w[1, 20, 32] = "Максимальный вес: 2 кг.\nГлубина: от 5 до 25 метров";
        L.w[1, 20, 33] = "Длинноухая солнечная рыба является пресноводной рыбой, представителем семейства Ушастых окуней. Свое название он получил за уникальные удлиненные жаберные крышки. Данный вид предпочитает жизнь в густой растительности, в мелководьях озер. Ловить солнечника можно на мотыля, опарыша, а крупного солнечника - на специального воблера.";

        L.w[2, 20, 31] = "Longear sunfish";
        L.w[2, 20, 32] = "Max weight: 4.4 lb.\nDepth: 16-80 ft.";
        L.w[2, 20, 33] = "Longear sunfish is a freshwater fish in the Centrarchidae family and is native to the southeastern United States. Since it is a popular sport fish, it has been introduced to bodies of water all over North America. It is known for its diet of mollusks and snails. You can catch a longear sunfish on a bloodworms, larvae, special wobbler.";

        L.w[1, 20, 34] = "Щука (крупная)";
        L.w[1, 20, 35] = "Максимальный вес: 35 кг.\nГлубина: от 20 до 200 метров";
        L.w[1, 20, 36] = "Распространена в пресных водах Евразии и Северной Америки. Живёт обычно в прибрежной зоне, в водных зарослях, в непроточных или слабопроточных водах. Тело торпедовидное, голова большая, пасть широкая. Окраска изменчивая, зависит от окружения. Ловить крупную щуку можно на специального воблера.";

        L.w[2, 20, 34] = "Pike (big)";
        L.w[2, 20, 35] = "Max weight: 77 lb.\nDepth: 65-650 ft.";
        L.w[2, 20, 36] = "Northern pike is a species of carnivorous fish of the genus the pikes. They are typical of brackish and fresh waters of the Northern Hemisphere. Pike are found in sluggish streams and shallow, weedy places in lakes, as well as in cold, clear, rocky waters. They are typical ambush predators. You can catch a big pike on special wobbler.";

        L.w[1, 20, 37] = "Красноухий солнечник";
        L.w[1, 20, 38] = "Максимальный вес: 2 кг.\nГлубина: от 5 до 25 метров";
        L.w[1, 20, 39] = "Красноухая солнечная рыба является пресноводной рыбой, представителем семейства Ушастых окуней. Свое название он получил за уникальные удлиненные жаберные крышки. Данный вид предпочитает жизнь в густой растительности, в мелководьях озер. Ловить солнечника можно на мотыля, опарыша, а крупного солнечника - на специального воблера.";

        L.w[2, 20, 37] = "Redear sunfish";
        L.w[2, 20, 38] = "Max weight: 4.4 lb.\nDepth: 15-80 ft.";
        L.w[2, 20, 39] = "Redear sunfish is a freshwater fish in the Centrarchidae family and is native to the southeastern United States. Since it is a popular sport fish, it has been introduced to bodies of water all over North America. It is known for its diet of mollusks and snails. You can catch a redear sunfish on a bloodworms, larvae, special wobbler.";

        L.w[1, 20, 40] = "Морской окунь";
        L.w[1, 20, 41] = "Максимальный вес: 20 кг.\nГлубина: от 30 до 200 метров";
        L.w[1, 20, 42] = "По внешнему виду несколько напоминают речного окуня, но настолько отличаются от него по многим особенностям внешнего и внутреннего строения, что их относят не только к другому семейству, но и к другому отряду рыб. Ловить морского окуня можно на специального воблера.";

        L.w[2, 20, 40] = "Black rockfish";
        L.w[2, 20, 41] = "Max weight: 44 lb.\nDepth: 100-650 ft.";
        // Fish 14 is the last block, at items 40–42, which stays inside the 60-item limit.
        L.w[2, 20, 42] = "Black rockfish are pelagic, that is, they occur on the continental shelf. Like other pelagic fish, they spend most of their time amid the water columns and are generally associated with rougher terra. You can catch a black rockfish on special wobbler.";

        // Section 21 keeps each location in four items: name, depth, a fact and the fish that can
        // be caught there. This small lake block is items 1–4.
        L.w[1, 21, 1] = "Малое озеро";
        L.w[1, 21, 2] = "Максимальная глубина: 35 м.";
        L.w[1, 21, 3] = "В озеро впадают три крупные реки. Наибольшая ширина озера - 27 км.";
        L.w[1, 21, 4] = "В озере можно ловить ерша, окуня и плотву (чебака).";

        L.w[2, 21, 1] = "Small lake";
        L.w[2, 21, 2] = "Max depth: 120 ft.";
        L.w[2, 21, 3] = "Three large rivers flow into the lake. The greatest width of the lake is 16 mile.";
        L.w[2, 21, 4] = "In the lake you can catch ruff, perch and roach.";

        L.w[1, 21, 5] = "Карпов пруд";
        L.w[1, 21, 6] = "Максимальная глубина: 25 м.";
        L.w[1, 21, 7] = "Пруд поражает своим природным ландшафтом. Наибольшая ширина пруда - 15 км.";
        L.w[1, 21, 8] = "В пруду можно ловить карпа и плотву (чебака).";

        L.w[2, 21, 5] = "Pond of carp";
        L.w[2, 21, 6] = "Max depth: 80 ft.";
        L.w[2, 21, 7] = "Pond with a beautiful natural landscape. The greatest width of the pond is 7 mile.";
        L.w[2, 21, 8] = "In the pond you can catch carp and roach.";

        L.w[1, 21, 9] = "Щучья заводь";
        L.w[1, 21, 10] = "Максимальная глубина: 45 м.";
        L.w[1, 21, 11] = "Типичное для этой местности водно-болотное угодье. Наибольшая ширина угодья - 5 км.";
        L.w[1, 21, 12] = "Здесь вы можете поймать щуку и окуня.";

        L.w[2, 21, 9] = "Bay of pike";
        L.w[2, 21, 10] = "Max depth: 150 ft.";
        L.w[2, 21, 11] = "Typical for this area is a wetland. The greatest width of the pond is 3 mile.";
        L.w[2, 21, 12] = "In the pond you can catch pike and perch.";

        L.w[1, 21, 13] = "Великие озера";
        L.w[1, 21, 14] = "Максимальная глубина: 400 м.";
        L.w[1, 21, 15] = "Самая большая группа пресноводных озер на Земле. Озера связаны между собой реками и каналами.";
        L.w[1, 21, 16] = "Здесь вы можете поймать солнечников и красноперок.";

        L.w[2, 21, 13] = "Great Lakes";
        L.w[2, 21, 14] = "Max depth: 1300 ft.";
        L.w[2, 21, 15] = "The Great Lakes is the largest group of freshwater lakes on Earth by total area.";
        L.w[2, 21, 16] = "Here you can catch sunfish and redeye.";

        // Location 5 starts at 4·5−3 = 17, which matches section 11 item 5.
        L.w[1, 21, 17] = "Река Амур";
        L.w[1, 21, 18] = "Максимальная глубина: 56 м.";
        L.w[1, 21, 19] = "Длина реки — 2824 километров от места слияния рек Шилка и Аргунь до его впадения в Амурский лиман.";
        L.w[1, 21, 20] = "Здесь вы можете поймать щуку, амура и кумжу.";

        L.w[2, 21, 17] = "Amur river";
        L.w[2, 21, 18] = "Max depth: 180 ft.";
        L.w[2, 21, 19] = "The Amur River is the only river in the world in which subtropical Asian fish such as snakehead, coexist with Arctic Siberian fish, such as pike.";
        L.w[2, 21, 20] = "Here you can catch pike, amur and brown trout.";

        L.w[1, 21, 21] = "Охотское море";
        L.w[1, 21, 22] = "Средняя глубина: 800 м.";
        L.w[1, 21, 23] = "Охотское море названо по имени реки Охота, которое в свою очередь происходит от эвенского окат — река.";
        L.w[1, 21, 24] = "Здесь вы можете поймать горбыля и морского окуня.";

        // Location 6 is the last block, at items 21–24.
        L.w[2, 21, 21] = "Sea of Okhotsk";
        L.w[2, 21, 22] = "Average depth: 2500 ft.";
        L.w[2, 21, 23] = "In winter, navigation on much of the Sea of Okhotsk becomes difficult or impossible due to the formation of large ice floes.";
        L.w[2, 21, 24] = "Here you can catch rockfish and corvina.";

        //English

        L.w[2, 1, 0] = "You're dead";
        // From here on, the English texts fill slot 2 with the same section and item numbers as
        // the Russian block above.
        L.w[2, 1, 1] = "You failed to survive in Siberia. The harsh conditions turned to be stronger than you.";

        L.w[2, 1, 4] = "Congratulations! You survived!";

        L.w[2, 1, 2] = "Continue";
        L.w[2, 1, 3] = "New game";

        L.w[2, 10, 0] = "It's getting cold.";
        L.w[2, 10, 1] = "I am cold. It's time to find a house to keep warm.";
        L.w[2, 10, 2] = "I'm freezing! Need to rush into the house.";
        L.w[2, 10, 3] = "Ran out of supplies. It would be great to find something to eat.";
        L.w[2, 10, 4] = "There is absolutely nothing to eat. Try catching some fish.";
        L.w[2, 10, 5] = "I haven't eaten anything for a long time. I am running out of energy.";
        L.w[2, 10, 6] = "The competition for fishing began!";
        L.w[2, 10, 7] = "Run out of ammo. Looks like you’ll have to catch a fish.";

        L.w[2, 10, 8] = "Can’t take any more fresh meat.";
        L.w[2, 10, 9] = "Can’t take any more wood.";
        L.w[2, 10, 10] = "Nice shot! Distance ";
        L.w[2, 10, 11] = "The stock of fresh meat was replenished!";
        L.w[2, 10, 12] = "Congratulations! You have passed ";
        L.w[2, 10, 13] = "miles. You managed to get ";
        L.w[2, 10, 14] = "lbs of meat.";

        // Items 15 and 16 again frame a number. Here item 16 has no leading space, so the joining
        // code supplies any spacing.
        L.w[2, 10, 15] = "Chukchi offer you to exchange half of the meat on ";
        L.w[2, 10, 16] = "rounds of ammo.";

        L.w[2, 10, 17] = "Click on the door to open it.";
        L.w[2, 10, 18] = "I smell smoke, the house is somewhere near! Check the map!.";
        L.w[2, 10, 19] = "It’s the helicopter! I can hear it very close!";

        // These fragments wrap a distance and a time span, in the same order as the Russian items
        // 20–22.
        L.w[2, 10, 20] = "Congratulations! You passed ";
        L.w[2, 10, 21] = " miles for  ";
        L.w[2, 10, 22] = "Now you have new locations unlocked! ";
        L.w[2, 10, 23] = "Not enough wood for construction!";

        L.w[2, 10, 24] = "Accept";
        L.w[2, 10, 25] = "Cancel";

        L.w[2, 10, 26] = "days";
        L.w[2, 10, 27] = "hours";

        // The shop pages use the same slots as in Russian, so an item number always points to the
        // same product in either language.
        L.w[2, 10, 30] = "Baits & wobblers";
        L.w[2, 10, 31] = "Equipments & other";
        L.w[2, 10, 32] = "Rifle";
        L.w[2, 10, 33] = "Disable ads for 3 months";
        L.w[2, 10, 34] = "Unlock all levels";
        L.w[2, 10, 35] = "Disable ads for 1 year";
        L.w[2, 10, 36] = "Infinite ammo";
        L.w[2, 10, 37] = "Infinite bait";
        L.w[2, 10, 38] = "Close";

        L.w[2, 10, 40] = "Baits & wobblers";
        L.w[2, 10, 41] = "Equipments & other";
        // Items 42–46 are bait packs, with the count after the line break, matching the Russian
        // items 42–46.
        L.w[2, 10, 42] = "shrimps\n10 pc.";
        L.w[2, 10, 43] = "larvae\n10 pc.";
        L.w[2, 10, 44] = "bloodworms\n10 pc.";
        L.w[2, 10, 45] = "corn\n10 pc.";
        L.w[2, 10, 46] = "small fish\n3 pc.";
        L.w[2, 10, 47] = "wobbler\nfor pike";
        L.w[2, 10, 48] = "wobbler\nfor sunfish";
        L.w[2, 10, 49] = "wobbler\nfor brown trout";
        L.w[2, 10, 50] = "wobbler\nfor rockfish";
        L.w[2, 10, 51] = "wobbler\nfor corvina";
        L.w[2, 10, 52] = "Close";

        // The location names here follow the same order as the English blocks in section 21.
        L.w[2, 11, 0] = "Choose location for fishing";
        L.w[2, 11, 1] = "small lake";
        L.w[2, 11, 2] = "pond of carp";
        L.w[2, 11, 3] = "bay of pike";
        L.w[2, 11, 4] = "great lakes";
        L.w[2, 11, 5] = "amur river";
        L.w[2, 11, 6] = "sea of okhotsk";
        L.w[2, 11, 7] = "Duration, in min:";
        L.w[2, 11, 8] = "Back";
        L.w[2, 11, 49] = "Ok";

        // These are the English main menu labels, set in section 32 items 0–5.
        L.w[2, 32, 0] = "Play";
        L.w[2, 32, 1] = "New game";
        L.w[2, 32, 2] = "Rating";
        L.w[2, 32, 3] = "Settings";
        L.w[2, 32, 4] = "Shop";
        L.w[2, 32, 5] = "Exit";
        //настройки 
        L.w[2, 38, 0] = "Settings";
        // Item 4 is the language option label, set here to "Ru/En".
        L.w[2, 38, 1] = "Graphics level";
        L.w[2, 38, 2] = "Difficult level";
        L.w[2, 38, 3] = "Sound";
        L.w[2, 38, 4] = "Ru/En";
        L.w[2, 38, 5] = "Tips";
        L.w[2, 38, 6] = "Advertise";
        L.w[2, 38, 7] = "Close";
        L.w[2, 38, 8] = "Apply";

        // Items 12 and 13 are the two language names, and they are set only in slot 2. L.w[1, 38,
        // 12] and L.w[1, 38, 13] stay null.
        L.w[2, 38, 12] = "Русский";
        L.w[2, 38, 13] = "English";

        // Section 48 again sets only items 0, 1 and 8.
        L.w[2, 48, 0] = "Send";
        L.w[2, 48, 1] = "Close";

        L.w[2, 48, 8] = "Try again";

        // These are the same section 49 keys as in Russian: 0, 27, 29, 34 and 35.
        L.w[2, 49, 0] = "Cancel";
        L.w[2, 49, 27] = "Disable ads for 3 months";
        L.w[2, 49, 29] = "Disable ads for 1 year";
        L.w[2, 49, 34] = "Thank you for your purchase!";
        L.w[2, 49, 35] = "You bought: ";

        // The English rating texts keep the same item numbers as the Russian ones, from 0 to 23.
        L.w[2, 12, 0] = "Congratulations! You won! You have the biggest catch!";

        L.w[2, 12, 1] = "You took ";
        L.w[2, 12, 2] = "st place.";

        // Items 3–12 are the ten English opponent names.
        L.w[2, 12, 3] = "Aaron Smith";
        L.w[2, 12, 4] = "David Johnson";
        L.w[2, 12, 5] = "Ferdinand Williams";
        L.w[2, 12, 6] = "Graham Jones";
        L.w[2, 12, 7] = "Kenneth Brown";
        L.w[2, 12, 8] = "Osteen Davis";
        L.w[2, 12, 9] = "Samuel Miller";
        L.w[2, 12, 10] = "Tony Wilson";
        L.w[2, 12, 11] = "Marvin Moore";
        L.w[2, 12, 12] = "Henry Taylor";

        // This is the value that "manname" gets when the language index is 2.
        L.w[2, 12, 13] = "You";

        // Items 14 and 15 are the English count and weight units.
        L.w[2, 12, 14] = "PC.";
        L.w[2, 12, 15] = "lb.";
        L.w[2, 12, 16] = "Reset";
        L.w[2, 12, 17] = "The rating is empty";

        // Items 18 and 19 frame a fish name and a weight. Items 21 and 23 are followed by a coin
        // amount and then item 20.
        L.w[2, 12, 18] = "You caught a ";
        L.w[2, 12, 19] = " weighting ";
        L.w[2, 12, 21] = "Congratulations! You won! You have the biggest catch! Your winnings ";
        L.w[2, 12, 22] = "You took ";
        L.w[2, 12, 23] = "st place. Your winnings ";
        L.w[2, 12, 20] = " coins.";
        // This runs only after both languages are filled, and it reads Global.LANGUAGE, not the
        // stored preference. A value of 1 stores "Ты" and 2 stores "You". Any other index from 0
        // to 19 stores null, and an index past 19 throws.
        PlayerPrefs.SetString("manname", L.w[Global.LANGUAGE, 12, 13]);

        // Application.loadedLevelName is the name of the current scene, so the three screen calls
        // happen only in the "menu" scene.
        if (Application.loadedLevelName == "menu")
        {
            // These calls come after the table is built, so they can use its texts.
            // FindObjectOfType returns null when no such object is in the scene, and calling
            // onStart on null then throws, which stops the calls that follow it.
            FindObjectOfType<Result>().onStart();
            FindObjectOfType<FishWnd>().onStart();
            FindObjectOfType<LakeInfo>().onStart();
        }
    }
}
