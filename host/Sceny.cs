/*
 * Builds each scene in code by creating named objects, adding the game's own components and wiring
 * their fields. Nayti turns a scene name into a builder, or null, and Pult hands it to
 * EngineHost.Scenes. Levels chain by name: each finish points to the next level, a chapter's last
 * level points to Menu, and level 6-10 uses PokazFinal and points to Titles. Fields shared by an
 * English and a Russian component pair are set through dynamic. A GameMenuOptionLan on the same
 * object then keeps only one of the pair enabled.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Сцены игры, собранные так, как их собирает дизайнер в редакторе: объекты из настоящих классов
/// игры, их поля и связи. Вместо графики - пустые заглушки с именами.
/// </summary>
public static class Sceny
{
    /// <summary>
    /// Name of the knight object: Uroven creates it, and Pult's move command finds it by this exact
    /// string.
    /// </summary>
    public const string Rycar = "Ryccar_v_dospehah2 (1)(Clone)";

    /// <summary>Построитель сцены по имени, или null, если такой сцены нет.</summary>
    public static Action Nayti(string imya)
    {
        if (imya == "Start") return Start;
        if (imya == "Menu") return Menu;
        if (imya == "Titles") return Titry;
        // Stage<глава><уровень>: в главах I-V по 20 уровней, в главе VI - 10
        if (imya.Length > 6 && imya.StartsWith("Stage") && imya[5] >= '1' && imya[5] <= '6'
            && int.TryParse(imya.Substring(6), out int nomer) && imya.Substring(6) == nomer.ToString()
            && nomer >= 1 && nomer <= (imya[5] == '6' ? 10 : 20))
            return () => Uroven(imya[5] - '0', nomer);
        // Any name that fails the Stage check ends here. The digits after the chapter must equal
        // their own printed form, so "Stage101" gives null (01 prints back as 1), and so does
        // "Stage611" (over 10). "Stage120" builds level 1-20.
        return null;
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent; without a
    /// parent the object sits at the root at those coordinates.
    /// </summary>
    static GameObject Obj(string imya, float x = 0f, float y = 0f, GameObject roditel = null)
    {
        GameObject o = new GameObject(imya);
        if (roditel != null) o.transform.SetParent(roditel.transform);
        o.transform.localPosition = new Vector3(x, y, 0f);
        return o;
    }

    static Texture2D Tex(string imya) { return new Texture2D(1, 1) { name = imya }; }

    static Sprite Spr(string imya) { return new Sprite { name = imya }; }

    /// <summary>
    /// The size is in local units, so it scales with the object's localScale, as it does for Ogon.
    /// </summary>
    static void Korobka(GameObject o, float shirina, float vysota) { o.AddComponent<BoxCollider2D>().size = new Vector2(shirina, vysota); }

    static void Nadpis(GameObject o, string text) { o.AddComponent<Text>().text = text; }

    /// <summary>Первая сцена: большая кнопка начала.</summary>
    static void Start()
    {
        // MenuInterfeys builds the menu canvas and returns the options object, which the start
        // button keeps as buttonOption.
        GameObject opcii = MenuInterfeys();
        MenuScript start = Obj("Nachat").AddComponent<MenuScript>();
        start.levelName = "Menu";
        start.backgroundBar = Tex("FonZagruzki");
        start.lineBar = Tex("PolosaZagruzki");
        start.buttonOption = opcii;
    }

    /// <summary>Холст меню с объектом настроек и кнопкой музыки; отдает объект настроек.</summary>
    static GameObject MenuInterfeys()
    {
        GameObject kholst = Obj("InterfeysMenu");
        Canvas canvas = kholst.AddComponent<Canvas>();
        Obj("KnopkiMenu", roditel: kholst).AddComponent<SpriteRenderer>();
        GameObject opcii = Obj("Opcii", 50f, 50f, kholst);
        Korobka(opcii, 1f, 1f);
        // dynamic lets one loop set the interfaseMenu field that both option classes have. Both
        // start enabled until GameMenuOptionLan's first Update switches one of them off.
        foreach (dynamic o in new MonoBehaviour[] { opcii.AddComponent<OptionMenu>(), opcii.AddComponent<OptionMenuRus>() })
            o.interfaseMenu = canvas;
        opcii.AddComponent<GameMenuOptionLan>();
        GameObject muzyka = Obj("Muzyka", 52f, 50f, kholst);
        muzyka.AddComponent<Image>();
        Korobka(muzyka, 1f, 1f);
        MenuSound zvuk = muzyka.AddComponent<MenuSound>();
        zvuk.MuzikEst = Spr("MuzikEst");
        zvuk.MuzikNet = Spr("MuzikNet");
        // The menu music source lives on its own root object, not under the canvas.
        zvuk.MuzukaMenu = Obj("MuzykaMenu").AddComponent<AudioSource>();
        return opcii;
    }

    /// <summary>Меню: книга глав и уровней.</summary>
    static void Menu()
    {
        GameObject opcii = MenuInterfeys();
        GameObject kniga = Obj("Kniga");
        kniga.AddComponent<Animator>();
        // The closed book starts hidden; only KnigaOtkr gets a collider, 4 by 3.
        kniga.AddComponent<SpriteRenderer>().enabled = false;
        GameObject panel = Obj("Panel");
        // TouchTest on this panel sets swipe flags from mouse down and up. MenuKniga receives the
        // panel as panelScript2, and the MenuScriptNew pair receives it as panelScript.
        panel.AddComponent<TouchTest>();
        GameObject knigaOtk = Obj("KnigaOtkr");
        knigaOtk.AddComponent<Animator>();
        knigaOtk.AddComponent<SpriteRenderer>();
        Korobka(knigaOtk, 4f, 3f);
        MenuKniga menuKniga = knigaOtk.AddComponent<MenuKniga>();
        menuKniga.butOption = opcii;
        menuKniga.panelScript2 = panel;
        GameObject skript = Obj("MenuScript");
        // Both language variants get the same references and textures; the GameMenuOptionLan added
        // below enables only the one for the saved tipLanguage.
        foreach (dynamic m in new MonoBehaviour[] { skript.AddComponent<MenuScriptNew>(), skript.AddComponent<MenuScriptNewRus>() })
        {
            m.buttonOption = opcii;
            m.kniga = kniga;
            m.knigaOtk = knigaOtk;
            m.panelScript = panel;
            m.backgroundBar = Tex("FonZagruzki");
            m.lineBar = Tex("PolosaZagruzki");
            m.zvezTri = Tex("TriZvezdy");
            m.zvezDve = Tex("DveZvezdy");
            m.zvezOdin = Tex("OdnaZvezda");
            m.fonPokupGlava = Tex("FonPokupkiGlavy");
        }
        skript.AddComponent<GameMenuOptionLan>();
        skript.AddComponent<PokupZaDengi>();
        Obj("SpriteNazvaniya", roditel: Obj("Название")).AddComponent<SpriteRenderer>().enabled = false;
        Obj("SpriteChernil", roditel: Obj("чернила2")).AddComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Уровень: рыцарь, игровое меню с магазином и инвентарем, интерфейс, держатель факела, кнопка
    /// с дверью, огонь и финиш. На уровнях 1-1 - 1-3 еще и обучение.
    /// </summary>
    static void Uroven(int glava, int nomer)
    {
        // The name is built the way Nayti parses it: chapter 2, level 7 gives Stage27.
        string imya = "Stage" + glava + nomer;
        bool poslednii = glava == 6 && nomer == 10;
        // Next scene for the finish: 6-10 goes to Titles, levels below 20 go to the next number,
        // and 20 goes to Menu. So 3-20 leads to Menu and 6-9 leads to Stage610.
        string sleduyushii = poslednii ? "Titles" : nomer < 20 ? "Stage" + glava + (nomer + 1) : "Menu";

        // LutScript and HealthScript read saved stock and life on Start. CharController needs the
        // Rigidbody2D added here because its FixedUpdate fetches it on every step.
        GameObject rycar = Obj(Rycar);
        rycar.AddComponent<LutScript>();
        HealthScript zdorovye = rycar.AddComponent<HealthScript>();
        rycar.AddComponent<CharController>();
        rycar.AddComponent<Rigidbody2D>();
        Korobka(rycar, 0.5f, 0.5f);
        rycar.AddComponent<Animator>();
        rycar.AddComponent<AudioSource>();
        Obj("SvetRycarya", roditel: rycar).AddComponent<Light>().range = 2.5f;

        Obj("Scripts").AddComponent<AdModInic>();
        GameObject zvuk = Obj("ZvukFakela");
        zvuk.AddComponent<AudioSource>();
        zvuk.AddComponent<ZvukFakelScript>();
        (zvuk = Obj("ZvukKapkana")).AddComponent<AudioSource>();
        zvuk.AddComponent<ZvukKapkan>();
        (zvuk = Obj("ZvukKoncaIgry")).AddComponent<AudioSource>();
        zvuk.AddComponent<ZvukGameOverScript>();
        (zvuk = Obj("ZvukPobedy")).AddComponent<AudioSource>();
        zvuk.AddComponent<ZvukVictoryScript>();
        AudioSource muzyka = Obj("MuzykaUrovnya").AddComponent<AudioSource>();

        // Its Text components start empty, so Pult's report skips them until LifeS4et and
        // TimerScript write them in Update.
        GameObject kholst = Obj("Interfeys");
        Canvas interfeys = kholst.AddComponent<Canvas>();
        GameObject zizn = Obj("Zizn", roditel: kholst);
        Nadpis(zizn, "");
        // Shows half of the knight's PlayerHp, so 6 gives 3; it shows 0 once the knight is
        // destroyed.
        zizn.AddComponent<LifeS4et>().playerZizn = rycar;
        GameObject taimer = Obj("Taimer", roditel: kholst);
        Nadpis(taimer, "");
        taimer.AddComponent<TimerScript>();
        GameObject zvezdy = Obj("Zvezdy", roditel: kholst);
        // Reads the timer object: up to 60 s gives three stars, up to 120 s gives two, and later
        // gives one.
        zvezdy.AddComponent<ZvezdaScript>().timeLevel = taimer;
        GameObject podskazka = Obj("Podskazka", roditel: kholst);
        Button knopkaPodskazki = podskazka.AddComponent<Button>();
        podskazka.AddComponent<Image>().enabled = false;
        string[] knopki = { "KnopkaDeistviya", "KnopkaAtaki", "KnopkaNazad", "KnopkaPauzy" };
        // Index i becomes nomKnopki, so the array order is the numbering RazmerKnopok sees. Each
        // button gets Sleva and Sprava sprite variants named after it.
        for (int i = 0; i < knopki.Length; i++)
        {
            GameObject k = Obj(knopki[i], roditel: kholst);
            RectTransform rt = k.AddComponent<RectTransform>();
            // назад и пауза: якоря сцены в правом нижнем углу, RazmerKnopok их не трогает
            if (i >= 2) rt.anchorMin = rt.anchorMax = new Vector2(1f, 0f);
            k.AddComponent<Image>();
            RazmerKnopok razmer = k.AddComponent<RazmerKnopok>();
            razmer.nomKnopki = i;
            razmer.Varian1 = Spr(knopki[i] + "Sleva");
            razmer.Varian2 = Spr(knopki[i] + "Sprava");
        }
        // Order matters: Obuchenie passes these to knop1 through knop4 as Vverh, Vniz, Vlevo,
        // Vpravo.
        Image[] dvizhenie = new[] { "Vverh", "Vniz", "Vlevo", "Vpravo" }.Select(n => Obj(n, roditel: kholst).AddComponent<Image>()).ToArray();
        Image strelka = Obj("Strelka", roditel: kholst).AddComponent<Image>();
        GameObject ruka = Obj("Ruka", 0f, 1f);
        ruka.AddComponent<SpriteRenderer>();

        // In-game menu at (60, 60). It carries both language menus plus the shop and inventory
        // components, each pointed at the knight.
        GameObject menu = Obj("Menu", 60f, 60f);
        Korobka(menu, 1f, 1f);
        GameMenu menuEng = menu.AddComponent<GameMenu>();
        GameMenuRus menuRus = menu.AddComponent<GameMenuRus>();
        // Shared fields go through dynamic; only the level caption differs, and it is set per
        // language below.
        foreach (dynamic m in new MonoBehaviour[] { menuEng, menuRus })
        {
            m.nameLevel = imya;
            m.interfase = interfeys;
            m.MuzukaGame = muzyka;
        }
        menuEng.nomerLevela = "Level " + glava + "-" + nomer;
        menuRus.nomerLevela = "Уровень " + glava + "-" + nomer;
        menu.AddComponent<GameMenuOptionLan>();
        InventarIkon inventar = menu.AddComponent<InventarIkon>();
        inventar.invenPlayer = rycar;
        inventar.lifeButton = zizn;
        inventar.fonPokup = Tex("FonInventarya");
        menu.AddComponent<VozmozPokup>();
        menu.AddComponent<PokupFakelMenu>().fakelPlayer = rycar;
        menu.AddComponent<PokupBombMenu>().bombPlayer = rycar;
        PokupZiznMenu pokupZizn = menu.AddComponent<PokupZiznMenu>();
        pokupZizn.ziznPlayer = rycar;
        pokupZizn.ziznButLife = zizn;
        menu.AddComponent<PokupSpeedInven>().speedPlayer = rycar;
        menu.AddComponent<PokupSvetInven>().svetPlayer = rycar;
        menu.AddComponent<PokupTazBronInven>().tazBronPlayer = rycar;
        menu.AddComponent<PokupOgonBronInven>().ogonBronPlayer = rycar;
        menu.AddComponent<PokupMonetMenu>().monetPlayer = rycar;
        menu.AddComponent<MonetSocSet>();
        menu.AddComponent<PokupZaDengi>();

        // Created disabled. HealthScript enables it when PlayerHp drops to 0 or below, which is
        // why zdorovye.gameOver is set here.
        GameOverScript konec = Obj("GameOver").AddComponent<GameOverScript>();
        konec.enabled = false;
        konec.nameLevel = imya;
        konec.interFase2 = interfeys;
        konec.menuScrip2 = menu;
        zdorovye.gameOver = konec;

        // Adds a tutorial step of the given type and wires the shared hand, arrow, menu, knight
        // and four movement images.
        ObuchOsnov Obuchenie(GameObject o, int tip)
        {
            ObuchOsnov obuch = o.AddComponent<ObuchOsnov>();
            obuch.tipObush = tip;
            obuch.risRuka = ruka;
            obuch.risStrelka = strelka;
            obuch.knopMenu = menu;
            obuch.playerIdet = rycar;
            obuch.knop1 = dvizhenie[0];
            obuch.knop2 = dvizhenie[1];
            obuch.knop3 = dvizhenie[2];
            obuch.knop4 = dvizhenie[3];
            return obuch;
        }

        // Torch holder 3 units right of the knight, with its own flame and light from
        // EngineHost.Prefab.
        GameObject derzhatel = Obj("DerzhatelFakela", 3f, 0f);
        Korobka(derzhatel, 0.3f, 0.3f);
        FakelScript fakel = derzhatel.AddComponent<FakelScript>();
        fakel.player = rycar.transform;
        fakel.animFakel = Plamya();
        fakel.fakelSvet = SvetFakela();

        // The door sits 1.5 units above its button at x -3. KnopDver gets the door, and
        // OtobrRachak gets the hint button and the lever sprite.
        GameObject dver = Obj("Dver", -3f, 1.5f);
        OtkratDver otkrat = dver.AddComponent<OtkratDver>();
        otkrat.storOtkrat = 1;
        otkrat.PlayerDver = rycar;
        otkrat.ZvukDveri = EngineHost.Prefab("ZvukDveri").AddComponent<AudioSource>();
        GameObject knopkaDveri = Obj("KnopkaDveri", -3f, 0f);
        Korobka(knopkaDveri, 0.3f, 0.3f);
        KnopDver knopDver = knopkaDveri.AddComponent<KnopDver>();
        knopDver.objDver = dver;
        knopDver.playerNazat = rycar;
        OtobrRachak rachag = knopkaDveri.AddComponent<OtobrRachak>();
        rachag.buttOtobrLut = knopkaPodskazki;
        rachag.imageRachak = Spr("Rychag");
        rachag.playerRachak = rycar;
        // True only on level 1-1, which also puts tutorial type 7 on the button.
        rachag.prizObuchRachag = glava == 1 && nomer == 1;
        if (rachag.prizObuchRachag) Obuchenie(knopkaDveri, 7);

        // Fire 3 units below the knight, scaled to half, so its 1 by 1 box covers 0.5 by 0.5.
        GameObject ogon = Obj("Ogon", 0f, -3f);
        ogon.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        Korobka(ogon, 1f, 1f);
        ogon.AddComponent<OgonGo>().MyLight = Obj("SvetOgnya", roditel: ogon).AddComponent<Light>();
        ShotScript shot = ogon.AddComponent<ShotScript>();
        shot.isEnemyShot = true;
        shot.uronOtOgon = true;
        // HealthScript subtracts yron on contact: 2 half-hearts, or 2 / 2 = 1 while
        // ProchnosOgonBron is above 0, which then drops by one. A default 6 survives two plain
        // hits and ends on the third.
        shot.yron = 2;

        GameObject finish = Obj("Finish", 6f, 0f);
        Korobka(finish, 1f, 1f);
        finish.AddComponent<RepostLevel>();
        // dynamic lets the same assignments below serve PokazFinal on 6-10 and NewLelel everywhere
        // else.
        dynamic konecUrovnya;
        if (poslednii)
        {
            PokazFinal pokaz = finish.AddComponent<PokazFinal>();
            pokaz.risDracon = Tex("Drakon");
            konecUrovnya = pokaz;
        }
        else
        {
            NewLelel pokaz = finish.AddComponent<NewLelel>();
            pokaz.zvezdTri = Tex("TriZvezdy");
            pokaz.zvezdDve = Tex("DveZvezdy");
            pokaz.zvezdOdin = Tex("OdnaZvezda");
            pokaz.monety = Tex("Monety");
            konecUrovnya = pokaz;
        }
        // nameLavel is the next scene from sleduyushii, and repeatLevel is the current one.
        konecUrovnya.nameLavel = sleduyushii;
        konecUrovnya.repeatLevel = imya;
        konecUrovnya.backgroundBar = Tex("FonKoncaUrovnya");
        konecUrovnya.interFase = interfeys;
        konecUrovnya.menuScrip = menu;
        konecUrovnya.timeLevel = taimer;
        konecUrovnya.lifeLevel = zizn;
        konecUrovnya.zvezda = zvezdy;
        konecUrovnya.nameLevelSei = "Level " + glava + "-" + nomer;
        konecUrovnya.nameLevelRus = "Уровень " + glava + "-" + nomer;

        GameObject igrok = Obj("TestovyIgrok", 0f, 5f);
        igrok.AddComponent<Rigidbody2D>();
        igrok.AddComponent<PlayerScript>();

        // Everything below runs only on levels 1-1 to 1-3.
        if (glava != 1 || nomer > 3) return;
        GameObject obuchenie = Obj("Obuchenie");
        // One artefact per tutorial level at (0, 10), each with a 1 by 1 box: ZelyeSkorosti on 1,
        // YarkiyFakel on 2, Bronya on 3.
        GameObject artefakt = Obj(nomer == 1 ? "ZelyeSkorosti" : nomer == 2 ? "YarkiyFakel" : "Bronya", 0f, 10f);
        Korobka(artefakt, 1f, 1f);
        if (nomer == 1)
        {
            // prizPokaz is set on the returned ObuchOsnov. Each branch uses its own tutorial type
            // and links the artefact script back to the Obuchenie object.
            Obuchenie(obuchenie, 2).prizPokaz = true;
            ObuchSpeed speed = artefakt.AddComponent<ObuchSpeed>();
            speed.skript = obuchenie;
            speed.gameMenuSkrip = menu;
            speed.playerSpeed = rycar;
        }
        else if (nomer == 2)
        {
            Obuchenie(obuchenie, 3).prizPokaz = true;
            ObuchSvet svet = artefakt.AddComponent<ObuchSvet>();
            svet.skript = obuchenie;
            svet.gameMenuSkrip = menu;
            svet.playerSvet = rycar;
            // Level 1-2 also gets a second holder for ObuchFakel, with its own Plamya and
            // SvetFakela calls.
            GameObject derzhatelObuch = Obj("DerzhatelObucheniya", 2.5f, -1f);
            Korobka(derzhatelObuch, 0.3f, 0.3f);
            ObuchFakel obuchFakel = derzhatelObuch.AddComponent<ObuchFakel>();
            obuchFakel.player = rycar.transform;
            obuchFakel.animFakel = Plamya();
            obuchFakel.fakelSvet = SvetFakela();
        }
        else
        {
            Obuchenie(obuchenie, 5).prizPokaz = true;
            artefakt.AddComponent<ObuchBron>().skript = obuchenie;
        }
    }

    static GameObject Plamya()
    {
        GameObject plamya = EngineHost.Prefab("Plamya");
        plamya.AddComponent<SpriteRenderer>();
        plamya.AddComponent<Animator>();
        return plamya;
    }

    static GameObject SvetFakela()
    {
        GameObject svet = EngineHost.Prefab("SvetFakela");
        svet.AddComponent<Light>();
        return svet;
    }

    /// <summary>Титры: текст ползет вверх до конца, потом меню.</summary>
    static void Titry()
    {
        AudioSource muzyka = Obj("MuzykaTitrov").AddComponent<AudioSource>();
        // The credits start at y -10, and MoveScript gets an upward direction and speed. The end
        // trigger sits at y 5, 15 units higher; both have 4 by 1 boxes.
        GameObject titry = Obj("Titry", 0f, -10f);
        titry.AddComponent<Rigidbody2D>();
        Korobka(titry, 4f, 1f);
        MoveScript dvizhenie = titry.AddComponent<MoveScript>();
        dvizhenie.speed = new Vector2(0f, 2f);
        dvizhenie.direction = new Vector2(0f, 1f);
        Nadpis(Obj("TextEng", roditel: titry), "Credits: thank you for playing!");
        Nadpis(Obj("TextRus", roditel: titry), "Титры: спасибо за игру!");
        GameObject konec = Obj("KonecTitrov", 0f, 5f);
        Korobka(konec, 4f, 1f);
        TitlesEnd titlesEnd = konec.AddComponent<TitlesEnd>();
        titlesEnd.nadpisSBK = titry;
        titlesEnd.MuzukaGameEnd = muzyka;
        // English and Russian skip labels share one spot, each with its own collider and
        // SkipTitles; TitlesLanguage goes on a separate object.
        foreach ((string imya, string text) in new[] { ("SkipTextEng", "Skip"), ("SkipTextRus", "Пропустить") })
        {
            GameObject propusk = Obj(imya, 8f, -5f);
            Nadpis(propusk, text);
            Korobka(propusk, 2f, 1f);
            propusk.AddComponent<SkipTitles>();
        }
        Obj("YazykTitrov").AddComponent<TitlesLanguage>();
    }
}
