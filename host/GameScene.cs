// The scene that the editor would hold, built in code: the objects that the scripts' fields refer to,
// their components and inspector values, and the buttons that a player can click (shared/SCENE.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds the game's whole object tree in code, registers each clickable object under a typed
/// command name, and drives frames in fixed steps. A command line is answered with the current
/// screen and the commands that are visible right now.
/// </summary>
public class GameScene
{
    /// <summary>
    /// One frame step is 1/60 s, so Wait(1) runs 60 frames and Wait(0.5) runs 30.
    /// </summary>
    public const float Frame = 1f / 60f;
    // Long enough for a deal, the dealer's play and the result's pause to finish.
    public const float Settle = 8f;

    public GameSettings Settings;
    public ScreenManager Screens;
    public LocalizationStrings Texts;
    public ScreenEvents MenuEvents;
    public Hra Game;
    public GameEvent Table;
    public PauseEvent Pause;
    public Player Player, Dealer, Split1, Split2;
    public ScrollEffect MenuStrip, PauseStrip;
    /// <summary>
    /// Kept private and assigned in Build after the menu's exit button is made. The button's lambda
    /// reads the field only when it is clicked, so it sees the dialog.
    /// </summary>
    Sprava MenuExit;
    public AudioMixer Mixer = new AudioMixer();

    /// <summary>
    /// One clickable entry. Command is the word a player types. Click is called when that word
    /// matches and the object is shown. Open, when set, is an extra condition that must also hold
    /// for the entry to count as shown.
    /// </summary>
    class Target
    {
        public string Command;
        public GameObject Object;
        public Action Click;
        public Func<bool> Open;
    }

    /// <summary>
    /// Entries in the order Build registers them. Several share a command ("back", "music",
    /// "sound", "exit", "exit-yes"), and Command clicks the first one that is shown.
    /// </summary>
    readonly List<Target> buttons = new List<Target>();
    /// <summary>
    /// A non-public bool field of PauseEvent, read through reflection by PauseBackgroundsOpen.
    /// </summary>
    static readonly FieldInfo pauseBackgroundsOpen = typeof(PauseEvent).GetField("jeBackgroundsMenuZobrazene", BindingFlags.Instance | BindingFlags.NonPublic);

    // Builds the scene, loads it (Awake for all) and runs it until the menu shows.
    public static GameScene Start()
    {
        var scene = new GameScene();
        // Build must come before LoadScene, because LoadScene sends Awake only to objects already
        // in the scene list.
        scene.Build();
        Engine.LoadScene();
        // One second (60 frames) lets Start and the first Updates run, so the menu is up before
        // the first Status.
        scene.Wait(1);
        return scene;
    }

    /// <summary>
    /// A null parent leaves the object at the root. The position is set after parenting, so x and y
    /// are relative to the parent.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static PohybTlacitka Slide(GameObject go)
    {
        var slide = go.AddComponent<PohybTlacitka>();
        // Every sliding part gets the same vertical offset of 1.
        slide.OffsetY = 1;
        return slide;
    }

    static AnimationCurve Pulse()
    {
        // The scale goes from 1 up to 1.2 at 0.1 s and back to 1 at 0.2 s. A new curve is made for
        // each caller.
        return new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.1f, 1.2f), new Keyframe(0.2f, 1));
    }

    void Clickable(string command, GameObject go, Action click, Func<bool> open = null)
    {
        // Registers an object as clickable without giving it a label. The chips, the stake, the
        // pause button and the Button helper use this.
        buttons.Add(new Target { Command = command, Object = go, Click = click, Open = open });
    }

    // A button: its object, with its own label, and what a click on it calls.
    Text Button(string command, Transform parent, Action click, Func<bool> open = null, bool slides = false)
    {
        var go = Make(command, parent);
        // The slide is added before the Text, so later GetComponent<PohybTlacitka> calls on the
        // returned label find it. With slides false there is none, and those calls would get null.
        if (slides)
            Slide(go);
        Clickable(command, go, click, open);
        return go.AddComponent<Text>();
    }

    // A question: its message and its Yes and No buttons slide in and out together.
    Sprava Dialog(string name, Transform parent, string command, Action yes, Action no, out Text message, out Text yesLabel, out Text noLabel)
    {
        var go = Make(name, parent);
        var dialog = go.AddComponent<Sprava>();
        var panel = Make(name, go.transform);
        message = panel.AddComponent<Text>();
        yesLabel = Button(command + "-yes", go.transform, yes, null, true);
        noLabel = Button(command + "-no", go.transform, no, null, true);
        // The message panel comes first in Items, then the yes slide, then the no slide. Both
        // button slides exist because slides is true on both Button calls.
        dialog.Items = new[] { Slide(panel), yesLabel.GetComponent<PohybTlacitka>(), noLabel.GetComponent<PohybTlacitka>() };
        return dialog;
    }

    // A strip of the six backgrounds, one scroll step (300) apart, background 0 centred at x 0. The
    // strip is laid out in pixels, so a background grows within 150 of the centre.
    static ScrollEffect Strip(string name, Transform parent, Image table)
    {
        var go = Make(name, parent);
        // 3000 by 400 pixels with 120 spacing between items.
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(3000, 400);
        go.AddComponent<HorizontalLayoutGroup>().spacing = 120;
        var strip = go.AddComponent<ScrollEffect>();
        strip.pozadie = table;
        strip.Pozadia = new ButtonPozadie[6];
        for (int i = 0; i < 6; i++)
        {
            // Background i sits at x = i × 300, so the sixth is at 1500. For i = 2 the object is
            // named "<name> 3" and sits at x 600.
            strip.Pozadia[i] = Make(name + " " + (i + 1), go.transform, i * 300).AddComponent<ButtonPozadie>();
            strip.Pozadia[i].MinX = 150;
            strip.Pozadia[i].Rychlost = 0.0102f;
        }
        return strip;
    }

    /// <summary>
    /// A hand is a Player with its own audio, a child that holds its cards, and a points display.
    /// The points display is a sibling under the same parent, not a child of the hand.
    /// </summary>
    static Player Hand(string name, Transform parent, float x, float y, TypHraca kind)
    {
        var go = Make(name, parent, x, y);
        go.AddComponent<AudioSource>();
        var hand = go.AddComponent<Player>();
        hand.DruhHraca = kind;
        hand.OffsetX = 0.3f;
        hand.OffsetUhol = 5;
        hand.flipAudio = new AudioClip();
        hand.swipeAudio = new AudioClip();
        hand.KartyPoloha = Make(name + " cards", go.transform).transform;
        // Placed under the parent at the hand's x and y, so moving the hand does not move its
        // points.
        var points = Make(name + " points", parent, x, y);
        points.AddComponent<Text>();
        hand.bodyText = points.AddComponent<Body>();
        // The points object carries a Text itself, plus a separate child label that Body writes
        // into.
        hand.bodyText.textIn = Label(name + " points", points.transform);
        hand.bodyText.OffsetY = 1.2f;
        // The scale runs 0.8, then 1 at 0.15 s, then 0.8 at 0.3 s.
        hand.bodyText.KrivkaScale = new AnimationCurve(new Keyframe(0, 0.8f), new Keyframe(0.15f, 1), new Keyframe(0.3f, 0.8f));
        return hand;
    }

    static KruhVklad Stake(string name, Transform parent, float x, float y)
    {
        var stake = Make(name + " circle", parent, x, y).AddComponent<KruhVklad>();
        stake.text = Label(name, stake.transform);
        stake.KrivkaScale = Pulse();
        return stake;
    }

    static VysledokHry Banner(string name, Transform parent)
    {
        var go = Make(name, parent);
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        var banner = go.AddComponent<VysledokHry>();
        banner.text = go.AddComponent<Text>();
        return banner;
    }

    /// <summary>
    /// Takes the object out of the scene list, children too, so it gets no Awake or Update. It is
    /// returned unchanged so it can be stored as a template.
    /// </summary>
    static GameObject Asset(GameObject prefab)
    {
        Engine.MakeAsset(prefab);
        return prefab;
    }

    /// <summary>
    /// The badges must come in the order win, push, bust, loss, matching badgeNames in Build. Each
    /// split hand gets its own result object and a child target for it.
    /// </summary>
    static VysledokSplit SplitResult(Player hand, GameObject[] badges)
    {
        var result = Make(hand.name + " result", hand.transform).AddComponent<VysledokSplit>();
        result.vysledokCiel = Make(hand.name + " result place", result.transform).transform;
        result.splitLayout = hand.KartyPoloha;
        result.Vyhra = badges[0];
        result.Remiza = badges[1];
        result.Bust = badges[2];
        result.Prehra = badges[3];
        return result;
    }

    /// <summary>
    /// Creation order matters: LoadScene sends Awake to objects in the order they were made. Later
    /// parts of Build also read fields set earlier, such as Player.bodyText and Game.StartZetony.
    /// </summary>
    void Build()
    {
        // Managers first: the others read them in Awake.
        Settings = Make("settings", null).AddComponent<GameSettings>();
        Screens = Make("screens", null).AddComponent<ScreenManager>();
        Make("player credit", null).AddComponent<Hrac>();
        Texts = Make("texts", null).AddComponent<LocalizationStrings>();
        MenuEvents = Make("menu events", null).AddComponent<ScreenEvents>();

        var screens = new List<Obrazovka>();
        // Each screen is a root object with an Animator and an Obrazovka of the given type. It is
        // collected so ScreenManager gets all seven in creation order.
        Transform AddScreen(ScreenType type)
        {
            var go = Make(type.ToString(), null);
            go.AddComponent<Animator>();
            var screen = go.AddComponent<Obrazovka>();
            screen.TypScreenu = type;
            screens.Add(screen);
            return go.transform;
        }
        Transform menu = AddScreen(ScreenType.Menu), game = AddScreen(ScreenType.Game), instructions = AddScreen(ScreenType.Instructions),
            settings = AddScreen(ScreenType.Settings), about = AddScreen(ScreenType.About), languages = AddScreen(ScreenType.Languages),
            backgrounds = AddScreen(ScreenType.Backgrounds);
        Screens.Screeny = screens.ToArray();
        // The manager starts on the menu.
        Screens.AktualnyScreen = ScreenType.Menu;

        // One table image is shared by the settings, both background strips and the game screen.
        var table = Make("table background", game).AddComponent<Image>();
        Settings.Master = Mixer;
        Settings.Pozadia = Resources.LoadAll<Sprite>("Sprites/pozadia");
        Settings.Pozadie = table;
        Settings.Ziara = Make("glow", menu).AddComponent<Image>();
        Settings.Ramy = new[] { Make("title frame", menu).AddComponent<Image>() };
        Settings.Vyplne = new[] { Make("title fill", menu).AddComponent<Image>() };
        Settings.farbyNadpis = new FarbaNadpisu[6];
        // Six fill colours, indexed the same as the farbyNadpis entries. Every entry gets the same
        // frame colour.
        string[] colours = { "#FAFD39", "#FCFF3B", "#4494B5", "#2E6F8A", "#4BF0D4", "#DB701B" };
        for (int i = 0; i < 6; i++)
            Settings.farbyNadpis[i] = new FarbaNadpisu { Ram = "#1B1B1B", Vypln = colours[i] };

        // Menu
        Texts.Play = Button("play", menu, () => MenuEvents.OnClick(1));
        Texts.Instruction = Button("instructions", menu, () => MenuEvents.OnClick(3));
        Texts.Settings = Button("settings", menu, () => MenuEvents.OnClick(4));
        Texts.About = Button("about", menu, () => MenuEvents.OnClick(5));
        // The lambda reads MenuExit when clicked, after the next line has set it.
        Button("exit", menu, () => MenuExit.Show());
        // The dialog is stored both here and in the menu events. Its yes and no commands are
        // "exit-yes" and "exit-no".
        MenuExit = MenuEvents.otazkaExit = Dialog("exit question", menu, "exit", MenuEvents.ClickYes, MenuEvents.ClickNo, out Texts.SpravaExit, out Texts.ExitYes, out Texts.ExitNo);

        Texts.NadpisInstructions = Label("instructions heading", instructions);
        Texts.InstructionText = Label("rules", instructions);
        // The rules label also gets a RectTransform, handed to the menu events.
        MenuEvents.Instruction = Texts.InstructionText.gameObject.AddComponent<RectTransform>();
        Button("back", instructions, () => MenuEvents.OnClick(0));

        Texts.NadpisSettings = Label("settings heading", settings);
        // Each settings label is stored twice: in the localized texts and in the menu events that
        // change it.
        Texts.Music = MenuEvents.TextMusic = Button("music", settings, MenuEvents.OnMusicClick);
        Texts.Sound = MenuEvents.TextSound = Button("sound", settings, MenuEvents.OnSoundClick);
        Texts.Languges = Button("languages", settings, () => MenuEvents.OnClick(6));
        Texts.Backgrounds = Button("backgrounds", settings, () => MenuEvents.OnClick(7));
        Button("back", settings, () => MenuEvents.OnClick(0));

        Texts.NadpisAbout = Label("about heading", about);
        Texts.Verzia = Label("version", about);
        Button("back", about, () => MenuEvents.OnClick(0));

        Texts.NadpisLanguages = Label("languages heading", languages);
        Texts.English = Button("en", languages, () => MenuEvents.OnLanguageClick("en"));
        Texts.Germany = Button("de", languages, () => MenuEvents.OnLanguageClick("de"));
        Texts.Spanish = Button("es", languages, () => MenuEvents.OnLanguageClick("es"));
        Texts.French = Button("fr", languages, () => MenuEvents.OnLanguageClick("fr"));
        Texts.Italy = Button("it", languages, () => MenuEvents.OnLanguageClick("it"));
        // The command is "br", but the language code passed on is "pt-BR".
        Texts.Brasil = Button("br", languages, () => MenuEvents.OnLanguageClick("pt-BR"));
        Button("back", languages, () => MenuEvents.OnClick(4));

        Texts.NadpisBackgrounds = Label("backgrounds heading", backgrounds);
        // The menu's background strip is kept here for dragging and also given to the menu events.
        MenuStrip = MenuEvents.ScrollEfekt = Strip("backgrounds", backgrounds, table);
        Texts.Select = Button("select", backgrounds, MenuEvents.OnBackgroundClick);

        // The table
        var events = Make("table", game);
        events.AddComponent<AudioSource>();
        Table = events.AddComponent<GameEvent>();
        // This is the Obrazovka that AddScreen put on the game screen.
        Table.ObrazovkaGame = game.GetComponent<Obrazovka>();
        Table.ChipsAudio = new AudioClip();
        Table.Potlac = Make("table shade", game).AddComponent<Image>();
        Table.Minca = Make("winnings", game, 0, 6);
        Table.SpatOblast = Make("chip return", game, 0, -6).transform;
        Table.hracKruhPreZetony = Make("player chips circle", game, 0, -3.2f).AddComponent<KruhPreZetony>();

        // Made with new GameObject, not Make, so it has no parent. Asset then removes it from the
        // scene, and Hra keeps it as the card template.
        var card = new GameObject("card");
        card.AddComponent<SpriteRenderer>();
        card.AddComponent<KartaGame>().Rychlost = 20;
        Game = Table.hra = Make("deck", game, 0, 4).AddComponent<Hra>();
        Game.Karta = Asset(card);
        Game.casRozdavanie = 0.5f;
        Game.casVysledok = 1;
        Game.StartZetony = Make("chip start", game, 0, -5).transform;
        // The player's and dealer's hands sit at y −2 and 1.5, at the centre of the table.
        Game.Hrac1 = Player = Hand("player", game, 0, -2, TypHraca.clovek);
        Game.PC = Dealer = Hand("dealer", game, 0, 1.5f, TypHraca.pc);
        // The two split hands sit either side of the player's hand, at x −2.5 and 2.5.
        Split1 = Hand("split 1", game, -2.5f, -2, TypHraca.clovek);
        Split2 = Hand("split 2", game, 2.5f, -2, TypHraca.clovek);

        var badges = new GameObject[4];
        string[] badgeNames = { "win badge", "push badge", "bust badge", "loss badge" };
        // Each badge is a prefab with an Animator and a VysledokHry whose text is its own Text.
        // The order of badgeNames fixes the mapping in SplitResult.
        for (int i = 0; i < 4; i++)
        {
            var badge = new GameObject(badgeNames[i]);
            badge.AddComponent<Animator>();
            badge.AddComponent<VysledokHry>().text = badge.AddComponent<Text>();
            badges[i] = Asset(badge);
        }
        // One SplitHra is shared by the deck and the table events. Its start point for chips is
        // the same transform as the main game's.
        var split = Game.splitHra = Table.hraSplit = Make("split game", game).AddComponent<SplitHra>();
        split.hra = Game;
        split.Split1 = Split1;
        split.Split2 = Split2;
        split.BodyHraca = Player.bodyText.gameObject;
        split.StartZetony = Game.StartZetony;
        split.CielSplit1 = Make("split 1 stake place", game, -2.5f, -3.2f).transform;
        split.CielSplit2 = Make("split 2 stake place", game, 2.5f, -3.2f).transform;
        var selector = Make("selector", game);
        selector.AddComponent<Animator>();
        split.selector = selector.AddComponent<VybranaKopka>();
        split.selector.Rychlost = 10;
        // Each split hand's chip circle is its child, 1.2 below it. It is stored both on the hand
        // and in the split game.
        split.kruh1 = Split1.KruhZetony = Make("split 1 chips circle", Split1.transform, 0, -1.2f).AddComponent<KruhPreZetony>();
        split.kruh2 = Split2.KruhZetony = Make("split 2 chips circle", Split2.transform, 0, -1.2f).AddComponent<KruhPreZetony>();
        // The split stakes sit at y −3.2, the same height as the main stake and the split stake
        // targets.
        split.kruhVklad1 = Table.VkladSplit1 = Stake("split 1 stake", game, -2.5f, -3.2f);
        split.kruhVklad2 = Table.VkladSplit2 = Stake("split 2 stake", game, 2.5f, -3.2f);
        split.VysledokSplit1 = SplitResult(Split1, badges);
        split.VysledokSplit2 = SplitResult(Split2, badges);

        // Betting: the chip buttons on the bar, the stake (a tap on it takes the last chip back)
        // and the chips that land on the table.
        var bar = Make("chips bar", game, 0, -5);
        Table.Stol = Slide(bar);
        Table.ButtonZetony = Make("chips", bar.transform);
        var panel = Table.ButtonZetony.AddComponent<PanelZetony>();
        panel.Spodok = Table.Stol;
        panel.image = Make("chips cover", game).AddComponent<Image>();
        // Twelve chip values. For each one, the button's command is "chip-" plus the value (for
        // example "chip-500"), and the prefab is named "chip " plus the value and tagged "zeton".
        int[] values = { 1, 5, 10, 50, 100, 500, 1000, 2000, 5000, 10000, 25000, 50000 };
        panel.ButtonZetony = new ZetonButton[values.Length];
        var prefabs = new GameObject[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            var chip = Make("chip-" + values[i], Table.ButtonZetony.transform);
            chip.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            var button = panel.ButtonZetony[i] = chip.AddComponent<ZetonButton>();
            button.Hodnota = values[i];
            // The click goes straight to the chip button's own method, so the typed command stands
            // for a tap on that chip.
            Clickable(chip.name, chip, button.VybratZeton);
            var prefab = new GameObject("chip " + values[i]) { tag = "zeton" };
            prefab.AddComponent<SpriteRenderer>();
            prefab.AddComponent<Rigidbody2D>();
            prefab.AddComponent<PohybZetonu>();
            // Prefabs are stored in the same order as values, so index i of Zetony matches
            // ButtonZetony[i].
            prefabs[i] = Asset(prefab);
        }
        Table.Vklad = Stake("stake", game, 0, -3.2f);
        // The stake circle is registered as "undo" without a label of its own.
        Clickable("undo", Table.Vklad.gameObject, Table.ClickOdobratZeton);
        var chips = Make("chips on table", game);
        chips.AddComponent<AudioSource>();
        var placed = Table.VlozeneZetony = chips.AddComponent<VlozitZetony>();
        placed.Zetony = prefabs;
        placed.RychlostMax = 500;
        placed.CielHraca = Make("stake place", game, 0, -3.2f).transform;
        placed.clips = new[] { new AudioClip(), new AudioClip() };

        // All seven action buttons slide, so the GetComponent calls below find their slides.
        Texts.Deal = Button("deal", game, Table.ClickDeal, null, true);
        Texts.Clear = Button("clear", game, Table.ClickClear, null, true);
        Texts.Hit = Button("hit", game, Table.ClickHit, null, true);
        Texts.Stand = Button("stand", game, Table.ClickStand, null, true);
        Texts.Double = Button("double", game, Table.ClickDouble, null, true);
        Texts.Split = Button("split", game, Table.ClickSplit, null, true);
        Texts.Surrender = Button("surrender", game, Table.ClickSurrender, null, true);
        Table.ButtonDeal = Texts.Deal.GetComponent<PohybTlacitka>();
        Table.ButtonClear = Texts.Clear.GetComponent<PohybTlacitka>();
        Table.ButtonHit = Texts.Hit.GetComponent<PohybTlacitka>();
        Table.ButtonStand = Texts.Stand.GetComponent<PohybTlacitka>();
        Table.ButtonDouble = Texts.Double.GetComponent<PohybTlacitka>();
        Table.ButtonSplit = Texts.Split.GetComponent<PohybTlacitka>();
        Table.ButtonSurrender = Texts.Surrender.GetComponent<PohybTlacitka>();

        // The credit display slides and carries a Text and a Kredit. Kredit is given the deal and
        // clear slides.
        var credit = Make("credit", game, 0, 5);
        Table.Kredit = Slide(credit);
        credit.AddComponent<Text>();
        var kredit = credit.AddComponent<Kredit>();
        kredit.ButtonDeal = Table.ButtonDeal;
        kredit.ButtonClear = Table.ButtonClear;
        kredit.KrivkaScale = Pulse();

        Table.Insurance = Dialog("insurance question", game, "insurance", Table.ClickYesInsurance, Table.ClickNoInsurance, out Texts.SpravaInsurance, out Texts.InsuranceYes, out Texts.InsuranceNo);
        // The game-over commands are "gameover-yes" and "gameover-no".
        Table.GameOver = Dialog("game over", game, "gameover", Table.ClickYesGameOver, Table.ClickNoGameOver, out Texts.SpravaGameOver, out Texts.GameOverYes, out Texts.GameOverNo);
        // This label is a child of the game-over message, so it is shown and hidden with it.
        Texts.SpravaGameOverPlayAgain = Label("play again", Texts.SpravaGameOver.transform);

        Table.VyhraBj = Banner("blackjack banner", game);
        Table.Vyhra = Banner("win banner", game);
        Table.Remiza = Banner("push banner", game);
        Table.Prehra = Banner("loss banner", game);
        Table.Bust = Banner("bust banner", game);

        // The pause button, and the pause menu it opens.
        var pause = Make("pause", game);
        pause.AddComponent<Animator>();
        Slide(pause);
        Pause = Table.PausaMenu = pause.AddComponent<PauseEvent>();
        MenuEvents.Pausa = pause;
        // The pause object itself is the "pause" command, while "resume" calls the same
        // ClickPausa.
        Clickable("pause", pause, Table.ClickPausa);
        // Gates every pause-menu button, so those buttons count as shown only while the pause menu
        // is up.
        Func<bool> paused = () => Pause.jePausaMenuZobrazene;
        Texts.PauseResume = Button("resume", pause.transform, Table.ClickPausa, paused);
        Texts.PauseMusic = Pause.TextMusic = Button("music", pause.transform, Pause.ClickMusic, paused);
        Texts.PauseSound = Pause.TextSound = Button("sound", pause.transform, Pause.ClickSound, paused);
        Texts.PauseBackgrounds = Button("backgrounds", pause.transform, Pause.ClickBackGround, paused);
        Texts.PauseExit = Button("exit", pause.transform, Table.ClickExit, paused);
        Pause.PozadiePauza = Make("pause shade", pause.transform);
        PauseStrip = Pause.Background = Strip("pause backgrounds", pause.transform, table);
        // The pause strip starts inactive, so Shown and dragging skip it until the pause screen
        // turns it on.
        PauseStrip.gameObject.SetActive(false);
        // "ok" and "back" count only while the backgrounds panel inside the pause menu is open.
        Texts.PauseSelect = Button("ok", pause.transform, Pause.ClickOK, PauseBackgroundsOpen);
        Texts.PauseBack = Button("back", pause.transform, Pause.ClickBack, PauseBackgroundsOpen);
        // Its commands are "exit-yes" and "exit-no", as for the menu dialog. Command clicks the
        // menu's pair if it is shown, and this pair otherwise.
        Pause.Exit = Dialog("pause exit question", pause.transform, "exit", Table.ClickExitYes, Table.ClickExitNo, out Text message, out Text yes, out Text no);
    }

    /// <summary>
    /// Both parts must hold: the pause menu is shown, and the private backgrounds flag is set.
    /// </summary>
    bool PauseBackgroundsOpen()
    {
        return Pause.jePausaMenuZobrazene && (bool)pauseBackgroundsOpen.GetValue(Pause);
    }

    // Where a player could see it: active, not at zero scale, on a screen that is shown, carried only
    // by sliding parts that are shown, in a panel that is open.
    bool Shown(Target button)
    {
        // Inactive objects, and entries whose Open condition fails, are ruled out before the walk
        // up the tree.
        if (!button.Object.activeInHierarchy || (button.Open != null && !button.Open()))
            return false;
        // Walks from the object itself up to its root. Any hidden slide, hidden screen or zero x
        // scale on the way hides it.
        for (Transform t = button.Object.transform; t != null; t = t.parent)
        {
            var slide = t.GetComponent<PohybTlacitka>();
            var screen = t.GetComponent<Obrazovka>();
            if ((slide != null && !slide.IsVisible) || (screen != null && !screen.JeZobrazene) || t.localScale.x == 0)
                return false;
        }
        return true;
    }

    ScrollEffect ShownStrip()
    {
        // The menu strip wins whenever the Backgrounds screen is current. Otherwise the pause
        // strip counts only while its panel is open, and null means no strip can be dragged.
        if (Screens.AktualnyScreen == ScreenType.Backgrounds)
            return MenuStrip;
        return PauseBackgroundsOpen() ? PauseStrip : null;
    }

    public void Wait(float seconds)
    {
        // The frame count is rounded, so Wait(0.5) is 30 frames and Wait(0.001) is none. The loop
        // also stops early once the application asks to quit.
        for (int i = 0; i < Math.Round(seconds / Frame) && !Application.quitRequested; i++)
            Engine.RunFrame(Frame);
    }

    public string Status()
    {
        var shown = new List<string>();
        // Each command is listed once, in registration order, even when several objects share it.
        foreach (Target button in buttons)
            if (Shown(button) && !shown.Contains(button.Command))
                shown.Add(button.Command);
        // "drag" comes last whenever a strip can be dragged.
        if (ShownStrip() != null)
            shown.Add("drag");
        // A line such as "[Settings] music sound languages backgrounds back".
        return "[" + Screens.AktualnyScreen + "] " + string.Join(" ", shown);
    }

    // One typed command: a click, escape, drag DX or wait S; then frames until what it set going is
    // done (the tests may ask for fewer seconds). Answers with the screen shown and the buttons that
    // can be clicked now.
    public string Command(string line, float settle = Settle)
    {
        // Runs of spaces count as one, and an empty or blank line just reports the status.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return Status();
        float amount = 0;
        // "wait" and "drag" need a number in invariant culture, such as "wait 0.5" or "drag -300".
        // A missing or unparsable number gives the usage line and does nothing.
        if ((words[0] == "wait" || words[0] == "drag") && (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out amount)))
            return "usage: " + words[0] + " N";
        // A wait runs only the frames asked for, with no settle after it.
        if (words[0] == "wait")
        {
            Wait(amount);
            return Status();
        }
        if (words[0] == "escape")
            Engine.PressKey(KeyCode.Escape);
        else if (words[0] == "drag")
        {
            ScrollEffect strip = ShownStrip();
            if (strip == null)
                return "not shown: drag";
            // A finger moves the strip a little under 10 a frame.
            var rect = strip.GetComponent<RectTransform>();
            // For example, drag 300 takes ceil(300 / 9.7) = 31 steps of about 9.68, and drag −20
            // takes 3 steps of about −6.67. Drag 0 takes no steps but still settles.
            int steps = (int)Math.Ceiling(Math.Abs(amount) / 9.7f);
            for (int i = 0; i < steps; i++)
            {
                // Moves the strip's position directly and runs one frame after each step, so the
                // strip's Update sees each move.
                rect.anchoredPosition += new Vector2(amount / steps, 0);
                Engine.RunFrame(Frame);
            }
        }
        else
        {
            // An unknown word is reported differently from a known one whose objects are all
            // hidden.
            List<Target> named = buttons.FindAll(b => b.Command == words[0]);
            if (named.Count == 0)
                return "unknown command: " + words[0];
            // The first registered entry that is shown takes the click.
            Target button = named.Find(Shown);
            if (button == null)
                return "not shown: " + words[0];
            button.Click();
        }
        // Clicks, escape and drags all run the settle frames before the status is read.
        Wait(settle);
        return Status();
    }
}
