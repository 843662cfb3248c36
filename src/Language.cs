/*
 * Keeps one shared table from TranslateState keys to display text for the active language, and
 * fills it from three hard-coded tables. Set clears the table, loads one language through
 * SetEnglish, SetPolish or SetGermany, then passes the choice to ManagerUI and the Player
 * instance, so every GetString call after it reads the new text. The GetString overloads look up a
 * key and, in most forms, put arguments into the "(X1)" and "(X2)" tokens of the stored template.
 * A lookup made before any Set call, or for a key the loaded table lacks, logs a warning and
 * returns null. GetClassGroupName builds class-group labels from the class-name entries, so it
 * follows the active language without a table of its own.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static and works on the one shared mDictionary, so the active language is
/// process-wide. Creating an instance gives nothing, since there is no instance state, and
/// switching language in one place changes the text every caller sees from then on.
/// </summary>
public class Language
{
    /// <summary>
    /// Chooses which table Set loads. With default numbering EN is 0, PL is 1, DE is 2 and Count is
    /// 3, so Count equals the number of languages before it while new languages are inserted above
    /// it. Count is not a language: Set has no case for it, so passing it clears the table and
    /// loads nothing.
    /// </summary>
    public enum Type
    {
        EN,
        PL,
        DE,
        Count
    }

    /// <summary>
    /// The table for the active language, shared by all callers. It starts empty, so any GetString
    /// call before the first Set logs a warning and returns null. Only Set and the three loaders
    /// write to it; every other method only reads. Keys must be unique, because Dictionary.Add
    /// throws ArgumentException on a key that is already present, but values may repeat.
    /// </summary>
    static Dictionary<TranslateState, string> mDictionary = new Dictionary<TranslateState, string>();
    
    /// <summary>
    /// Rebuilds the table for the given language and then notifies the rest of the game. Example:
    /// calling Set(Type.DE) while English is active empties the English entries, adds the German
    /// ones, passes DE to ManagerUI.UpdateTranslations and stores DE in
    /// Player.Instance.LanguageType, then logs a message. Calling it again with the same language
    /// rebuilds the same table from scratch.
    /// </summary>
    public static void Set(Type type)
    {
        // Clearing must come before loading. Each loader uses Add, and Add throws
        // ArgumentException for a key already in the table, so a second Set without this step
        // would fail on its first entry. Clearing also removes entries of the previous language
        // that the new language might not define, so they cannot show through.
        mDictionary.Clear();

        // Count, or an int cast to Type that matches no case, falls through every case: the table
        // stays empty after the Clear, yet the UI update, the player assignment and the log line
        // below still run with that value.
        switch(type)
        {
            case Type.EN:
                SetEnglish();
                break;
            case Type.DE:
                SetGermany();
                break;
            case Type.PL:
                SetPolish();
                break;
        }

        // Runs only after the table is full, so any GetString call the UI makes while it updates
        // already returns text in the new language. Moving this call above the switch would let
        // the UI read an empty table and get nulls.
        ManagerUI.UpdateTranslations(type);
        // Records the chosen value on the player, including Count if that was passed. The call
        // reads Player.Instance, so if it is null this line throws a NullReferenceException after
        // the table and the UI have already switched.
        Player.Instance.LanguageType = type;

        Debug.Log("Language changed.");
    }

    /// <summary>
    /// Returns the stored text exactly as it is, with no token handling. Example: Price in English
    /// gives "Value: (X1)" with the token still in it, so templates go through one of the overloads
    /// that take arguments. For a missing key it logs the key and returns null. A caller that joins
    /// the result with + gets the other parts only, because string concatenation treats null as
    /// empty.
    /// </summary>
    public static string GetString(TranslateState key)
    {
        // ContainsKey followed by the indexer makes two lookups. The check is needed because the
        // indexer alone would throw KeyNotFoundException for a missing key, and the method returns
        // null instead.
        if (mDictionary.ContainsKey(key))
        {
            return mDictionary[key];
        }
        else
        {
            // The key's enum name is written into the message, so the warning in the Unity console
            // names the missing entry, for example "Can't find language state: Price" when nothing
            // is loaded.
            Debug.LogWarning("Can't find language state: " + key);
        }
        
        return null;
    }

    /// <summary>
    /// Puts the translated text of valueKey into the "(X1)" token of key. Example in English: QuestionBuy
    /// with Pumpkin gives "Do you really want to buy: Pumpkin?". Both keys must exist, or the
    /// result is null. Since this overload is not generic, the compiler picks it over
    /// GetString&lt;T&gt; whenever the second argument is a TranslateState.
    /// </summary>
    public static string GetString(TranslateState key, TranslateState valueKey)
    {
        if (mDictionary.ContainsKey(key) && mDictionary.ContainsKey(valueKey))
        {
            // Replace swaps every "(X1)" in the text of key, not just the first one. The text of
            // valueKey is inserted unchanged, and Replace runs only once, so a "(X1)" inside the
            // text of valueKey stays in the result.
            return mDictionary[key].Replace("(X1)", mDictionary[valueKey]);
        }
        else
        {
            // Either key may be the missing one, so both names go into the warning. The method
            // returns null even when only valueKey is missing, so the text of key is not returned
            // without its value.
            Debug.LogWarning("Can't find language state: " + key + " or " + valueKey);
        }

        return null;
    }

    /// <summary>
    /// Formats v1 with its own ToString, so numbers follow the current thread culture: a float 1.5
    /// prints as "1,5" under a culture that uses a decimal comma. Example: Rank in Polish with 3
    /// gives "Ranga: 3". A template with no token comes back unchanged. A TranslateState argument
    /// never reaches this overload, because the compiler picks the non-generic one. A string
    /// argument also goes to the non-generic string overload.
    /// </summary>
    public static string GetString<T>(TranslateState key, T v1)
    {
        if (mDictionary.ContainsKey(key))
        {
            // If v1 is a null reference type, v1.ToString() throws NullReferenceException, but
            // only when the key exists, because a missing key returns before this line. A Nullable
            // value with no value prints as an empty string, so "Rank: (X1)" becomes "Rank: ".
            return mDictionary[key].Replace("(X1)", v1.ToString());
        }
        else
        {
            Debug.LogWarning("Can't find language state: " + key);
        }

        return null;
    }

    /// <summary>
    /// Both values share one type argument. Passing 3 and 7.5f makes C# infer float, so 3 prints as
    /// "3"; an int mixed with a string does not compile unless T is given explicitly, for example
    /// as object. Example in English: MissionEnemiesLevel with 3 and 7 gives "Level of enemies:
    /// 3-7".
    /// </summary>
    public static string GetString<T>(TranslateState key, T v1, T v2)
    {
        if (mDictionary.ContainsKey(key))
        {
            // "(X1)" is replaced before "(X2)", so if the text of v1 itself contains "(X2)", v2
            // replaces that too. If the template has no "(X2)", v2 is ignored. Example: ChargeInfo
            // in English with 20 and 150 gives "20% chance to cease opponent's spell. Dealing him
            // 150% of this ability damage".
            return mDictionary[key].Replace("(X1)", v1.ToString()).Replace("(X2)", v2.ToString());
        }
        else
        {
            Debug.LogWarning("Can't find language state: " + key);
        }

        return null;
    }

    /// <summary>
    /// For string arguments the compiler prefers this non-generic overload to GetString&lt;T&gt;.
    /// Passing null for v1 does not throw here: String.Replace with a null replacement removes the
    /// token, so "Rank: (X1)" becomes "Rank: ". The generic path would throw for the same null.
    /// </summary>
    public static string GetString(TranslateState key, string v1)
    {
        if (mDictionary.ContainsKey(key))
        {
            return mDictionary[key].Replace("(X1)", v1);
        }
        else
        {
            Debug.LogWarning("Can't find language state: " + key);
        }

        return null;
    }

    /// <summary>
    /// Builds the label from the class-name entries, so it always matches the active table. Example
    /// in German: FrostAndFireMage gives "Eismagier, Feuermagier", and Warrior gives "Krieger". A
    /// single-class group returns the GetString result as it is, including null when the class key
    /// is missing.
    /// </summary>
    public static string GetClassGroupName(HeroClassUseItemGroupType type)
    {
        switch(type)
        {
            case HeroClassUseItemGroupType.Warrior:
            return GetString(TranslateState.ClassWarrior);
            case HeroClassUseItemGroupType.Rogue:
            return GetString(TranslateState.ClassRogue);
            case HeroClassUseItemGroupType.FrostMage:
            return GetString(TranslateState.ClassFrostMage);
            case HeroClassUseItemGroupType.FireMage:
            return GetString(TranslateState.ClassFireMage);
            case HeroClassUseItemGroupType.Paladin:
            return GetString(TranslateState.ClassPaladin);
            // The two combined groups join two class names with ", ". If one key is missing, its
            // GetString call returns null, which concatenates as empty: a missing ClassWarrior
            // turns English WarriorAndRogue into ", Rogue", and both lookups can log their own
            // warning.
            case HeroClassUseItemGroupType.WarriorAndRogue:
            return GetString(TranslateState.ClassWarrior) + ", " + GetString(TranslateState.ClassRogue); 
            case HeroClassUseItemGroupType.FrostAndFireMage:
            return GetString(TranslateState.ClassFrostMage) + ", " + GetString(TranslateState.ClassFireMage); 
        }

        // Any group value not listed above, including values added to the enum later, returns the
        // literal text "NULL" rather than a null reference. A caller testing for null will not
        // catch this case, and the text is the same in every language.
        return "NULL";
    }

    /// <summary>
    /// Loads the Polish texts. Set calls it only after Clear; calling it a second time without
    /// clearing would throw ArgumentException on the first Add, because each key is already
    /// present. Each key may appear only once in this method. The order of the Add calls does not
    /// matter for lookups, because the table is keyed.
    /// </summary>
    static void SetPolish()
    {
        mDictionary.Add(TranslateState.Level,                   "Poziom postaci");
        mDictionary.Add(TranslateState.Options,                 "Opcje");
        mDictionary.Add(TranslateState.Inventory,               "Plecak");
        mDictionary.Add(TranslateState.Skills,                  "Umiejętności");
        mDictionary.Add(TranslateState.Equipment,               "Ekwipunek");
        mDictionary.Add(TranslateState.Farming,                 "Farmerstwo");
        mDictionary.Add(TranslateState.Alchemy,                 "Alchemia");
        mDictionary.Add(TranslateState.HitChance,               "Szansa trafienia");
        mDictionary.Add(TranslateState.CritChance,              "Szansa krytyczna");
        mDictionary.Add(TranslateState.PhysicProtection,        "Ochrona fizyczna");
        mDictionary.Add(TranslateState.FireProtection,          "Ochrona przed ogniem");
        mDictionary.Add(TranslateState.IceProtection,           "Ochrona przed lodem");
        mDictionary.Add(TranslateState.AlchemyUse,              "Użycie: Ten przedmiot wykorzystywany jest do alchemii.");
        mDictionary.Add(TranslateState.FarmingUse,              "Użycie: Zasiej na farmie żeby uzyskać plony.");
        // A template with one token for the generic or string overload: Price with 250 gives
        // "Wartość: 250". Fetched through the single-argument GetString, it shows "(X1)"
        // literally.
        mDictionary.Add(TranslateState.Price,                   "Wartość: (X1)");
        mDictionary.Add(TranslateState.Rank,                    "Ranga: (X1)");
        mDictionary.Add(TranslateState.ClassWarrior,            "Wojownik");
        mDictionary.Add(TranslateState.ClassRogue,              "Łotrzyk");
        mDictionary.Add(TranslateState.ClassFrostMage,          "Mag lodu");
        mDictionary.Add(TranslateState.ClassFireMage,           "Mag ognia");
        mDictionary.Add(TranslateState.ClassPaladin,            "Paladyn");
        // No token here. The text ends with a colon and a space, so a caller that appends the cost
        // directly, for example "Wymagania rekrutacji: " + "500", gets the gap without adding its
        // own.
        mDictionary.Add(TranslateState.RecruitCost,             "Wymagania rekrutacji: ");
        mDictionary.Add(TranslateState.RecruitText,             "Rekrutuj");
        mDictionary.Add(TranslateState.TypeSeeds,               "Nasiona");
        mDictionary.Add(TranslateState.TypeScroll,              "Przepis");
        mDictionary.Add(TranslateState.Shop,                    "Sklep");
        mDictionary.Add(TranslateState.Hero,                    "Bohater");
        mDictionary.Add(TranslateState.Heroes,                  "Bohaterowie");
        mDictionary.Add(TranslateState.Require,                 "Wymagania:");
        mDictionary.Add(TranslateState.Class,                   "Klasa");
        mDictionary.Add(TranslateState.Experience,              "Doświadczenie");
        mDictionary.Add(TranslateState.Vitality,                "Witalność");
        mDictionary.Add(TranslateState.AttackPower,             "Obrażenia fizyczne");
        mDictionary.Add(TranslateState.MagicPower,              "Obrażenia magiczne");
        mDictionary.Add(TranslateState.Strength,                "Siła");
        mDictionary.Add(TranslateState.Magic,                   "Magia");
        mDictionary.Add(TranslateState.Statistics,              "Statystyki");
        mDictionary.Add(TranslateState.Warehouse,               "Depozyt");
        mDictionary.Add(TranslateState.Inactive,                "Nieaktywny");
        mDictionary.Add(TranslateState.Health,                  "Życie");
        mDictionary.Add(TranslateState.DescriptionWarrior,      "Krasnolud wojownik władający ciężkim orężem. Cechuje go wolne, ale silne uderzenie.");
        mDictionary.Add(TranslateState.DescriptionRogue,        "Krasnolud łotrzyk. Najszybszy cichy morderca. Jego umiejętności powalą wroga na kolana.");
        mDictionary.Add(TranslateState.DescriptionFrostMage,    "Krasnolud władający magią lodu. W pełni wytrenowany potrafi zamrażać przeciwników.");
        mDictionary.Add(TranslateState.DescriptionFireMage,     "Krasnolud władający magią ognia. Posiada potężne czary ofensywne z kręgu magii ognia.");
        mDictionary.Add(TranslateState.DescriptionPaladin,      "Krasnolud paladyn. Potrafi leczyć lekkie rany i wspierać drużynę świętymi zaklęciami.");
        // Meant for the two-key overload: QuestionBuy with Pumpkin gives "Czy napewno chcesz
        // kupić: Dynia?", because the value text is looked up in the same Polish table. A plain
        // string can be passed instead through the string overload.
        mDictionary.Add(TranslateState.QuestionBuy,             "Czy napewno chcesz kupić: (X1)?");
        mDictionary.Add(TranslateState.Pumpkin,                 "Dynia");
        mDictionary.Add(TranslateState.Garlic,                  "Czosnek");
        mDictionary.Add(TranslateState.Carrot,                  "Marchew");
        mDictionary.Add(TranslateState.Corn,                    "Kukurydza");
        mDictionary.Add(TranslateState.Tomato,                  "Pomidor");
        mDictionary.Add(TranslateState.Mushrooms,               "Grzyby");
        mDictionary.Add(TranslateState.Ginseng,                 "Żeń-szeń");
        mDictionary.Add(TranslateState.HealPlant,               "Roślina lecznicza");
        mDictionary.Add(TranslateState.Cotton,                  "Bawełna");
        mDictionary.Add(TranslateState.BlackLical,              "Czarny bez");
        mDictionary.Add(TranslateState.RavenHerb,               "Krucze ziele");
        mDictionary.Add(TranslateState.WolfBush,                "Wilczy krzew");
        mDictionary.Add(TranslateState.DragonHerb,              "Smocze ziele");
        mDictionary.Add(TranslateState.Attack,                  "Atak");
        // The token sits just before a percent sign, so callers pass a bare number: AttackInfo
        // with 120 gives "Zadaje 120% obrażeń od używanej broni.". Passing "120%" would print the
        // sign twice.
        mDictionary.Add(TranslateState.AttackInfo,              "Zadaje (X1)% obrażeń od używanej broni.");
        mDictionary.Add(TranslateState.Dodge,                   "Unik");
        mDictionary.Add(TranslateState.DodgeInfo,               "(X1)% szansy na unik następnego ciosu.");
        mDictionary.Add(TranslateState.Charge,                  "Szarża");
        // Uses both tokens, so it goes through the two-value generic overload: ChargeInfo with 20
        // and 150 gives "20% szansy na przerwanie umiejętności przeciwnika oraz 150% obrażeń od
        // używanej broni.".
        mDictionary.Add(TranslateState.ChargeInfo,              "(X1)% szansy na przerwanie umiejętności przeciwnika oraz (X2)% obrażeń od używanej broni.");
        mDictionary.Add(TranslateState.Heal,                    "Uleczenie");
        mDictionary.Add(TranslateState.HealInfo,                "Ulecza postać gracza o (X1)% jego całkowitego życia.");
        mDictionary.Add(TranslateState.DialogueGrim,            "Handlarz Grim: Witaj! Mówią na mnie Grim! Zajmuje się sprzedażą i skupem przedmiotów. Czy chcesz ze mną handlować?");
        mDictionary.Add(TranslateState.DialogueFarmer,          "Farmer Nori: Zajmuję się sprzedażą nasion. Czy chcesz coś kupić?");
        mDictionary.Add(TranslateState.DialogueAlchemist,       "Alchemik Morag: Nazywają mnie Morag. Posiadam przepisy do przyrządzenia mikstur. Potrzebujesz czegoś?");
        mDictionary.Add(TranslateState.DialogueWarehouse,       "Bankier Anders: Pilnuję dóbr całej wioski. Chcesz coś schować do depozytu mój przyjacielu?");
        mDictionary.Add(TranslateState.DialogueCrafting,        "Kowal Jim: Rzemiosło to podstawa w tym świecie! Najwięcej na nim zarobisz! Czy chcesz kupić jakiś przepis?");
        mDictionary.Add(TranslateState.InfoMaxUpgrade,          "Poziom tej umiejętności został już maksymalnie rozwinięty.");
        // The token sits in the middle of the sentence. With the two-key overload and Desert as
        // the value key, the result is "Potrzebujesz licencji: Pustynia na polowanie tutaj.".
        mDictionary.Add(TranslateState.InfoHuntingLicense,      "Potrzebujesz licencji: (X1) na polowanie tutaj.");
        mDictionary.Add(TranslateState.WarningDistance,         "Jesteś zbyt blisko, żeby użyć tej umiejętności");
        mDictionary.Add(TranslateState.DescriptionPlague,       "Pustelnik - agresywna postać żyjąca całkowicie z daleka od wiosek krasnoludów. Mieszka w jaskini i mówi w dziwnym języku.");
        mDictionary.Add(TranslateState.DescriptionDeath,        "Śmierć - władca ciemności. Posiada silne magiczne ataki. Jest całkowicie odporny na atak magią.");
        mDictionary.Add(TranslateState.DescriptionSkeleton,     "Szkielet - ożywione kości umarłych goblinów. Nikt nie wie, dlaczego powstają z martwych.");
        mDictionary.Add(TranslateState.DescriptionSkeletonMage, "Szkielet mag - powstał z martwych, wychodząc z podziemi starego klasztoru magów. Atakuje swojego przeciwnika magią.");
        mDictionary.Add(TranslateState.DescriptionGoblin,       "Goblin - stworzenie zamieszkujące lasy i jaskinie. Jest zwinny i złośliwy. Lubi kolekcjonować wszystko, co znajdzie na swojej drodze.");
        mDictionary.Add(TranslateState.WarriorHit,              "Mocne Uderzenie");
        mDictionary.Add(TranslateState.WarriorFocus,            "Skupienie");
        // WarriorCharge has the same text as Charge. This is allowed because the table only needs
        // unique keys; the two keys are still looked up separately, so changing one text leaves
        // the other unchanged.
        mDictionary.Add(TranslateState.WarriorCharge,           "Szarża");
        mDictionary.Add(TranslateState.RogueFastAttack,         "Szybki Atak");
        mDictionary.Add(TranslateState.RogueThrow,              "Rzut Sztyletem");
        mDictionary.Add(TranslateState.RogueSleep,              "Cięcie");
        mDictionary.Add(TranslateState.MageFrostBolt,           "Sopel Lodu");
        mDictionary.Add(TranslateState.MageIceBlock,            "Bryła Lodu");
        mDictionary.Add(TranslateState.MageFrostArea,           "Lodowa Fala");
        mDictionary.Add(TranslateState.MageFireBall,            "Kula Ognia");
        mDictionary.Add(TranslateState.MageFireWave,            "Fala Ognia");
        mDictionary.Add(TranslateState.MageMeteorStrike,        "Meteoryt");
        mDictionary.Add(TranslateState.PaladinHolyAttack,       "Święty Atak");
        mDictionary.Add(TranslateState.PaladinHolyEnergy,       "Święta Energia");
        // PaladinGodHeal repeats the text of Heal, "Uleczenie". Both keys stay separate entries,
        // and each must be added exactly once.
        mDictionary.Add(TranslateState.PaladinGodHeal,          "Uleczenie");       
        mDictionary.Add(TranslateState.MissionLocation,         "Lokacja: (X1)");
        mDictionary.Add(TranslateState.MissionWaves,            "Ilość fal: (X1)");
        mDictionary.Add(TranslateState.MissionEnemiesCount,     "Ilość przeciwników: (X1)");
        // Used with two values for a level range: MissionEnemiesLevel with 4 and 9 gives "Poziomy
        // przeciwników: 4-9". With the one-value overload the result would keep "(X2)" literally.
        mDictionary.Add(TranslateState.MissionEnemiesLevel,     "Poziomy przeciwników: (X1)-(X2)");
        // MissionNumber with 12 gives "Misja 12". A float argument would follow the current
        // culture's number format, since the generic overload calls ToString.
        mDictionary.Add(TranslateState.MissionNumber,           "Misja (X1)");
        mDictionary.Add(TranslateState.MissionReward,           "Nagroda");
        mDictionary.Add(TranslateState.Forest,                  "Las");
        mDictionary.Add(TranslateState.Desert,                  "Pustynia");
        mDictionary.Add(TranslateState.Buy,                     "Kup");
        mDictionary.Add(TranslateState.QuestionLicenceBuy,      "Czy na pewno chcesz kupić tę licencję?");
        mDictionary.Add(TranslateState.Crafting,                "Rzemiosło");
        mDictionary.Add(TranslateState.Kills,                   "Zabitych");
        mDictionary.Add(TranslateState.Damage,                  "Obrażenia");
        mDictionary.Add(TranslateState.EndMissionTitle,         "Podsumowanie");
        mDictionary.Add(TranslateState.Win,                     "Zwycięstwo");
        // The "x" comes after the token, so AdReward with 2 gives "Otrzymujesz nagrodę! 2x".
        mDictionary.Add(TranslateState.AdReward,                "Otrzymujesz nagrodę! (X1)x");
        mDictionary.Add(TranslateState.DropChance,              "Szansa zdobycia");
        mDictionary.Add(TranslateState.SmallHealthPotion,       "Mały eliksir życia");
        mDictionary.Add(TranslateState.LargeHealthPotion,       "Duży eliksir życia");
        mDictionary.Add(TranslateState.PoisonPotion,            "Trucizna");
        mDictionary.Add(TranslateState.TypeElixir,              "Eliksir");
        mDictionary.Add(TranslateState.CharacterNeed,           "Musisz posiadać chociaż jednego aktywnego bohatera! Czy chcesz wybrać, postać?");
        mDictionary.Add(TranslateState.EqUse,                   "Użycie: Ten przedmiot zwiększa statystyki bohatera.");
        mDictionary.Add(TranslateState.RingOfStrength,          "Pierścień siły");
        // TypePotions repeats the text of TypeElixir. They are two separate keys, so callers using
        // either one get "Eliksir".
        mDictionary.Add(TranslateState.TypePotions,             "Eliksir");

        // The tutorial lines are keyed T1 to T35, with T18U among them. None of them has a token,
        // so they are read with the single-argument GetString, and each one needs a matching Add
        // in the other two loaders to appear in every language.
        mDictionary.Add(TranslateState.T1,                      "Witaj w wiosce krasnoludów mój przyjacielu!");
        mDictionary.Add(TranslateState.T2,                      "Orkowie zabrali nam wszystko! Zniszcz ich i odbij fortecę na północy!");
        mDictionary.Add(TranslateState.T3,                      "Będziesz musiał najpierw stworzyć swój ekwipunek i wyszkolić jednostki.");
        mDictionary.Add(TranslateState.T4,                      "Bez pracy się nie obejdzie! Zaczynajmy!");
        mDictionary.Add(TranslateState.T5,                      "Farma to miejsce, gdzie możesz posadzić nasiona i zebrać plony.");
        mDictionary.Add(TranslateState.T6,                      "Zebrane rośliny możesz sprzedać lub użyć do alchemii.");
        mDictionary.Add(TranslateState.T7,                      "Zaznacz kupca, żeby kupić od niego trochę nasion.");
        mDictionary.Add(TranslateState.T8,                      "Wspaniale! Teraz poczekamy, aż roślina urośnie.");
        mDictionary.Add(TranslateState.T9,                      "Nasza dynia jest już gotowa do zbioru! Możesz ją teraz zebrać z pola.");
        mDictionary.Add(TranslateState.T10,                     "Super! Teraz możemy sprzedać naszą roślinę. Zaznacz krasnoluda, od którego kupiłeś nasiona.");
        mDictionary.Add(TranslateState.T11,                     "Teraz przeciągnij dynię w okno sprzedaży.");
        mDictionary.Add(TranslateState.T12,                     "Już wiesz, jak można zarabiać w wiosce krasnoludów. Pamiętaj, że bez ciężkiej pracy nie zarobisz złota!");
        mDictionary.Add(TranslateState.T13,                     "Do walki z przeciwnikiem przydadzą Ci się różnego rodzaju eliksiry! Możesz je także sprzedać.");
        mDictionary.Add(TranslateState.T14,                     "Żeby zrobić eliksir, musisz najpierw posiadać przepis. Porozmawiaj z kupcem, który sprzedaje alchemiczne księgi.");
        mDictionary.Add(TranslateState.T15,                     "Teraz zaznacz kocioł, w którym przyrządzisz miksturę.");
        mDictionary.Add(TranslateState.T16,                     "Zaznaczając przepis zobaczysz jakie składniki są potrzebne, żeby stworzyć eliksir. Przeciągnij przepis w odpowiednie miejsce.");
        mDictionary.Add(TranslateState.T17,                     "Tym razem dostaniesz darmowe składniki na miksturę. Później będziesz musiał je zdobyć sam.");
        mDictionary.Add(TranslateState.T18,                     "Stuknij podwójnie w przedmiot lub przeciągnij otrzymane składniki w 4 puste pola.");
        // T18U is its own key, added between T18 and T19. Where it sits among the Add calls has no
        // effect on lookup; only the key matters.
        mDictionary.Add(TranslateState.T18U,                    "Używając kowadła, możesz tworzyć ekwipunek dla swoich postaci.");
        mDictionary.Add(TranslateState.T19,                     "Najwyższa pora rekrutować pierwszego krasnoluda! Będziesz mógł go kontrolować podczas walki z przeciwnikiem.");
        mDictionary.Add(TranslateState.T20,                     "Gratulacje! Rekrutowałeś swojego pierwszego bohatera. Ustaw go jako aktywnego. Dzięki temu możesz zmieniać postać, którą chcesz walczyć.");
        mDictionary.Add(TranslateState.T21,                     "Twój wojownik jest gotowy do walki! Aktywnie wybrana postać pojawia się przy pomniku.");
        mDictionary.Add(TranslateState.T22,                     "Teraz zaznacz swojego wojownika.");
        mDictionary.Add(TranslateState.T23,                     "Tutaj możesz szkolić krasnoluda, kupując i ulepszając mu umiejętności bojowe.");
        mDictionary.Add(TranslateState.T24,                     "W tym miejscu jest ekwipunek i statystyki Twojego bohatera.");
        mDictionary.Add(TranslateState.T25,                     "Jesteś prawie całkowicie wyszkolony! Brakuje Ci tylko umiejętności walecznych. Przejdź zatem do mapy świata.");
        mDictionary.Add(TranslateState.T26,                     "To jest mapa krainy o którą walczysz. Orkowie zabrali praktycznie cały kontynent, aż do fortecy na północy. Najwyższa pora odebrać nasze ziemie!");
        mDictionary.Add(TranslateState.T27,                     "Możesz przełączać się pomiędzy trybami mapy. Misje to wątek główny. W trybie polowania możesz pozyskiwać różne cenne surowce.");
        mDictionary.Add(TranslateState.T28,                     "Teraz zmień tryb. Nauczysz się walczyć w trybie polowania.");
        mDictionary.Add(TranslateState.T29,                     "Zapoluj na dostępnego przeciwnika. Na pozostałych będziesz musiał kupić licencję.");
        mDictionary.Add(TranslateState.T30,                     "Tutaj zobaczysz jakie przedmioty można zdobyć z tego przeciwnika i jaka jest ich szansa wystąpienia.");
        // The 20 here is fixed text, not a token. If the hunt limit changes, this entry and the
        // matching English and German entries have to be edited by hand.
        mDictionary.Add(TranslateState.T31,                     "Możesz także wybrać ilość przeciwników na pojedyncze polowanie. Maksymalnie 20.");
        mDictionary.Add(TranslateState.T32,                     "Uważaj! Twój przeciwnik nadciąga!");
        mDictionary.Add(TranslateState.T33,                     "To są umiejętności postaci, których możesz używać. Możesz kliknąć przeciwnika, którego chcesz atakować lub od razu użyć umiejętności do ataku najbliższego celu.");
        mDictionary.Add(TranslateState.T34,                     "Jesteś ranny! Pamiętaj o eliksirach, których możesz użyć podczas walki. Użyj wcześniej przygotowanej mikstury, żeby się uleczyć.");
        mDictionary.Add(TranslateState.T35,                     "To już wszystko, o czym powinieneś wiedzieć! Zabierz ze sobą zdobyte przedmioty i odzyskaj zimową krasnoludzką fortecę! Powodzenia wojowniku!");

        mDictionary.Add(TranslateState.CraftingUse,             "Użycie: Ten przedmiot wykorzystywany jest do rzemiosła.");
        mDictionary.Add(TranslateState.MagicImmune,             "Odporność magiczna");
        mDictionary.Add(TranslateState.PhysicImmune,            "Odporność fizyczna");
        // Like RecruitCost, this ends with ": " and has no token, so the mission name is expected
        // to be appended after it by the caller.
        mDictionary.Add(TranslateState.MissionRequire,          "Zakończona misja: ");
        // The plus sign is part of the template, so callers pass an unsigned number: SkillW1 with
        // 15 gives "Zadaje dodatkowe +15 do całkowitych obrażeń fizycznych.". A negative value
        // would print as "+-15".
        mDictionary.Add(TranslateState.SkillW1,                 "Zadaje dodatkowe +(X1) do całkowitych obrażeń fizycznych.");
        mDictionary.Add(TranslateState.SkillW2,                 "Dodaje bohaterowi (X1)% szansy na unik kolejnego ciosu.");
        // SkillW3 with 180 gives "Szarżuje przeciwnika, zadając mu 180% całkowitych obrażeń
        // fizycznych.", again with the percent sign in the template.
        mDictionary.Add(TranslateState.SkillW3,                 "Szarżuje przeciwnika, zadając mu (X1)% całkowitych obrażeń fizycznych.");

        mDictionary.Add(TranslateState.SkillR1,                 "Teleportuje bohatera i zadaje przeciwnikowi ciosy o sile (X1)% całkowitych obrażeń fizycznych.");
        // SkillR2 has no token even though its neighbours have one. A value passed to it is
        // dropped, because Replace finds nothing to replace.
        mDictionary.Add(TranslateState.SkillR2,                 "Rzut sztyletem zadający obrażenia fizyczne.");
        mDictionary.Add(TranslateState.SkillR3,                 "Tworzy obracające się ostrza wokół bohatera raniące przeciwników w ich zasięgu.");

        mDictionary.Add(TranslateState.SkillFR1,                "Zadaje dodatkowe +(X1) do całkowitych obrażeń magicznych.");
        mDictionary.Add(TranslateState.SkillFR2,                "Zamienia bohatera w bryłę lodu absorbującą obrażenia i regenerującą manę o (X1)%.");
        mDictionary.Add(TranslateState.SkillFR3,                "Fala zamrażająca przeciwników w zasięgu. Zadaje (X1)% całkowitych obrażeń magicznych.");

        mDictionary.Add(TranslateState.SkillFI1,                "Zadaje ogniste obrażenia o sile (X1)% całkowitych obrażeń magicznych.");
        mDictionary.Add(TranslateState.SkillFI2,                "Fala uderzeniowa zadająca obrażenia magiczne.");
        mDictionary.Add(TranslateState.SkillFI3,                "Przywołuje potężny meteoryt zadający +(X1) obrażeń do całkowitych obrażeń magicznych.");

        mDictionary.Add(TranslateState.SkillP1,                 "Silny atak zadający (X1)% całkowitych obrażeń fizycznych.");
        mDictionary.Add(TranslateState.SkillP2,                 "Tworzy kule zadające obrażenia magiczne wszystkim przeciwnikom w pobliżu.");
        // SkillP3 with 25 gives "Regeneruje całkowitą ilość życia bohatera o 25%.".
        mDictionary.Add(TranslateState.SkillP3,                 "Regeneruje całkowitą ilość życia bohatera o (X1)%.");
        mDictionary.Add(TranslateState.Immune,                  "Odporność");
        mDictionary.Add(TranslateState.LightNeck,               "Lekki naszyjnik");
        mDictionary.Add(TranslateState.GlovesOfStr,             "Rękawice siły");
        // RingOfStr has the same text as RingOfStrength added earlier. Both keys can coexist,
        // since only repeated keys make Add throw.
        mDictionary.Add(TranslateState.RingOfStr,               "Pierścień siły");
        mDictionary.Add(TranslateState.LightShoes,              "Lekkie buty");
        mDictionary.Add(TranslateState.LeatherHelm,             "Skórzany hełm");
        mDictionary.Add(TranslateState.LeatherBelt,             "Skórzany pasek");
        mDictionary.Add(TranslateState.LightArmor,              "Lekka zbroja");
        mDictionary.Add(TranslateState.MagicBoots,              "Magiczne buty");
        mDictionary.Add(TranslateState.RingOfMage,              "Pierścień Maga");
        mDictionary.Add(TranslateState.MagicShoulders,          "Magiczne naramienniki");
        mDictionary.Add(TranslateState.MagicBelt,               "Magiczny pasek");
        mDictionary.Add(TranslateState.MagicNeck,               "Magiczny naszyjnik");
        mDictionary.Add(TranslateState.MagicGloves,             "Magiczne rękawiczki");
        mDictionary.Add(TranslateState.MagicArmor,              "Magiczna zbroja");
        mDictionary.Add(TranslateState.MagicTrousers,           "Magiczne spodnie");
        mDictionary.Add(TranslateState.MagicCap,                "Magiczna czapka");
        mDictionary.Add(TranslateState.PumpkinJuice,            "Sok dyniowy");
        mDictionary.Add(TranslateState.Syrup,                   "Syrop");
        mDictionary.Add(TranslateState.CarrotJuice,             "Sok marchwiowy");
        mDictionary.Add(TranslateState.Soup,                    "Zupa");
        mDictionary.Add(TranslateState.TomatoJuice,             "Sok pomidorowy");
        mDictionary.Add(TranslateState.MagicPotion,             "Magiczna mikstura");
        mDictionary.Add(TranslateState.EarningUse,              "Użycie: Sprzedaj ten przedmiot u handlarza, żeby zarobić.");
        mDictionary.Add(TranslateState.EarningOrCreateUse,      "Użycie: Sprzedaj lub wytwórz inne dobro.");
        mDictionary.Add(TranslateState.EarningOrFightUse,       "Użycie: Sprzedaj lub użyj podczas walki.");
        mDictionary.Add(TranslateState.LeatherLegs,             "Skórzane spodnie");
        mDictionary.Add(TranslateState.LeatherArmor,            "Skórzana zbroja");
        mDictionary.Add(TranslateState.LeatherShoulders,        "Skórzane naramienniki");
        mDictionary.Add(TranslateState.HeavyAxe,                "Ciężki topór");
        mDictionary.Add(TranslateState.Gem,                     "Klejnot");
        mDictionary.Add(TranslateState.GoldRing,                "Złoty pierścień");
        mDictionary.Add(TranslateState.Silver,                  "Srebro");
        mDictionary.Add(TranslateState.Gold,                    "Złoto");
        mDictionary.Add(TranslateState.SpiderSlime,             "Trucizna pająka");
        mDictionary.Add(TranslateState.Larva,                   "Larwa");
        mDictionary.Add(TranslateState.SpiderEggs,              "Jaja pająka");
        mDictionary.Add(TranslateState.GoblinFinger,            "Palec goblina");
        mDictionary.Add(TranslateState.BrokenSword,             "Zniszczony miecz");
        mDictionary.Add(TranslateState.Bowels,                  "Trzewia");
        mDictionary.Add(TranslateState.Fork,                    "Widelec");
        mDictionary.Add(TranslateState.Torch,                   "Pochodnia");
        mDictionary.Add(TranslateState.Ribbon,                  "Wstęga");
        mDictionary.Add(TranslateState.OrcTooth,                "Orkowy ząb");
        mDictionary.Add(TranslateState.OrcSkin,                 "Orkowa skóra");
        mDictionary.Add(TranslateState.OrcAmulet,               "Orkowy amulet");
        mDictionary.Add(TranslateState.Jaw,                     "Żuchwa");
        mDictionary.Add(TranslateState.Arrow,                   "Strzała");
        mDictionary.Add(TranslateState.Oil,                     "Oliwa");
        mDictionary.Add(TranslateState.Candle,                  "Świeczka");
        mDictionary.Add(TranslateState.Skull,                   "Czaszka");
        mDictionary.Add(TranslateState.Heart,                   "Serce");
        mDictionary.Add(TranslateState.PlagueWeapon,            "Broń pustelnika");
        mDictionary.Add(TranslateState.PlagueWarShell,          "Muszla wojenna");
        mDictionary.Add(TranslateState.Stake,                   "Kołek");
        mDictionary.Add(TranslateState.PlagueTusk,              "Kieł pustelnika");
        mDictionary.Add(TranslateState.Eye,                     "Oko");
        mDictionary.Add(TranslateState.Cloth,                   "Płótno");
        mDictionary.Add(TranslateState.GemElements,             "Fragment klejnotu");
        mDictionary.Add(TranslateState.CraftLeather,            "Przetworzona skóra");
        mDictionary.Add(TranslateState.TooLowLevel,             "Poziom postaci jest za mały, żeby użyć tego przedmiotu.");
        mDictionary.Add(TranslateState.DiamondPlayer,           "Diament gracza");
        mDictionary.Add(TranslateState.DiamondPlayerUse,        "Wymień złoto, żeby zyskać diament.");
        mDictionary.Add(TranslateState.EmeraldStaff,            "Szmaragdowa różdżka");
        mDictionary.Add(TranslateState.StaffOfGrandMage,        "Różdżka wielkiego maga");
        mDictionary.Add(TranslateState.HellAxe,                 "Piekielny topór");
        mDictionary.Add(TranslateState.GodHammer,               "Młot bogów");
        mDictionary.Add(TranslateState.GoldKnife,               "Złoty sztylet");
        mDictionary.Add(TranslateState.InvalidItemClassGroup,   "Przedmiot jest nieodpowiedni dla tej klasy postaci.");

        mDictionary.Add(TranslateState.ElementEarth,            "Kamienne serce golema");
        mDictionary.Add(TranslateState.ElementFire,             "Ogniste serce golema");
        mDictionary.Add(TranslateState.ElementIce,              "Lodowe serce golema");
        mDictionary.Add(TranslateState.ExitGameQuestion,        "Czy na pewno chcesz opuścić grę?");
        // The +4 is fixed in the text, not a token, so this line does not follow any change to the
        // reward amount made elsewhere.
        mDictionary.Add(TranslateState.AdQuestion,              "Czy chcesz obejrzeć reklamę i otrzymać w zamian +4 diamenty?");
        mDictionary.Add(TranslateState.SellAllQuestion,         "Czy chcesz sprzedać wszystkie przedmioty?");
        mDictionary.Add(TranslateState.RecruitQuestion,         "Czy chcesz rekrutować tego krasnoluda?");
        mDictionary.Add(TranslateState.InventoryIsFull,         "Twój plecak jest pełny.");
        mDictionary.Add(TranslateState.Cook,                    "Gotuj");
        mDictionary.Add(TranslateState.Craft,                   "Stwórz");
        mDictionary.Add(TranslateState.SellItemInfo,            "Przeciągnij tutaj przedmioty, które chcesz sprzedać.");
        mDictionary.Add(TranslateState.Sell,                    "Sprzedaj");
        mDictionary.Add(TranslateState.DiamondExp,              "+10% doświadczenia");
        mDictionary.Add(TranslateState.NextLevel,               "Następny poziom");
        mDictionary.Add(TranslateState.OptionsRealtimeShadows,  "Dynamiczne cienie");
        mDictionary.Add(TranslateState.OptionsGoogleServices,   "Usługa Google Services");
        mDictionary.Add(TranslateState.OptionsAudioEnabled,     "Audio");
        mDictionary.Add(TranslateState.Use,                     "Użyj");
        mDictionary.Add(TranslateState.Bonus,                   "Bonus");
        mDictionary.Add(TranslateState.Yes,                     "Tak");
        mDictionary.Add(TranslateState.No,                      "Nie");
        mDictionary.Add(TranslateState.Mission,                 "Misja");
        mDictionary.Add(TranslateState.Hunting,                 "Polowanie");
        mDictionary.Add(TranslateState.Fight,                   "Walcz!");
        mDictionary.Add(TranslateState.MissionFailedInfo,       "Przegrałeś!");
        mDictionary.Add(TranslateState.MissionComplete,         "Misja zakończona powodzeniem");
        mDictionary.Add(TranslateState.CreateCongrats,          "Gratulacje! stworzyłeś przedmiot!");
        mDictionary.Add(TranslateState.DragonNeck,              "Smoczy naszyjnik");
        mDictionary.Add(TranslateState.DragonRing,              "Smoczy pierścień");
        mDictionary.Add(TranslateState.DragonMace,              "Smocza buława");
        mDictionary.Add(TranslateState.DragonStaff,             "Smocza różdżka");
        mDictionary.Add(TranslateState.GoldPot,                 "Kocioł złota");
        mDictionary.Add(TranslateState.DragonDescription,       "Smok - olbrzymi latający gad, ziejący ogniem.");
        mDictionary.Add(TranslateState.AdQuestionDragon,        "Czy chcesz obejrzeć reklamę i walczyć ze smokiem?");
        mDictionary.Add(TranslateState.IceMap,                  "Kraina lodu");
        mDictionary.Add(TranslateState.IAPRing,                 "Specjalny pierścień");
        mDictionary.Add(TranslateState.IAPNeck,                 "Specjalny naszyjnik");
        mDictionary.Add(TranslateState.GodArmor,                "Zbroja bogów");
        mDictionary.Add(TranslateState.GodBoots,                "Buty bogów");
        mDictionary.Add(TranslateState.GodGloves,               "Rękawice bogów");
        mDictionary.Add(TranslateState.GodHelm,                 "Hełm bogów");
        mDictionary.Add(TranslateState.GodPants,                "Spodnie bogów");
        mDictionary.Add(TranslateState.GodShoulders,            "Naramienniki bogów");
        mDictionary.Add(TranslateState.RestoreIAP,              "Przywróć");
        // This is the last Polish entry. A new TranslateState key has to be added here, in
        // SetEnglish and in SetGermany, or lookups of it log a warning and return null while the
        // language that lacks it is active.
        mDictionary.Add(TranslateState.Language,              "Język");
    }

    /// <summary>
    /// Loads the English texts with the same pattern as the Polish loader. Set calls it for Type.EN
    /// after Clear. Each key may appear only once, or Add throws ArgumentException partway through,
    /// leaving the table half filled.
    /// </summary>
    static void SetEnglish()
    {
        mDictionary.Add(TranslateState.Level,                   "Level");
        mDictionary.Add(TranslateState.Options,                 "Options");
        mDictionary.Add(TranslateState.Inventory,               "Inventory");
        mDictionary.Add(TranslateState.Skills,                  "Skills");
        mDictionary.Add(TranslateState.Equipment,               "Equipment");
        mDictionary.Add(TranslateState.Farming,                 "Farming");
        mDictionary.Add(TranslateState.Alchemy,                 "Alchemy");
        mDictionary.Add(TranslateState.HitChance,               "Hit chance");
        mDictionary.Add(TranslateState.CritChance,              "Critical hit chance");
        mDictionary.Add(TranslateState.PhysicProtection,        "Physical protection");
        mDictionary.Add(TranslateState.FireProtection,          "Fire protection");
        mDictionary.Add(TranslateState.IceProtection,           "Ice protection");
        mDictionary.Add(TranslateState.AlchemyUse,              "Usage: This item can be used in alchemy.");
        mDictionary.Add(TranslateState.FarmingUse,              "Usage:  Plant seeds on the farm to get the harvest.");
        // Price with 250 gives "Value: 250"; a float 12.5 would print as "12.5" or "12,5"
        // depending on the current culture, not on the loaded language.
        mDictionary.Add(TranslateState.Price,                   "Value: (X1)");
        mDictionary.Add(TranslateState.Rank,                    "Rank: (X1)");
        mDictionary.Add(TranslateState.ClassWarrior,            "Warrior");
        mDictionary.Add(TranslateState.ClassRogue,              "Rogue");
        mDictionary.Add(TranslateState.ClassFrostMage,          "Ice mage");
        mDictionary.Add(TranslateState.ClassFireMage,           "Fire mage");
        mDictionary.Add(TranslateState.ClassPaladin,            "Paladin");
        // No token. The trailing space lets a caller append the requirement directly: "Recruitment
        // required: " + "500" reads "Recruitment required: 500".
        mDictionary.Add(TranslateState.RecruitCost,             "Recruitment required: ");
        mDictionary.Add(TranslateState.RecruitText,             "Recruit");
        mDictionary.Add(TranslateState.TypeSeeds,               "Seeds");
        mDictionary.Add(TranslateState.TypeScroll,              "Recipe");
        mDictionary.Add(TranslateState.Shop,                    "Shop");
        mDictionary.Add(TranslateState.Hero,                    "Hero");
        mDictionary.Add(TranslateState.Heroes,                  "Heroes");
        mDictionary.Add(TranslateState.Require,                 "Requirments:");
        mDictionary.Add(TranslateState.Class,                   "Class");
        mDictionary.Add(TranslateState.Experience,              "Experience");
        mDictionary.Add(TranslateState.Vitality,                "Vitality");
        mDictionary.Add(TranslateState.AttackPower,             "Physical damage");
        mDictionary.Add(TranslateState.MagicPower,              "Magical damage");
        mDictionary.Add(TranslateState.Strength,                "Strength");
        mDictionary.Add(TranslateState.Magic,                   "Magic");
        mDictionary.Add(TranslateState.Statistics,              "Statistics");
        mDictionary.Add(TranslateState.Warehouse,               "Deposit");
        mDictionary.Add(TranslateState.Inactive,                "Inactive");
        mDictionary.Add(TranslateState.Health,                  "Health");
        mDictionary.Add(TranslateState.DescriptionWarrior,      "Dwarven Warrior wield heavy weapons. He is marked by slow but strong hit.");
        mDictionary.Add(TranslateState.DescriptionRogue,        "Dwarven Rogue. Fastest silent murderer. His abilites knock down every enemy on the knees.");
        mDictionary.Add(TranslateState.DescriptionFrostMage,    "Dwarven Ice Mage. When he is fully trained he can froze the enemies.");
        mDictionary.Add(TranslateState.DescriptionFireMage,     "Dwarven Fire Mage. He is wielding powerful offensive fire magic spells.");
        mDictionary.Add(TranslateState.DescriptionPaladin,      "Dwarven Paladin. He can cure slight wounds and fight.");
        mDictionary.Add(TranslateState.QuestionBuy,             "Do you really want to buy: (X1)?");
        mDictionary.Add(TranslateState.Pumpkin,                 "Pumpkin");
        mDictionary.Add(TranslateState.Garlic,                  "Garlic");
        mDictionary.Add(TranslateState.Carrot,                  "Carrot");
        mDictionary.Add(TranslateState.Corn,                    "Sweetcorn");
        mDictionary.Add(TranslateState.Tomato,                  "Tomato");
        mDictionary.Add(TranslateState.Mushrooms,               "Mushrooms");
        mDictionary.Add(TranslateState.Ginseng,                 "Ginseng");
        mDictionary.Add(TranslateState.HealPlant,               "Medical plant");
        mDictionary.Add(TranslateState.Cotton,                  "Cotton");
        mDictionary.Add(TranslateState.BlackLical,              "Black lilac");
        mDictionary.Add(TranslateState.RavenHerb,               "Raven herb");
        mDictionary.Add(TranslateState.WolfBush,                "Lupine bush");
        mDictionary.Add(TranslateState.DragonHerb,              "Dragon's herb");
        mDictionary.Add(TranslateState.Attack,                  "Attack");
        // AttackInfo with 120 gives "Dealing 120% from used weapon".
        mDictionary.Add(TranslateState.AttackInfo,              "Dealing (X1)% from used weapon");
        mDictionary.Add(TranslateState.Dodge,                   "Dodge");
        // There is a space between the token and the percent sign, so DodgeInfo with 25 gives "25
        // % chance to dodge next hit.", while the Polish text gives "25% szansy na unik następnego
        // ciosu.".
        mDictionary.Add(TranslateState.DodgeInfo,               "(X1) % chance to dodge next hit.");
        mDictionary.Add(TranslateState.Charge,                  "Charge");
        // Two tokens, read through the two-value overload; with 20 and 150 both substitutions land
        // as shown in the ChargeInfo example on the generic method.
        mDictionary.Add(TranslateState.ChargeInfo,              "(X1)% chance to cease opponent's spell. Dealing him (X2)% of this ability damage");
        mDictionary.Add(TranslateState.Heal,                    "Cure");
        mDictionary.Add(TranslateState.HealInfo,                "Healing player's character (X1)% of total life.");
        mDictionary.Add(TranslateState.DialogueGrim,            "Tradesman Grim: Greetings! Everybody calling me Grim! I am shopkeeper. Would you like to trade with me?");
        mDictionary.Add(TranslateState.DialogueFarmer,          "Farmer Nori: I am selling some seeds. Do you want to buy something?");
        mDictionary.Add(TranslateState.DialogueAlchemist,       "Alchemist Morag: They call me Morag. I have recipes to make some potions. Do you need anything?");
        mDictionary.Add(TranslateState.DialogueWarehouse,       "Banker Anders. I am watching goods for whole village. Would you like to store something?");
        mDictionary.Add(TranslateState.DialogueCrafting,        "Blacksmith Jim: Smithery craft is major skill in this world! You can earn a lots on it! Do you want to buy a recipe?");
        mDictionary.Add(TranslateState.InfoMaxUpgrade,          "The level of this skill is already at maximum.");
        // With the two-key overload and Forest as the value key, the result is "You need a
        // licence: Forest which allow you to hunt here.". If Forest were missing from the table,
        // the whole result would be null.
        mDictionary.Add(TranslateState.InfoHuntingLicense,      "You need a licence: (X1) which allow you to hunt here.");
        mDictionary.Add(TranslateState.WarningDistance,         "You are too close to the enemy to use this ability.");
        mDictionary.Add(TranslateState.DescriptionPlague,       "Solitary - Aggresive charactes living far away from the dwarven's villages. Usually living in the cave and speaking in strange language.");
        mDictionary.Add(TranslateState.DescriptionDeath,        "Death - Lord of the darkness. He has strong magic abilities. He is completely resistant to magic spells.");
        mDictionary.Add(TranslateState.DescriptionSkeleton,     "Skeleton - alive goblin's bones. Nobody knows why are they rising from the dead.");
        mDictionary.Add(TranslateState.DescriptionSkeletonMage, "Skeleton mage - he was raised from the dead in the basement of the monastery.");
        mDictionary.Add(TranslateState.DescriptionGoblin,       "Goblin - creatute living in the forests and caves. He is very agile and vicious. He's hobby is to gather everything what can he find on his way.");
        mDictionary.Add(TranslateState.WarriorHit,              "Powerful hit");
        mDictionary.Add(TranslateState.WarriorFocus,            "Focus");
        // WarriorCharge and Charge share the text "Charge" as two separate keys.
        mDictionary.Add(TranslateState.WarriorCharge,           "Charge");
        mDictionary.Add(TranslateState.RogueFastAttack,         "Fast attack");
        mDictionary.Add(TranslateState.RogueThrow,              "Throwing a dagger");
        mDictionary.Add(TranslateState.RogueSleep,              "Chop");
        mDictionary.Add(TranslateState.MageFrostBolt,           "Frost bolt");
        mDictionary.Add(TranslateState.MageIceBlock,            "Ice block");
        mDictionary.Add(TranslateState.MageFrostArea,           "Frost wave");
        mDictionary.Add(TranslateState.MageFireBall,            "Fire ball");
        mDictionary.Add(TranslateState.MageFireWave,            "Fire wave");
        mDictionary.Add(TranslateState.MageMeteorStrike,        "Meteor strike");
        mDictionary.Add(TranslateState.PaladinHolyAttack,       "Holy Attack");
        mDictionary.Add(TranslateState.PaladinHolyEnergy,       "Holy Energy");
        // PaladinGodHeal is "Heal" while the key Heal holds "Cure", so the two keys give different
        // English texts even though they share one text in Polish.
        mDictionary.Add(TranslateState.PaladinGodHeal,          "Heal");
        mDictionary.Add(TranslateState.MissionLocation,         "Location: (X1)");
        mDictionary.Add(TranslateState.MissionWaves,            "Waves: (X1)");
        mDictionary.Add(TranslateState.MissionEnemiesCount,     "Enemies: (X1)");
        // MissionEnemiesLevel with 3 and 7 gives "Level of enemies: 3-7".
        mDictionary.Add(TranslateState.MissionEnemiesLevel,     "Level of enemies: (X1)-(X2)");
        mDictionary.Add(TranslateState.MissionNumber,           "Mission (X1)");
        mDictionary.Add(TranslateState.MissionReward,           "Reward");
        mDictionary.Add(TranslateState.Forest,                  "Forest");
        mDictionary.Add(TranslateState.Desert,                  "Desert");
        mDictionary.Add(TranslateState.Buy,                     "Buy");
        mDictionary.Add(TranslateState.QuestionLicenceBuy,      "Do you really want this licence?");
        mDictionary.Add(TranslateState.Crafting,                "Craft");
        mDictionary.Add(TranslateState.Kills,                   "Kills");
        mDictionary.Add(TranslateState.Damage,                  "Damage");
        mDictionary.Add(TranslateState.EndMissionTitle,         "Summary");
        mDictionary.Add(TranslateState.Win,                     "Victory");
        // AdReward with 2 gives "Receiving reward! 2x".
        mDictionary.Add(TranslateState.AdReward,                "Receiving reward! (X1)x");
        mDictionary.Add(TranslateState.DropChance,              "Drop chance");
        mDictionary.Add(TranslateState.SmallHealthPotion,       "Small health potion");
        mDictionary.Add(TranslateState.LargeHealthPotion,       "Big health potion");
        mDictionary.Add(TranslateState.PoisonPotion,            "Poison");
        mDictionary.Add(TranslateState.TypeElixir,              "Elixir");
        mDictionary.Add(TranslateState.CharacterNeed,           "You have to own at least one active hero! Do you want to choose one?");
        mDictionary.Add(TranslateState.EqUse,                   "Usage: This item can increase hero's statistics.");
        mDictionary.Add(TranslateState.RingOfStrength,          "Ring Of strength");
        // TypePotions and TypeElixir both give "Elixir".
        mDictionary.Add(TranslateState.TypePotions,             "Elixir");

        // The English tutorial lines use the same keys as the Polish ones. Each key appears once,
        // and none of these texts has a token.
        mDictionary.Add(TranslateState.T1,                      "Welcome in the Dwarven Village my Friend!");
        mDictionary.Add(TranslateState.T2,                      "The Orcs has taken everything! You must destroy them and the the fortress on the north!");
        mDictionary.Add(TranslateState.T3,                      "Firstly you need to make your equipment and straighten out units.");
        mDictionary.Add(TranslateState.T4,                      "There is a lots to do. Let's begin!");
        mDictionary.Add(TranslateState.T5,                      "Farm is a place where you can plant a seeds and harvest them after.");
        mDictionary.Add(TranslateState.T6,                      "Plants that have been harvested can be sold or used in alchemy.");
        mDictionary.Add(TranslateState.T7,                      "Select tradesman to buy some seeds from him.");
        mDictionary.Add(TranslateState.T8,                      "Great! Now we need to wait when ripen the plant.");
        mDictionary.Add(TranslateState.T9,                      "Our pumpkin is ready to harvest! You can easy harvest it.");
        mDictionary.Add(TranslateState.T10,                     "Cool! We can sell our plant. Select the same dwarf from whom you bought the seeds earlier.");
        mDictionary.Add(TranslateState.T11,                     "Now, drag the pumpkin in the shell window.");
        mDictionary.Add(TranslateState.T12,                     "Now you know how to earn money in the Dwarven Village. Remember if you want to earn some gold you have to work really hard.");
        mDictionary.Add(TranslateState.T13,                     "There are some kinds of potions that can be useful on the battle field, although you can sell them easly as well.");
        mDictionary.Add(TranslateState.T14,                     "To make a potion you have to know the recipe. Talk to tradesmen who is selling the magic books.");
        mDictionary.Add(TranslateState.T15,                     "Now select Cauldron where you can mix potion up.");
        mDictionary.Add(TranslateState.T16,                     "By selecting recipe you can peek which ingredients are needed to make a potion. Drag the recipe in appropriate place.");
        mDictionary.Add(TranslateState.T17,                     "This time you get a free ingredients but later you have to get them on your own.");
        mDictionary.Add(TranslateState.T18,                     "Double tap on the item or drag the given ingredients in 4 empty boxes.");
        mDictionary.Add(TranslateState.T18U,                    "An anvil can help you with manufacture an equipment for your characters.");
        mDictionary.Add(TranslateState.T19,                     "It is about time to recruit your first dwarf! You can control him during the fight with enemy.");
        mDictionary.Add(TranslateState.T20,                     "Congratulations! You have recruited your first hero. Set him as active. Thanks to this you can change the character who with you want to use.");
        mDictionary.Add(TranslateState.T21,                     "Your warrior is ready to fight! Character who is selected is shown near by statute.");
        mDictionary.Add(TranslateState.T22,                     "Now select your warrior.");
        mDictionary.Add(TranslateState.T23,                     "This place allow you to train your dwarf. You can buy him training to improve his fight abilities.");
        mDictionary.Add(TranslateState.T24,                     "Here is a place where you can check equipment and  statistics of your hero.");
        mDictionary.Add(TranslateState.T25,                     "You almost fully trained! You only lack fighting skills. Let's go to world map then.");
        mDictionary.Add(TranslateState.T26,                     "This is the map of the land which you are fighting for. Orcs have taken almost the whole continent, all the way to the fortress in the north. It's time to take back our lands.");
        mDictionary.Add(TranslateState.T27,                     "You can switch between map modes. Missions are the main thread. In the hunt mode, you can acquire various valuable resources.");
        mDictionary.Add(TranslateState.T28,                     "Now you can switch the mode. You will learn how to fight in the hunting mode.");
        mDictionary.Add(TranslateState.T29,                     "Let's hunt for an available enemy. If you want to fight in the other ones you will have to buy a license.");
        mDictionary.Add(TranslateState.T30,                     "Here you can see what items you can get from this enemy and what is their chance to drop.");
        // Like the Polish line, this holds the number 20 as fixed text.
        mDictionary.Add(TranslateState.T31,                     "You can also choose the number of enemies for a single hunt. Up to 20.");
        mDictionary.Add(TranslateState.T32,                     "Watch out! Your enemy is coming!");
        mDictionary.Add(TranslateState.T33,                     "These are character skills that you can use. You can click on the enemy that you want to attack or use the attacking skill of the nearest target right away.");
        mDictionary.Add(TranslateState.T34,                     "You are wounded! Remember about the potions that you can use during the fight. Use the previously prepared mixture to heal yourself.");
        mDictionary.Add(TranslateState.T35,                     "That's all you should know about! Take the looted items with you and get back our winter dwarven fortress! Good luck warrior!");
        mDictionary.Add(TranslateState.CraftingUse,             "Usage: This item is used for craft.");
        mDictionary.Add(TranslateState.MagicImmune,             "Magic resistance");
        mDictionary.Add(TranslateState.PhysicImmune,            "Physical resistance");
        // No token; the trailing ": " leaves room for the mission name a caller appends. The
        // spaces after the call do not change the stored text.
        mDictionary.Add(TranslateState.MissionRequire,          "Mission Completed: ");        
        // Here there is a space after the plus sign, so SkillW1 with 15 gives "Deals additional +
        // 15 to total physical damage.", while the Polish text gives "+15".
        mDictionary.Add(TranslateState.SkillW1,                 "Deals additional + (X1) to total physical damage.");
        mDictionary.Add(TranslateState.SkillW2,                 "Adds the hero (X1)% chance to dodge next hit.");
        // SkillW3 with 180 gives "Charges the opponent with 180% of the total physical damage.".
        mDictionary.Add(TranslateState.SkillW3,                 "Charges the opponent with (X1)% of the total physical damage.");
        mDictionary.Add(TranslateState.SkillR1,                 "Moves a hero and deals blows of strenght (X1)% of total physical damage.");
        mDictionary.Add(TranslateState.SkillR2,                 "Throw a dagger that deals physical damage.");
        mDictionary.Add(TranslateState.SkillR3,                 "Creates revolving blades around the hero that hurt the opponents within their range.");
        mDictionary.Add(TranslateState.SkillFR1,                "Deals additional + (X1) to total magic damage.");
        mDictionary.Add(TranslateState.SkillFR2,                "Turns the hero into an ice cube and absorbing damage from the enemy and regenerating mana by (X1)%.");
        mDictionary.Add(TranslateState.SkillFR3,                "A wave that freezes enemes in range. Inflicts (X1)% of total magic damage.");
        // The token follows "power" with no space and is followed by " %", so SkillFI1 with 30
        // gives "Inflicts fiery damage with a power30 % of total magic damage.".
        mDictionary.Add(TranslateState.SkillFI1,                "Inflicts fiery damage with a power(X1) % of total magic damage.");
        mDictionary.Add(TranslateState.SkillFI2,                "Shock wave dealing magical damage.");
        // SkillFI3 with 40 gives "Summons a powerful meteorite dealing + 40 damage of total magic
        // damage.".
        mDictionary.Add(TranslateState.SkillFI3,                "Summons a powerful meteorite dealing + (X1) damage of total magic damage.");
        mDictionary.Add(TranslateState.SkillP1,                 "Strong attack dealing (X1)% of total physical damage.");
        mDictionary.Add(TranslateState.SkillP2,                 "Creates sphere dealing magic damage to all enemies in the range.");
        // SkillP3 with 25 gives "Regenerates the hero's total life by 25%.".
        mDictionary.Add(TranslateState.SkillP3,                 "Regenerates the hero's total life by (X1)%.");
        mDictionary.Add(TranslateState.Immune,                  "Resistance");
        mDictionary.Add(TranslateState.LightNeck,               "Light necklace");
        mDictionary.Add(TranslateState.GlovesOfStr,             "Gloves of strength");
        // RingOfStr and RingOfStrength are separate keys with texts that differ only in the case
        // of one letter.
        mDictionary.Add(TranslateState.RingOfStr,               "Ring of strength");
        mDictionary.Add(TranslateState.LightShoes,              "Light boots");
        mDictionary.Add(TranslateState.LeatherHelm,             "Leather helmet");
        mDictionary.Add(TranslateState.LeatherBelt,             "Leather belt");
        mDictionary.Add(TranslateState.LightArmor,              "Light Armor");
        mDictionary.Add(TranslateState.MagicBoots,              "Magic boots");
        mDictionary.Add(TranslateState.RingOfMage,              "Ring Of Mage");
        mDictionary.Add(TranslateState.MagicShoulders,          "Magic shoulder pads");
        mDictionary.Add(TranslateState.MagicBelt,               "Magic belt");
        mDictionary.Add(TranslateState.MagicNeck,               "Magic necklace");
        mDictionary.Add(TranslateState.MagicGloves,             "Magic gloves");
        mDictionary.Add(TranslateState.MagicArmor,              "Magic armour");
        mDictionary.Add(TranslateState.MagicTrousers,           "Magic trousers");
        mDictionary.Add(TranslateState.MagicCap,                "Magic hat");
        mDictionary.Add(TranslateState.PumpkinJuice,            "Pumpkin juice");
        mDictionary.Add(TranslateState.Syrup,                   "Syrup");
        mDictionary.Add(TranslateState.CarrotJuice,             "Carrot juice");
        mDictionary.Add(TranslateState.Soup,                    "Soup");
        mDictionary.Add(TranslateState.TomatoJuice,             "Tomatio juice");
        mDictionary.Add(TranslateState.MagicPotion,             "Magic potion");
        mDictionary.Add(TranslateState.EarningUse,              "Usage: Sell this item to the merchant to earn some money.");
        mDictionary.Add(TranslateState.EarningOrCreateUse,      "Usage: Sell or create other goods.");
        mDictionary.Add(TranslateState.EarningOrFightUse,       "Usage: Sell or use during the combat.");
        mDictionary.Add(TranslateState.LeatherLegs,             "Leather trousers");
        mDictionary.Add(TranslateState.LeatherArmor,            "Leather armor");
        mDictionary.Add(TranslateState.LeatherShoulders,        "Leather shoulder pads");
        mDictionary.Add(TranslateState.HeavyAxe,                "Heavy axe");
        mDictionary.Add(TranslateState.Gem,                     "Gem");
        mDictionary.Add(TranslateState.GoldRing,                "Golden ring");
        mDictionary.Add(TranslateState.Silver,                  "Silver");
        mDictionary.Add(TranslateState.Gold,                    "Gold");
        mDictionary.Add(TranslateState.SpiderSlime,             "Spider's poison");
        mDictionary.Add(TranslateState.Larva,                   "Larva");
        mDictionary.Add(TranslateState.SpiderEggs,              "Spider's eggs");
        mDictionary.Add(TranslateState.GoblinFinger,            "Golblin's finger");
        mDictionary.Add(TranslateState.BrokenSword,             "Broken sword");
        mDictionary.Add(TranslateState.Bowels,                  "Bowels");
        mDictionary.Add(TranslateState.Fork,                    "Fork");
        mDictionary.Add(TranslateState.Torch,                   "Torch");
        mDictionary.Add(TranslateState.Ribbon,                  "Ribbon");
        mDictionary.Add(TranslateState.OrcTooth,                "Orcish tooth");
        mDictionary.Add(TranslateState.OrcSkin,                 "Orcish skin");
        mDictionary.Add(TranslateState.OrcAmulet,               "Orcish talisman");
        mDictionary.Add(TranslateState.Jaw,                     "Jaw bone");
        mDictionary.Add(TranslateState.Arrow,                   "Arrow");
        mDictionary.Add(TranslateState.Oil,                     "Olive");
        mDictionary.Add(TranslateState.Candle,                  "Candle");
        mDictionary.Add(TranslateState.Skull,                   "Skull");
        mDictionary.Add(TranslateState.Heart,                   "Heart");
        mDictionary.Add(TranslateState.PlagueWeapon,            "Hermit's weapon");
        mDictionary.Add(TranslateState.PlagueWarShell,          "Shell of war");
        mDictionary.Add(TranslateState.Stake,                   "Stake");
        mDictionary.Add(TranslateState.PlagueTusk,              "Hermit's fang");
        mDictionary.Add(TranslateState.Eye,                     "Eye");
        mDictionary.Add(TranslateState.Cloth,                   "Cloth");
        mDictionary.Add(TranslateState.GemElements,             "Fragment of gem");
        mDictionary.Add(TranslateState.CraftLeather,            "Leather");
        mDictionary.Add(TranslateState.TooLowLevel,             "Level of hero is too low to use this item.");
        mDictionary.Add(TranslateState.DiamondPlayer,           "Player's Diamond");
        mDictionary.Add(TranslateState.DiamondPlayerUse,        "Exchange gold to get the diamond.");
        mDictionary.Add(TranslateState.EmeraldStaff,            "Emerald's wand");
        mDictionary.Add(TranslateState.StaffOfGrandMage,        "Great Magician's wand");
        mDictionary.Add(TranslateState.HellAxe,                 "Infernal axe");
        mDictionary.Add(TranslateState.GodHammer,               "Hammer of Gods");
        mDictionary.Add(TranslateState.GoldKnife,               "Golden dagger");
        mDictionary.Add(TranslateState.InvalidItemClassGroup,   "The item is unsuitable for this class.");
        mDictionary.Add(TranslateState.ElementEarth,            "Golem's stone heart");
        mDictionary.Add(TranslateState.ElementFire,             "Golem's fiery heart");
        mDictionary.Add(TranslateState.ElementIce,              "Golem's icy heart");
        mDictionary.Add(TranslateState.ExitGameQuestion,        "Are you sure you want to leave?");
        // The +4 is fixed in the text, as in the Polish entry.
        mDictionary.Add(TranslateState.AdQuestion,              "Do you want to see the advertisement and get +4 additional diamonds?");
        mDictionary.Add(TranslateState.SellAllQuestion,         "Do you want to sell all items?");
        mDictionary.Add(TranslateState.RecruitQuestion,         "Do you want to recruit this dwarf?");
        mDictionary.Add(TranslateState.InventoryIsFull,         "Inventory is full.");
        mDictionary.Add(TranslateState.Cook,                    "Cook");
        mDictionary.Add(TranslateState.Craft,                   "Create");
        mDictionary.Add(TranslateState.SellItemInfo,            "Drag here the items that you want to sell.");
        mDictionary.Add(TranslateState.Sell,                    "Sell");
        // This text starts with a space, so a caller that concatenates it after another label gets
        // a gap. The Polish text has no leading space and the German one ends with a space, so the
        // spacing differs by language.
        mDictionary.Add(TranslateState.DiamondExp,              " +10% experience");
        mDictionary.Add(TranslateState.NextLevel,               "Next level");
        mDictionary.Add(TranslateState.OptionsRealtimeShadows,  "Dynamic shadows");
        mDictionary.Add(TranslateState.OptionsGoogleServices,   "Google Serivces");
        mDictionary.Add(TranslateState.OptionsAudioEnabled,     "Audio");
        mDictionary.Add(TranslateState.Use,                     "Use");
        mDictionary.Add(TranslateState.Bonus,                   "Bonus");
        mDictionary.Add(TranslateState.Yes,                     "Yes");
        mDictionary.Add(TranslateState.No,                      "No");
        mDictionary.Add(TranslateState.Mission,                 "Mission");
        mDictionary.Add(TranslateState.Hunting,                 "Hunting");
        mDictionary.Add(TranslateState.Fight,                   "Fight!");
        mDictionary.Add(TranslateState.MissionFailedInfo,       "You lost!");
        mDictionary.Add(TranslateState.MissionComplete,         "Mission Completed succsessfully");
        mDictionary.Add(TranslateState.CreateCongrats,          "Congratulations! You created an item!");
        mDictionary.Add(TranslateState.DragonNeck,              "Dragon necklace");
        mDictionary.Add(TranslateState.DragonRing,              "Dragon ring");
        mDictionary.Add(TranslateState.DragonMace,              "Dragon mace");
        mDictionary.Add(TranslateState.DragonStaff,             "Dragon staff");
        mDictionary.Add(TranslateState.GoldPot,                 "Gold pot");
        mDictionary.Add(TranslateState.DragonDescription,       "Dragon - a giant flying reptile, breathing fire.");
        mDictionary.Add(TranslateState.AdQuestionDragon,        "Do you want to see the advertisement and then fight the dragon?");
        mDictionary.Add(TranslateState.IceMap,                  "Ice map");
        mDictionary.Add(TranslateState.IAPRing,                 "Special ring");
        mDictionary.Add(TranslateState.IAPNeck,                 "Special necklace");
        mDictionary.Add(TranslateState.GodArmor,                "God's Armor");
        mDictionary.Add(TranslateState.GodBoots,                "God's Boots");
        mDictionary.Add(TranslateState.GodGloves,               "God's Gloves");
        mDictionary.Add(TranslateState.GodHelm,                 "God's Helm");
        mDictionary.Add(TranslateState.GodPants,                "God's Pants");
        mDictionary.Add(TranslateState.GodShoulders,            "God's Shoulders");
        mDictionary.Add(TranslateState.RestoreIAP,              "Restore");
        // The last English entry. Every Language entry holds the word for "language" in its own
        // language, so the label switches together with the table.
        mDictionary.Add(TranslateState.Language,              "Language");
    }

    /// <summary>
    /// Loads the German texts; the method name is used as it stands. Set calls it for Type.DE after
    /// Clear. It follows the same rules as the other loaders: one Add per key, any order.
    /// </summary>
    static void SetGermany()
    {
        mDictionary.Add(TranslateState.Level,                   "Charakterstufe");
        mDictionary.Add(TranslateState.Options,                 "Optionen");
        mDictionary.Add(TranslateState.Inventory,               "Rucksack");
        mDictionary.Add(TranslateState.Skills,                  "Fähigkeiten");
        mDictionary.Add(TranslateState.Equipment,               "Ausrüstung");
        mDictionary.Add(TranslateState.Farming,                 "Farmwesen");
        mDictionary.Add(TranslateState.Alchemy,                 "Alchemie");
        mDictionary.Add(TranslateState.HitChance,               "Volltrefferchance");
        mDictionary.Add(TranslateState.CritChance,              "Letzte Chance");
        mDictionary.Add(TranslateState.PhysicProtection,        "Physischer Schutz");
        mDictionary.Add(TranslateState.FireProtection,          "Feuerschutz");
        mDictionary.Add(TranslateState.IceProtection,           "Eisschutz");
        mDictionary.Add(TranslateState.AlchemyUse,              "Anwendung: Dieser Gegenstand wird für die Alchemie ausgenutzt.");
        mDictionary.Add(TranslateState.FarmingUse,              "Anwendung: Sae auf die Farm, um die Ernte einzubringen.");
        // Price with 250 gives "Wert: 250".
        mDictionary.Add(TranslateState.Price,                   "Wert: (X1)");
        // Rank with 3 gives "Rang: 3".
        mDictionary.Add(TranslateState.Rank,                    "Rang: (X1)");
        mDictionary.Add(TranslateState.ClassWarrior,            "Krieger");
        mDictionary.Add(TranslateState.ClassRogue,              "Schelm");
        mDictionary.Add(TranslateState.ClassFrostMage,          "Eismagier");
        mDictionary.Add(TranslateState.ClassFireMage,           "Feuermagier");
        mDictionary.Add(TranslateState.ClassPaladin,            "Paladin");
        mDictionary.Add(TranslateState.RecruitCost,             "Anforderungen der Aufnahme: ");
        mDictionary.Add(TranslateState.RecruitText,             "Rekrutiere!");
        mDictionary.Add(TranslateState.TypeSeeds,               "Sämereien");
        mDictionary.Add(TranslateState.TypeScroll,              "Kochrezept");
        mDictionary.Add(TranslateState.Shop,                    "Geschäft");
        mDictionary.Add(TranslateState.Hero,                    "Held");
        mDictionary.Add(TranslateState.Heroes,                  "Helden");
        mDictionary.Add(TranslateState.Require,                 "Anforderungen:");
        mDictionary.Add(TranslateState.Class,                   "Klasse");
        mDictionary.Add(TranslateState.Experience,              "Erfahrung");
        mDictionary.Add(TranslateState.Vitality,                "Vitalität");
        mDictionary.Add(TranslateState.AttackPower,             "Körperverletzungen");
        mDictionary.Add(TranslateState.MagicPower,              "Magische Verletzungen");
        mDictionary.Add(TranslateState.Strength,                "Kraft");
        mDictionary.Add(TranslateState.Magic,                   "Magie");
        mDictionary.Add(TranslateState.Statistics,              "Statistik");
        mDictionary.Add(TranslateState.Warehouse,               "Depozitorium");
        mDictionary.Add(TranslateState.Inactive,                "Inaktiv");
        mDictionary.Add(TranslateState.Health,                  "Gesundheit");
        mDictionary.Add(TranslateState.DescriptionWarrior,      "Der Kriegerszwerg herrscht über die schwere Waffen. Er zeichnet sich durch den langsamen aber schweren Schlag aus.");
        mDictionary.Add(TranslateState.DescriptionRogue,        "Der Schelmzwerg. Der schnellste Lautlosemörder. Seine Kenntnisse werfen den Feind um.");
        mDictionary.Add(TranslateState.DescriptionFrostMage,    "Der Zwerg der die Eismagie beherrscht. Im Falle er volldurchtrainiert ist, kann er den Gegner einfrieren.");
        mDictionary.Add(TranslateState.DescriptionFireMage,     "Der Feuerzwerg.  Er besitzt gewaltige, offensive Zaubereikraft von dem Kreis der  Feuerzauberei.");
        mDictionary.Add(TranslateState.DescriptionPaladin,      "Der Paladinzwerg. Er kann die leichte Wunde heilen und die Mannschaft mit den heiligen Zaubersprüche unterstützen.");
        // With the two-key overload and Pumpkin as the value key, the result is "Möchtest du es
        // gewiss kaufen: Kürbis?".
        mDictionary.Add(TranslateState.QuestionBuy,             "Möchtest du es gewiss kaufen: (X1)?");
        mDictionary.Add(TranslateState.Pumpkin,                 "Kürbis");
        mDictionary.Add(TranslateState.Garlic,                  "Knoblauch");
        mDictionary.Add(TranslateState.Carrot,                  "Möhre");
        mDictionary.Add(TranslateState.Corn,                    "Maiskolbe");
        mDictionary.Add(TranslateState.Tomato,                  "Tomate");
        mDictionary.Add(TranslateState.Mushrooms,               "Pilze");
        mDictionary.Add(TranslateState.Ginseng,                 "Ginseng");
        mDictionary.Add(TranslateState.HealPlant,               "Arzneipflanze");
        mDictionary.Add(TranslateState.Cotton,                  "Baumwollstrauch");
        mDictionary.Add(TranslateState.BlackLical,              "Holunder");
        mDictionary.Add(TranslateState.RavenHerb,               "Rabenheilpflanze");
        mDictionary.Add(TranslateState.WolfBush,                "Wolfsstrauch");
        mDictionary.Add(TranslateState.DragonHerb,              "Drachenheilpflanze");
        mDictionary.Add(TranslateState.Attack,                  "Angriff");
        mDictionary.Add(TranslateState.AttackInfo,              "Versetzt (X1)% Verletzungen von den gebrauchten Waffen.");
        mDictionary.Add(TranslateState.Dodge,                   "Ausweichmanöver");
        mDictionary.Add(TranslateState.DodgeInfo,               "(X1)% chance auf das Ausweichmanöver vor den nächsten Schlag.");
        // Charge and WarriorCharge both hold "Reiterangriff" as separate keys.
        mDictionary.Add(TranslateState.Charge,                  "Reiterangriff");
        // ChargeInfo with 20 and 150 gives "20% chance um die Fertigkeit des Gegner zu
        // unterbrechen und 150% der Verletzungen von den gebrauchten Waffen.".
        mDictionary.Add(TranslateState.ChargeInfo,              "(X1)% chance um die Fertigkeit des Gegner zu unterbrechen und (X2)% der Verletzungen von den gebrauchten Waffen.");
        mDictionary.Add(TranslateState.Heal,                    "Heilung");
        mDictionary.Add(TranslateState.HealInfo,                "Der Spieler wird gesunder um (X1)% von seinem völligen Leben.");
        mDictionary.Add(TranslateState.DialogueGrim,            "Der Händler Grimm: Grüβ dich! Man nennt mich Grimm! Ich beschäftige mich mit dem Verkauf und dem Ankauf. Möchtest du mit mir handeln?");
        mDictionary.Add(TranslateState.DialogueFarmer,          "Der Farmer Nori. Ich verkaufe die Samen. Möchtest du etwas kaufen?");
        mDictionary.Add(TranslateState.DialogueAlchemist,       "Alchemist Morag: Man nennt mich Morag. Ich habe Kochrezepte, die für die Vorbereitung den Mixturen notwendig sind. Brauchst du etwas?");
        mDictionary.Add(TranslateState.DialogueWarehouse,       "Bankier Anders: Ich hüte die Güter des ganzen Dorfes. Mein Freund, möchtest du etwas im Depot hinterlegen?");
        mDictionary.Add(TranslateState.DialogueCrafting,        "Der Schmied Jim: Das Handwerk ist die Grundlage in dieser Welt. An das verdienst du am moisten! Möchtest du ein Kochrezept kaufen?");
        mDictionary.Add(TranslateState.InfoMaxUpgrade,          "Das Niveau dieser Fertigkeit wurde schon maximal entwickelt.");
        // Here the token ends the sentence. With the two-key overload and Forest as the value key,
        // the result is "Du brauchst hier eine Jagdlizenz: Wald".
        mDictionary.Add(TranslateState.InfoHuntingLicense,      "Du brauchst hier eine Jagdlizenz: (X1)");
        mDictionary.Add(TranslateState.WarningDistance,         "Du bist zu nahe um diese Fertigkeit zu benutzen.");
        mDictionary.Add(TranslateState.DescriptionPlague,       "Einsiedler – eine aggressive Gestalt, die ganz weit von der Zwergsdörfer lebt. Sie wohnt in eine Felsenhöhle und spricht in eine merkwürdige Sprache.");
        mDictionary.Add(TranslateState.DescriptionDeath,        "Tod – Herrscher der Dunkelheit. Er besitzt starke, magische Angriffe. Er ist  widerstandsfähig auf jeden magischen Angriff.");
        mDictionary.Add(TranslateState.DescriptionSkeleton,     "Skelett – belebte Überreste der toten Gobelins. Niemand weisst, warum sie auferstehen.");
        mDictionary.Add(TranslateState.DescriptionSkeletonMage, "Magierskelett – er erstand auf, während er aus dem Kellergeschoss des alten Magierklosters hinausging. Er attakiert seinen Gegner mit Magie.");
        mDictionary.Add(TranslateState.DescriptionGoblin,       "Gobelin – ein Geschöpf, das die Wälder und die Höhlen bewohnt. Er ist gewandt und boshaft. Er mag alles sammeln was er auf dem Weg findet.");
        mDictionary.Add(TranslateState.WarriorHit,              "Starker Verstoβ");
        mDictionary.Add(TranslateState.WarriorFocus,            "Konzentration");
        mDictionary.Add(TranslateState.WarriorCharge,           "Reiterangriff");
        mDictionary.Add(TranslateState.RogueFastAttack,         "Schneller Angriff");
        mDictionary.Add(TranslateState.RogueThrow,              "Stilettwurf");
        mDictionary.Add(TranslateState.RogueSleep,              "Hiebs");
        mDictionary.Add(TranslateState.MageFrostBolt,           "Eiszapfen");
        mDictionary.Add(TranslateState.MageIceBlock,            "Eisblock");
        mDictionary.Add(TranslateState.MageFrostArea,           "Eiswelle");
        mDictionary.Add(TranslateState.MageFireBall,            "Feuerball");
        mDictionary.Add(TranslateState.MageFireWave,            "Feuerwelle");
        mDictionary.Add(TranslateState.MageMeteorStrike,        "Meteorit");
        mDictionary.Add(TranslateState.PaladinHolyAttack,       "Heiliger Angriff");
        mDictionary.Add(TranslateState.PaladinHolyEnergy,       "Heilige Energie");
        mDictionary.Add(TranslateState.PaladinGodHeal,          "Gesundung");
        mDictionary.Add(TranslateState.MissionLocation,         "Lage: (X1)");
        mDictionary.Add(TranslateState.MissionWaves,            "Wellenmenge: (X1)");
        mDictionary.Add(TranslateState.MissionEnemiesCount,     "Gegnermenge: (X1)");
        // MissionEnemiesLevel with 4 and 9 gives "Gegnerniveaus: 4-9".
        mDictionary.Add(TranslateState.MissionEnemiesLevel,     "Gegnerniveaus: (X1)-(X2)");
        mDictionary.Add(TranslateState.MissionNumber,           "Mission (X1)");
        mDictionary.Add(TranslateState.MissionReward,           "Preis");
        mDictionary.Add(TranslateState.Forest,                  "Wald");
        mDictionary.Add(TranslateState.Desert,                  "Wüste");
        mDictionary.Add(TranslateState.Buy,                     "Kaufe!");
        mDictionary.Add(TranslateState.QuestionLicenceBuy,      "Möchtest du diese Lizenz wirklich kaufen?");
        mDictionary.Add(TranslateState.Crafting,                "Handwerk");
        mDictionary.Add(TranslateState.Kills,                   "Tote");
        mDictionary.Add(TranslateState.Damage,                  "Verletzungen");
        mDictionary.Add(TranslateState.EndMissionTitle,         "Zusammenfassung");
        mDictionary.Add(TranslateState.Win,                     "Sieg");
        // AdReward with 3 gives "Du bekommst einen Preis! 3x".
        mDictionary.Add(TranslateState.AdReward,                "Du bekommst einen Preis! (X1)x");
        mDictionary.Add(TranslateState.DropChance,              "Eroberungchance");
        mDictionary.Add(TranslateState.SmallHealthPotion,       "Kleines Lebenelixier");
        mDictionary.Add(TranslateState.LargeHealthPotion,       "Groβes Lebenelixier");
        mDictionary.Add(TranslateState.PoisonPotion,            "Gift");
        mDictionary.Add(TranslateState.TypeElixir,              "Elixier");
        mDictionary.Add(TranslateState.CharacterNeed,           "Du brauchst mindestens einen aktiven Held haben! Möchtest du eine Gestalt wählen?");
        mDictionary.Add(TranslateState.EqUse,                   "Anwendung: Dieser Gegenstand vergröβert Statistiken des Helden.");
        mDictionary.Add(TranslateState.RingOfStrength,          "Kraftring");
        // TypePotions repeats the text of TypeElixir, "Elixier".
        mDictionary.Add(TranslateState.TypePotions,             "Elixier");

        // The German tutorial lines use the same T keys as the other loaders and contain no
        // tokens.
        mDictionary.Add(TranslateState.T1,                      "Wilkommen in das Zwergedorf, Mein Freund!");
        mDictionary.Add(TranslateState.T2,                      "Orks haben uns alles weggenommen! Zerstöre sie und befreie die Festung im Norden!");
        mDictionary.Add(TranslateState.T3,                      "Zuerst brauchst du die Ausrüstung schaffen und Einheiten.");
        mDictionary.Add(TranslateState.T4,                      "Es wird nicht ohne Arbeit abgehen! Beginnen wir!");
        mDictionary.Add(TranslateState.T5,                      "Die Farm ist ein Ort wo du anpflanzen kannst und die Felder abernten.");
        mDictionary.Add(TranslateState.T6,                      "Gesammelte Pflanzen kannst du verkaufen oder für die Alchemie benutzen.");
        mDictionary.Add(TranslateState.T7,                      "Markiere einen Käufer um von ihnen ein bisschen Samen zu kaufen.");
        mDictionary.Add(TranslateState.T8,                      "Wunderbar! Jetzt warten wir bis die Pflanze wachst.");
        mDictionary.Add(TranslateState.T9,                      "Unsers Kürbis ist schon fertig. Du kannst jetzt die Felder abernten.");
        mDictionary.Add(TranslateState.T10,                     "Wunderbar! Jetzt können wir unsere Pflanze verkaufen. Markiere den Zwerg von dem du die Samen gekauft hast");
        mDictionary.Add(TranslateState.T11,                     "Jetzt ziehe den Kürbis in das Verkaufsfenster durch.");
        mDictionary.Add(TranslateState.T12,                     "Du weisst schon, wie kann man im Zwergedorf verdienen. Vergesse nicht , dass ohne schwere Arbeit verdienst du kein Gold!");
        mDictionary.Add(TranslateState.T13,                     "Für den Kampf mit dem Gegner helfen dir verschiedene Elixiere! Du kannst sie auch verkaufen.");
        mDictionary.Add(TranslateState.T14,                     "Um ein Elixier zu vorbereiten, brauchst du vor allem ein Kochrezept. Spreche mit einem Käufer, der alchemistische Bücher verkauft.");
        mDictionary.Add(TranslateState.T15,                     "Markiere jetzt  den Kessel in  dem du die Mixtur vorbereiten willst.");
        mDictionary.Add(TranslateState.T16,                     "Markierend ein Kochrezept siehst du welche Zutaten notwendig sind um ein Elixier zu vorbereiten.");
        mDictionary.Add(TranslateState.T17,                     "Dieses Mal bekommst du die kostenlose Zutaten für die Vorbereitung der Mixtur. Später musst du sie selbst erwerben.");
        mDictionary.Add(TranslateState.T18,                     "Stoβe den Gegenstand zweimalig an oder ziehe erhaltene Zutaten in 4 leere Felder durch.");
        mDictionary.Add(TranslateState.T18U,                    "Vermittels des Amboss kannst du die Ausrüstung für deinen Freunden schaffen.");
        mDictionary.Add(TranslateState.T19,                     "Es ist langsam an der Zeit, dass du den ersten Zwerg rekrutierst! Du kannst ihn kontrollieren bei dem Kampf mit dem Gegner.");
        mDictionary.Add(TranslateState.T20,                     "Herzlichen Glückwunsch! Du hast deinen ersten Helden rekrutiert. Stelle ihn als einen aktiven auf!");
        mDictionary.Add(TranslateState.T21,                     "Dein Krieger ist kampfbereit! Aktive, ausgewählte Gestalt erscheint am Denkmal.");
        mDictionary.Add(TranslateState.T22,                     "Markiere jetzt deinen Krieger.");
        mDictionary.Add(TranslateState.T23,                     "Hier kannst du den Zwerg schulen, kaufend und verbessernd ihm Kampffertigkeiten.");
        mDictionary.Add(TranslateState.T24,                     "In dieser Stelle ist die Ausrüstung und die Statistiken deines Helden.");
        mDictionary.Add(TranslateState.T25,                     "Du bist fast voll geschult! Dir fehlen nur die Kampffertigkeiten. Gehe also in die Weltkarte.");
        mDictionary.Add(TranslateState.T26,                     "Das ist die Karte des Landes um das du kämpfst. Die Orks haben eigentlich den ganzen Kontinent weggenommen, bis zur Nordfestung.Es ist langsam an der Zeit unsere Gebiete wiederbekommen!");
        mDictionary.Add(TranslateState.T27,                     "Du kannst dich zwischen den Betriebsarten  der Landkarte umschalten. Missionen sind die Hauptmotive. Im Betriebsart kannst du dich verschiedene kostbare Rohstoffe erwerben.");
        mDictionary.Add(TranslateState.T28,                     "Ӓndere jetzt den Betriebsart, um im Jagdmodus kämpfen lernen.");
        mDictionary.Add(TranslateState.T29,                     "Jage nach einen zugänglichen Gegner. Um mit den übrigen zu kämpfen, musst du eine Lizenz kaufen.");
        mDictionary.Add(TranslateState.T30,                     "Hier kannst du sehen welche Gegenstände  von diesem Gegner du erwerben könntest und welche Auftretungschance von diesen Gegenstände ist.");
        // The hunt limit appears as fixed text, "Maximal 20.", matching the other two languages.
        mDictionary.Add(TranslateState.T31,                     "Du kannst auch die Menge von den Gegner für die einzelne Jagd wählen. Maximal 20.");
        mDictionary.Add(TranslateState.T32,                     "Vorsicht! Dein Gegner zieht heran!");
        mDictionary.Add(TranslateState.T33,                     "Das sind die Fertigkeiten des Gestaltes, die du benutzen kannst. Um einen Angriff durchzuführen kannst du den gewählten Gegner klicken oder die Fertigkeit für den Angriff des nahesten Zielssofort benutzen.");
        mDictionary.Add(TranslateState.T34,                     "Du bist verletzt! Vergisse nicht die Elixiere die du während des Kampfes benutzen kannst. Gebrauche die früher vorbereitete Mixtur für die Heilbehandlung.");
        mDictionary.Add(TranslateState.T35,                     "Das ist schon alles was du wissen solltest! Nimm alle erwerbene Gegenstände und bekomme die Zwergswinterfestung  zurück. Viel Glück mein Krieger!");
        mDictionary.Add(TranslateState.CraftingUse,             "Anwendung: Dieser Gegenstand nutzt man zu Handwerk aus.");
        mDictionary.Add(TranslateState.MagicImmune,             "Magische Widerstandsfähigkeit");
        mDictionary.Add(TranslateState.PhysicImmune,            "Körperliche Widerstandsfähigkeit");
        // No token; the text ends with ": " so an appended mission name follows the colon.
        mDictionary.Add(TranslateState.MissionRequire,          "Die Mission wurde beendet: ");
        // SkillW1 with 15 gives "Es versetzt zusätzliche +15 für die totale körperliche
        // Verletzungen.".
        mDictionary.Add(TranslateState.SkillW1,                 "Es versetzt zusätzliche +(X1) für die totale körperliche Verletzungen.");
        mDictionary.Add(TranslateState.SkillW2,                 "Es vergröβert die Chance (X1)% des Heldes für den Ausweichmanöver vor dem Schlag.");
        mDictionary.Add(TranslateState.SkillW3,                 "Es übergeht zur Attacke gegen den Gegner, versetzend ihm (X1)% der totalen körperlichen Verletzungen.");
        mDictionary.Add(TranslateState.SkillR1,                 "Es beamt den Helden und versetzt die Stöβe mit der Kraft (X1)% den totalen körperlichen Verletzungen.");
        mDictionary.Add(TranslateState.SkillR2,                 "Der Stilettwurf versetzt körperliche Verletzungen.");
        mDictionary.Add(TranslateState.SkillR3,                 "Erschafft umlaufende Klingen herum den Helden, die die Gegner in ihrer Reichweite verletzen.");
        mDictionary.Add(TranslateState.SkillFR1,                "Fügt zusätzlich + (X1) zu totalem magischen Schaden hinzu.");
        mDictionary.Add(TranslateState.SkillFR2,                "Verwandelt den Helden in einen Eiswürfel, der Verletzungen und regenerierendes Mana um (X1)% absorbiert.");
        mDictionary.Add(TranslateState.SkillFR3,                "Eine Welle, die Gegner in Reichweite einfriert. Verursacht (X1)% des gesamten magischen Schadens.");
        mDictionary.Add(TranslateState.SkillFI1,                "Fügt feurigen Schaden mit einer Kraft (X1)% des gesamten magischen Schadens zu.");
        mDictionary.Add(TranslateState.SkillFI2,                "Schockwelle, die magischen Schaden verursacht.");
        // SkillFI3 with 40 gives "Beschwört einen mächtigen Meteoriten, der + 40 Schaden
        // verursacht.".
        mDictionary.Add(TranslateState.SkillFI3,                "Beschwört einen mächtigen Meteoriten, der + (X1) Schaden verursacht.");
        mDictionary.Add(TranslateState.SkillP1,                 "Ein starker Angriff, der (X1)% des gesamten physischen Schadens ausmacht.");
        mDictionary.Add(TranslateState.SkillP2,                 "Er erschafft Kugeln, die allen Gegnern in der Nähe magischen Schaden zufügen.");
        // SkillP3 with 25 gives "Es regeneriert die ganze Lebensmenge des Helden um 25%.".
        mDictionary.Add(TranslateState.SkillP3,                 "Es regeneriert die ganze Lebensmenge des Helden um (X1)%.");
        mDictionary.Add(TranslateState.Immune,                  "Beständigkeit");
        mDictionary.Add(TranslateState.LightNeck,               "Leichte Kette");
        mDictionary.Add(TranslateState.GlovesOfStr,             "Krafthandschuhe");
        // RingOfStr holds the same text as RingOfStrength, "Kraftring".
        mDictionary.Add(TranslateState.RingOfStr,               "Kraftring");
        mDictionary.Add(TranslateState.LightShoes,              "Leichte Schuhe");
        mDictionary.Add(TranslateState.LeatherHelm,             "Lederhelm");
        mDictionary.Add(TranslateState.LeatherBelt,             "Ledergürtel");
        mDictionary.Add(TranslateState.LightArmor,              "Leichte Rüstung");
        mDictionary.Add(TranslateState.MagicBoots,              "Magische Schuhe");
        mDictionary.Add(TranslateState.RingOfMage,              "Magiers Ring");
        mDictionary.Add(TranslateState.MagicShoulders,          "Magische Schulterklappe");
        mDictionary.Add(TranslateState.MagicBelt,               "Magischer Gürtel");
        mDictionary.Add(TranslateState.MagicNeck,               "Magische Kette");
        mDictionary.Add(TranslateState.MagicGloves,             "Magische Handschuhe");
        mDictionary.Add(TranslateState.MagicArmor,              "Magische Rüstung");
        mDictionary.Add(TranslateState.MagicTrousers,           "Magische Hosen");
        mDictionary.Add(TranslateState.MagicCap,                "Magische Mütze");
        mDictionary.Add(TranslateState.PumpkinJuice,            "Kürbissaft");
        mDictionary.Add(TranslateState.Syrup,                   "Sirup");
        mDictionary.Add(TranslateState.CarrotJuice,             "Karottensaft");
        mDictionary.Add(TranslateState.Soup,                    "Suppe");
        mDictionary.Add(TranslateState.TomatoJuice,             "Tomatensaft");
        mDictionary.Add(TranslateState.MagicPotion,             "Magische Mixtur");
        mDictionary.Add(TranslateState.EarningUse,              "Anwendung: Verkaufe dieser Gegenstand bei einem Händler, um etwas zu verdienen.");
        mDictionary.Add(TranslateState.EarningOrCreateUse,      "Anwendung: Verkaufe oder produziere ein andere Wohlergehen.");
        mDictionary.Add(TranslateState.EarningOrFightUse,       "Anwendung: Verkaufe oder benutze bei einem anderen Kampf.");
        mDictionary.Add(TranslateState.LeatherLegs,             "Lederhosen");
        mDictionary.Add(TranslateState.LeatherArmor,            "Lederrüstung");
        mDictionary.Add(TranslateState.LeatherShoulders,        "Lederschulterklappe");
        mDictionary.Add(TranslateState.HeavyAxe,                "Schweres Beil");
        mDictionary.Add(TranslateState.Gem,                     "Juwel");
        mDictionary.Add(TranslateState.GoldRing,                "Goldring");
        mDictionary.Add(TranslateState.Silver,                  "Silber");
        mDictionary.Add(TranslateState.Gold,                    "Gold");
        mDictionary.Add(TranslateState.SpiderSlime,             "Gift der Spinne");
        mDictionary.Add(TranslateState.Larva,                   "Larve");
        mDictionary.Add(TranslateState.SpiderEggs,              "Eier der Spinne");
        mDictionary.Add(TranslateState.GoblinFinger,            "Gobelins Finger");
        mDictionary.Add(TranslateState.BrokenSword,             "Altes Schwert");
        mDictionary.Add(TranslateState.Bowels,                  "Eingeweide");
        mDictionary.Add(TranslateState.Fork,                    "Gabel");
        mDictionary.Add(TranslateState.Torch,                   "Fackel");
        mDictionary.Add(TranslateState.Ribbon,                  "Band");
        mDictionary.Add(TranslateState.OrcTooth,                "Schwertwalszahn");
        mDictionary.Add(TranslateState.OrcSkin,                 "Schwertwalshaut");
        mDictionary.Add(TranslateState.OrcAmulet,               "Schwertswaltsamulett");
        mDictionary.Add(TranslateState.Jaw,                     "Unterkiefer");
        mDictionary.Add(TranslateState.Arrow,                   "Pfeil");
        mDictionary.Add(TranslateState.Oil,                     "Öl");
        mDictionary.Add(TranslateState.Candle,                  "Kerze");
        mDictionary.Add(TranslateState.Skull,                   "Schädel");
        mDictionary.Add(TranslateState.Heart,                   "Herz");
        mDictionary.Add(TranslateState.PlagueWeapon,            "Einsiedlers Waffe");
        mDictionary.Add(TranslateState.PlagueWarShell,          "Kriegsmuschel");
        mDictionary.Add(TranslateState.Stake,                   "Pflock");
        mDictionary.Add(TranslateState.PlagueTusk,              "Einsiedlers Eckzahn");
        mDictionary.Add(TranslateState.Eye,                     "Auge");
        mDictionary.Add(TranslateState.Cloth,                   "Leinen");
        mDictionary.Add(TranslateState.GemElements,             "Teil des Juwels");
        mDictionary.Add(TranslateState.CraftLeather,            "Verarbeitete Leder");
        mDictionary.Add(TranslateState.TooLowLevel,             "Das Gestaltsniveau ist zu klein, um diesen Gegenstand zu benutzen.");
        mDictionary.Add(TranslateState.DiamondPlayer,           "Diamant des Spielers");
        mDictionary.Add(TranslateState.DiamondPlayerUse,        "Wechsle Gold, um den Diamant zu bekommen.");
        mDictionary.Add(TranslateState.EmeraldStaff,            "Smaragdzauberstab");
        mDictionary.Add(TranslateState.StaffOfGrandMage,        "Zauberstab des riesigen Magier");
        mDictionary.Add(TranslateState.HellAxe,                 "Höllenbeil");
        mDictionary.Add(TranslateState.GodHammer,               "Hammer der Götter");
        mDictionary.Add(TranslateState.GoldKnife,               "Goldstilett");
        mDictionary.Add(TranslateState.InvalidItemClassGroup,   "Das Gegenstand ist ungeeignet für Gestalt dieser Rang.");
        mDictionary.Add(TranslateState.ElementEarth,            "Harte Herze des Golems");
        mDictionary.Add(TranslateState.ElementFire,             "Glühende Herz des Golems");
        mDictionary.Add(TranslateState.ElementIce,              "Eisherz des Golems");
        mDictionary.Add(TranslateState.ExitGameQuestion,        "Möchtest du wirklich das Spiel verlassen?");
        // The +4 is fixed text here too.
        mDictionary.Add(TranslateState.AdQuestion,              "Möchtest du die Werbung ansehen und im Austausch +4 Diamanten bekommen?");
        mDictionary.Add(TranslateState.SellAllQuestion,         "Möchtest du alle Gegenstände verkaufen?");
        mDictionary.Add(TranslateState.RecruitQuestion,         "Möchtest du diesen Zwerg rekrutieren?");
        mDictionary.Add(TranslateState.InventoryIsFull,         "Deinen Rücksack ist voll.");
        mDictionary.Add(TranslateState.Cook,                    "Koche!");
        mDictionary.Add(TranslateState.Craft,                   "Schaffe!");
        mDictionary.Add(TranslateState.SellItemInfo,            "Ziehe hier die Gegenstände durch, die du verkaufen willst.");
        mDictionary.Add(TranslateState.Sell,                    "Verkaufe!");
        // The value ends with a space and has a space before the percent sign. A caller that
        // appends text after it gets the gap from the stored value.
        mDictionary.Add(TranslateState.DiamondExp,              "+10 % der Erfahrung ");
        mDictionary.Add(TranslateState.NextLevel,               "Nächste Niveau");
        mDictionary.Add(TranslateState.OptionsRealtimeShadows,  "Dynamische schatten");
        mDictionary.Add(TranslateState.OptionsGoogleServices,   "Google Services Dienst");
        mDictionary.Add(TranslateState.OptionsAudioEnabled,     "Audio");
        mDictionary.Add(TranslateState.Use,                     "Verwende!");
        mDictionary.Add(TranslateState.Bonus,                   "Bonus");
        mDictionary.Add(TranslateState.Yes,                     "Ja");
        mDictionary.Add(TranslateState.No,                      "Nein");
        mDictionary.Add(TranslateState.Mission,                 "Mission");
        mDictionary.Add(TranslateState.Hunting,                 "Jagd");
        mDictionary.Add(TranslateState.Fight,                   "Kämpfe!");
        mDictionary.Add(TranslateState.MissionFailedInfo,       "Sie verloren!");
        mDictionary.Add(TranslateState.MissionComplete,         "Mission beendet");
        mDictionary.Add(TranslateState.CreateCongrats,          "Herzlichen Glückwunsch! Sie haben ein Objekt erstellt!");
        mDictionary.Add(TranslateState.DragonNeck,              "Drachen Halskette");
        mDictionary.Add(TranslateState.DragonRing,              "Drachenring");
        mDictionary.Add(TranslateState.DragonMace,              "Drachenkeule");
        mDictionary.Add(TranslateState.DragonStaff,             "Drachenstab");
        mDictionary.Add(TranslateState.GoldPot,                 "Der Goldkessel");
        mDictionary.Add(TranslateState.DragonDescription,       "Drache - ein riesiges fliegendes Reptil, Feuer atmend.");
        mDictionary.Add(TranslateState.AdQuestionDragon,        "Willst du die Werbung sehen und gegen den Drachen kämpfen?");
        mDictionary.Add(TranslateState.IceMap,                  "Land aus Eis");
        mDictionary.Add(TranslateState.IAPRing,                 "Ein spezieller Ring");
        mDictionary.Add(TranslateState.IAPNeck,                 "Eine besondere Halskette");
        mDictionary.Add(TranslateState.GodArmor,                "Die Rüstung der Götter");
        mDictionary.Add(TranslateState.GodBoots,                "Gottes Schuhe");
        mDictionary.Add(TranslateState.GodGloves,               "Handschuhe der Götter");
        mDictionary.Add(TranslateState.GodHelm,                 "Gottes Helm");
        mDictionary.Add(TranslateState.GodPants,                "Gottes Hosen");
        mDictionary.Add(TranslateState.GodShoulders,            "Gottes Schulterstücke");
        mDictionary.Add(TranslateState.RestoreIAP,              "Wiederherstellen");
        // The last German entry. After Set(Type.DE) returns, the Language key reads "Sprache"; any
        // key not added in this method logs a warning and returns null while German is active.
        mDictionary.Add(TranslateState.Language,              "Sprache");
    }
}
