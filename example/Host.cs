// The host's part, which the Unity engine plays in a built game: builds the game's five scenes as a
// loaded scene holds them, runs the frames and takes a player's commands from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;

public class Host
{
    /// <summary>
    /// Joined straight onto paths such as getImageLink and results1/ with no separator added; when
    /// GAME_SERVER is unset it is null, and the concatenation then leaves the bare paths.
    /// </summary>
    readonly string server;
    /// <summary>
    /// Indexed by scene number, so the order here is the numbering that the scene command and the
    /// game's LoadScene calls use.
    /// </summary>
    readonly Action[] scenes;
    /// <summary>
    /// Holds the parentless objects made through Obj for the current scene. Find and show start
    /// their searches here, so objects made with a bare new GameObject (the row templates) never
    /// show up in either.
    /// </summary>
    readonly List<GameObject> roots = new List<GameObject>();
    public int scene;
    /// <summary>
    /// Set from Application.quitting; Main stops reading input once it is true.
    /// </summary>
    public bool quit;

    /// <summary>
    /// Starts in scene 0, as a built game does; server is the address of the game's servers.
    /// </summary>
    public Host(string server)
    {
        this.server = server;
        scenes = new Action[] { Login, Thousand, Card, Football, Results };
        // Routes every SceneManager.LoadScene call, from the game's scripts or from the scene
        // command, into Load. It is hooked before scene 0 is built.
        SceneManager.sceneLoader = Load;
        Application.quitting += () => quit = true;
        Load(0);
    }

    public static void Main()
    {
        var host = new Host(Environment.GetEnvironmentVariable("GAME_SERVER"));
        string line;
        // Stops at the end of input as well as on quit.
        while (!host.quit && (line = Console.ReadLine()) != null)
        {
            host.Do(line, Console.Out);
        }
    }

    /// <summary>
    /// An index outside 0 to 4 throws IndexOutOfRangeException, which Do prints. roots is emptied
    /// before the builder runs, so the builder's Obj calls refill it for the new scene only.
    /// </summary>
    void Load(int index)
    {
        scene = index;
        roots.Clear();
        PlayerLoop.LoadScene(scenes[index]);
    }

    /// <summary>
    /// Runs one command line and writes what it shows.
    /// </summary>
    public void Do(string line, TextWriter output)
    {
        // Splits on whitespace but keeps a quoted run as one word without its quotes. For example,
        // type name "a  b" gives type, name and a  b. An empty pair of quotes gives an empty word,
        // because group 1 still succeeds.
        string[] words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        try
        {
            // A blank line has no first word and does nothing.
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "scene":
                    SceneManager.LoadScene(int.Parse(words[1]));
                    break;
                case "click":
                    GameObject pressed = Find(words[1]);
                    // The object becomes the current selection even when the button is not
                    // interactable. That selection is the only thing a shared onClick handler can
                    // use to tell its buttons apart.
                    EventSystem.current.currentSelectedGameObject = pressed;
                    Button button = pressed.GetComponent<Button>();
                    if (button.interactable)
                    {
                        button.onClick();
                    }
                    break;
                case "toggle":
                    // Any word but on turns the toggle off. A missing third word throws, and only
                    // its message is printed.
                    Find(words[1]).GetComponent<Toggle>().isOn = words[2] == "on";
                    break;
                case "type":
                    // The remaining words are joined with single spaces, so runs of spaces survive
                    // only inside quotes.
                    Find(words[1]).GetComponent<TMP_InputField>().text = string.Join(" ", words.Skip(2));
                    break;
                case "pick":
                    Find(words[1]).GetComponent<TMP_Dropdown>().value = int.Parse(words[2]);
                    break;
                case "wait":
                    // The invariant culture makes 0.5 parse the same under any system locale.
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "call":
                    Call(Find(words[1]), words[2], words.Skip(3).ToArray());
                    break;
                case "show":
                    foreach (GameObject root in words.Length > 1 ? new List<GameObject> { Find(words[1]) } : roots)
                    {
                        Show(root, output);
                    }
                    break;
                case "inspect":
                    Inspect(Find(words[1]), output);
                    break;
                default:
                    output.WriteLine("Commands: scene N, click NAME, toggle NAME on|off, type NAME TEXT, pick NAME INDEX, wait SECONDS, call NAME METHOD ARGS..., show [NAME], inspect NAME");
                    break;
            }
        }
        catch (Exception e)
        {
            // Methods run through reflection wrap their exceptions in TargetInvocationException.
            // One level is unwrapped so the game's own message is printed.
            output.WriteLine((e.InnerException ?? e).Message);
        }
    }

    /// <summary>
    /// The first object of the scene named name, searching depth first.
    /// </summary>
    public GameObject Find(string name)
    {
        // The roots are pushed in reverse and so are each object's children, so objects pop in
        // pre-order, in sibling order. With roots a and b, where a has child c, the order is a, c,
        // b. Inactive objects are found too. With duplicate names, the first in this order wins.
        var open = new Stack<GameObject>(Enumerable.Reverse(roots));
        while (open.Count > 0)
        {
            GameObject gameObject = open.Pop();
            if (gameObject.name == name)
            {
                return gameObject;
            }
            foreach (Transform child in gameObject.transform.Cast<Transform>().Reverse())
            {
                open.Push(child.gameObject);
            }
        }
        throw new ArgumentException("No object named " + name);
    }

    /// <summary>
    /// Runs frames for that much game time, and on until the web requests under way are done;
    /// the game's clock stands still while a request is on the wire.
    /// </summary>
    public void Wait(float seconds)
    {
        // Each Frame moves Time.time forward one step. A wait of 0 runs no frame here.
        for (float end = Time.time + seconds; Time.time < end;)
        {
            PlayerLoop.Frame();
        }
        // idle counts frames in a row that end with no coroutine waiting on a request, and any
        // pending request resets it to 0. A wait therefore always ends with at least three more
        // frames, and a coroutine that resumes and at once sends another request keeps the loop
        // going. Before each frame the thread sleeps until every request under way is done, so
        // game time does not move while one is on the wire.
        for (int idle = 0; idle < 3; idle = PlayerLoop.requests.Any() ? 0 : idle + 1)
        {
            while (PlayerLoop.requests.Any(request => !request.isDone))
            {
                Thread.Sleep(5);
            }
            PlayerLoop.Frame();
        }
    }

    /// <summary>
    /// Uses the first behaviour with a public method of that name. Each argument is converted to
    /// its parameter's type. Too few arguments throw, extras are ignored, and the return value is
    /// dropped. A name with overloads throws AmbiguousMatchException, and parameter types that
    /// Convert cannot reach throw InvalidCastException.
    /// </summary>
    static void Call(GameObject gameObject, string method, string[] args)
    {
        foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
        {
            MethodInfo info = behaviour.GetType().GetMethod(method);
            if (info != null)
            {
                info.Invoke(behaviour, info.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                return;
            }
        }
        throw new ArgumentException("No method " + method + " on " + gameObject.name);
    }

    static void Show(GameObject gameObject, TextWriter output)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        // Summarises each component in order and drops those that give null. A toggle that is on
        // gives name: [x]. Newlines in text become " | " so each object stays on one line. A
        // dropdown with no options is skipped because options[value] would throw.
        string shown = string.Join(" ", gameObject.GetComponents<Component>().Select(component => component switch
        {
            TextMeshProUGUI text when text.text != "" => "\"" + text.text.Replace("\n", " | ") + "\"",
            Toggle toggle => toggle.isOn ? "[x]" : "[ ]",
            TMP_InputField field => "<" + field.text + ">",
            TMP_Dropdown dropdown when dropdown.options.Count > 0 => "= " + dropdown.options[dropdown.value].text,
            Image image => image.color.ToString(),
            Transform transform when transform.eulerAngles.z != 0 => "rotation " + transform.eulerAngles,
            _ => null
        }).Where(part => part != null));
        // Objects with nothing to show print no line, but their children are still visited.
        if (shown != "")
        {
            output.WriteLine(gameObject.name + ": " + shown);
        }
        foreach (Transform child in gameObject.transform)
        {
            Show(child.gameObject, output);
        }
    }

    /// <summary>
    /// The public fields of the game's behaviours on gameObject, statics too, as the inspector shows them.
    /// </summary>
    static void Inspect(GameObject gameObject, TextWriter output)
    {
        // Behaviours whose type lives in MonoBehaviour's own assembly are left out. GetFields here
        // returns inherited public instance fields, for instance those mainLogicATwo3 gets from
        // mainLogicATwo. It returns only the statics declared on the type itself.
        foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>().Where(b => b.GetType().Assembly != typeof(MonoBehaviour).Assembly))
        {
            output.WriteLine(behaviour.GetType().Name);
            foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                output.WriteLine("  " + field.Name + ": " + Format(field.GetValue(behaviour)));
            }
        }
    }

    static string Format(object value)
    {
        // string is tested before IEnumerable because a string also enumerates its characters.
        // Collections are formatted recursively. A dictionary's entries print as KeyValuePair
        // does, so five stake tables where the first holds key 7 with stake 10 print as [[[7,
        // 10]], [], [], [], []].
        switch (value)
        {
            case null:
                return "None";
            case string text:
                return text;
            case Sprite sprite:
                return "Sprite " + sprite.rect;
            case IEnumerable items:
                return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
            default:
                return value.ToString();
        }
    }

    /// <summary>
    /// Only objects without a parent become roots. They are created while the scene is being built,
    /// so behaviours added to them wake once the whole scene is built.
    /// </summary>
    GameObject Obj(string name, Transform parent = null)
    {
        var gameObject = new GameObject(name);
        if (parent == null)
        {
            roots.Add(gameObject);
        }
        gameObject.transform.parent = parent;
        return gameObject;
    }

    T Add<T>(string name, Transform parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    Toggle[] Toggles(Transform parent, params string[] names)
    {
        return names.Select(n => Add<Toggle>(n, parent)).ToArray();
    }

    TextMeshProUGUI[] Texts(Transform parent, string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => Add<TextMeshProUGUI>(prefix + i, parent)).ToArray();
    }

    TMP_Dropdown Dropdown(string name, Transform parent, IEnumerable<string> options)
    {
        TMP_Dropdown dropdown = Add<TMP_Dropdown>(name, parent);
        dropdown.options.AddRange(options.Select(o => new TMP_Dropdown.OptionData(o)));
        return dropdown;
    }

    /// <summary>
    /// A button for each method of target, named after it and wired to it as a scene's OnClick is;
    /// returns the last.
    /// </summary>
    Button Buttons(Transform parent, object target, params string[] methods)
    {
        Button button = null;
        foreach (string method in methods)
        {
            button = Add<Button>(method, parent);
            button.onClick = (Action)Delegate.CreateDelegate(typeof(Action), target, method);
        }
        return button;
    }

    void Login()
    {
        GameObject login = Obj("login");
        login.AddComponent<loginImageCall>().linkAddress = server + "getImageLink";
        login.AddComponent<loginID>();
        GameObject button = Obj("button", login.transform);
        blinkButton blink = button.AddComponent<blinkButton>();
        blink.image = button.AddComponent<Image>();
        blink.startBlink = true;
        alwaysRotate rotate = Add<alwaysRotate>("wheel", login.transform);
        rotate.wheel = rotate.transform;
        Add<disableOnenable>("popup", login.transform).gameObject.AddComponent<Image>();
    }

    /// <summary>
    /// A panel of picks ahead, closed at first, with its 52 time toggles: advanceBet or its card and
    /// football twins, which share their fields' names.
    /// </summary>
    dynamic Advance<T>(Transform game, object mainLogic) where T : MonoBehaviour
    {
        GameObject panel = Obj("advancePanel", game);
        // The panel starts inactive, so its behaviour and time toggles do not wake at load; they
        // wake when SetActive(true) opens it.
        panel.SetActive(false);
        dynamic advance = panel.AddComponent<T>();
        // Casting the right side to dynamic makes the assignment bind on mainLogic's runtime type.
        advance.MainLogic = (dynamic)mainLogic;
        advance.mainParent = panel;
        var times = new timeToggleClass[52];
        for (int i = 0; i < times.Length; i++)
        {
            GameObject time = Obj("time" + i, panel.transform);
            times[i] = time.AddComponent<timeToggleClass>();
            times[i].thisToggle = time.AddComponent<Toggle>();
            times[i].time = time.AddComponent<TextMeshProUGUI>();
        }
        advance.timeToogles = times;
        advance.selectNums = Add<TMP_InputField>("selectNums", panel.transform);
        advance.totalText = Add<TextMeshProUGUI>("totalText", panel.transform);
        // selectedText and the open and delect buttons hang on game rather than the panel, so they
        // stay shown while the panel is closed.
        advance.selectedText = Add<TextMeshProUGUI>("selectedText", game);
        // allButton receives the last of these, the selectAll button.
        advance.allButton = Buttons(panel.transform, advance, "closeAdvancePanel", "numSelect", "clearAll", "selectAll");
        Buttons(game, advance, "openAdvancePanel", "delect");
        return advance;
    }

    void Thousand()
    {
        Transform game = Obj("game").transform;
        // apiMain and the logic share the game object and are linked both ways below.
        apiMain api = game.gameObject.AddComponent<apiMain>();
        thousandmainLogic logic = game.gameObject.AddComponent<thousandmainLogic>();
        api.TmainLogic = logic;
        logic.apimain = api;
        logic.betMoney = 10;
        logic.sceneNum = 2;
        logic.betText = Add<TextMeshProUGUI>("betText", game);
        logic.betDoubleText = Add<TextMeshProUGUI>("betDoubleText", game);
        logic.groupToggle = Toggles(game, "groupA", "groupB", "groupC", "groupD", "groupE");
        api.advancebet = Advance<advanceBet>(game, logic);
        api.advancebet.outSelectNums = Add<TMP_InputField>("outSelectNums", game);
        Buttons(game, api.advancebet, "onOutSelect");
        Add<newTabWebgl>("ticket", game);

        GameObject motor = Obj("motor", game);
        motor.SetActive(false);
        logic.motor = motor;
        motorMode mode = motor.AddComponent<motorMode>();
        Transform m = motor.transform;
        mode.api = api;
        mode.MotorButton = Add<Button>("MotorButton", game);
        // The first click opens the motor panel and leaves the button non-interactable, so later
        // clicks do nothing.
        mode.MotorButton.onClick = () =>
        {
            motor.SetActive(true);
            mode.MotorButton.interactable = false;
        };
        mode.numbers = Toggles(m, "0", "1", "2", "3", "4", "5", "6", "7", "8", "9");
        mode.allOne = Add<Toggle>("allOne", m);
        mode.allOne.onValueChanged = on => mode.allNumbers();
        mode.allTwo = Add<Toggle>("allTwo", m);
        mode.allTwo.onValueChanged = on => mode.allGroups();
        mode.filters = Toggles(m, "allDifferent", "pairs", "triples");
        mode.sets = Toggles(m, "td", "bw", "2st", "2B", "twin", "jg");
        mode.texts = Texts(m, "text", 6);
        mode.textsTotal = Texts(m, "textTotal", 6);
        string[] stakes = { "1", "5", "10", "20", "50", "100" };
        mode.ims = new GameObject[stakes.Length];
        for (int i = 0; i < stakes.Length; i++)
        {
            mode.ims[i] = Add<Image>("im" + i, m).gameObject;
            mode.ims[i].SetActive(false);
            // The name joins the index and the stake, for example index 2 with stake 10 gives 210.
            // All six buttons call the same setBetMoney.
            Add<Button>(i + stakes[i], m).onClick = mode.setBetMoney;
        }
        mode.selectGroup = Dropdown("selectGroup", m, new[] { "Straight", "Box" });
        mode.groupNames = new[] { "A", "B", "C", "D", "E" };
        Buttons(m, mode, "generateNumbersThree", "clearMotor", "NewMotoOpen", "normalMode");

        mode.rangePanel = Obj("rangePanel", m);
        mode.rangePanel.SetActive(false);
        Transform r = mode.rangePanel.transform;
        mode.fromRange = Add<TMP_InputField>("fromRange", r);
        mode.toRange = Add<TMP_InputField>("toRange", r);
        mode.NewNum = Add<TMP_InputField>("NewNum", r);
        mode.qtyRange = Add<TMP_InputField>("qtyRange", r);
        mode.parentIns = Obj("listing", r).transform;
        Buttons(r, mode, "setRange", "indiAdd", "clearNewMotor");
        // A template made outside Obj, so it is not a root and cannot be found or shown; it holds
        // one child, rowText.
        mode.prefNew = new GameObject("row");
        new GameObject("rowText").AddComponent<TextMeshProUGUI>().transform.parent = mode.prefNew.transform;
    }

    void Card()
    {
        TimedGame<mainLogicATwo, cardGameAdvance>();
    }

    void Football()
    {
        TimedGame<mainLogicATwo3, footballAdvanceBet>();
    }

    /// <summary>
    /// The card and football scenes differ only in their logic and advance types, and neither has
    /// an apiMain.
    /// </summary>
    void TimedGame<L, A>() where L : mainLogicATwo where A : MonoBehaviour
    {
        Transform game = Obj("game").transform;
        L logic = game.gameObject.AddComponent<L>();
        logic.betMoneyTarget = 10;
        logic.betText = Add<TextMeshProUGUI>("betText", game);
        Advance<A>(game, logic);
    }

    void Results()
    {
        resultApkSeperate results = Add<resultApkSeperate>("results", null);
        Transform t = results.transform;
        // Months are written as 01 to 12.
        results.month = Dropdown("month", t, Enumerable.Range(1, 12).Select(i => i.ToString("00")));
        results.day = Add<TMP_Dropdown>("day", t);
        // Years run from 22 up to the current two-digit year: when that is 25, the count is 4 and
        // gives 22 to 25.
        results.year = Dropdown("year", t, Enumerable.Range(22, DateTime.Now.Year % 100 - 21).Select(i => i.ToString()));
        results.timeSelect = Add<TMP_Dropdown>("timeSelect", t);
        results.label = Add<TextMeshProUGUI>("label", t);
        results.dateClear = Add<TextMeshProUGUI>("dateClear", t);
        results.indiParent = Obj("rows", t).transform;
        results.indiObj = new GameObject("row");
        results.indiObj.AddComponent<indiResultsSepOne>().nums = results.indiObj.AddComponent<TextMeshProUGUI>();
        results.dayContain = new List<int> { 0, 2, 4, 6, 7, 9, 11 };
        // Five addresses, results1/ to results5/.
        results.urls = Enumerable.Range(1, 5).Select(i => server + "results" + i + "/").ToArray();
        Buttons(t, results, "viewDateResults", "exit");
    }
}
