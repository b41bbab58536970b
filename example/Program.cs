/*
 * Drives the game from a console without the editor. Start makes the player prefab outside any
 * scene build, so it stays an asset that Host never lists or calls. It then registers four
 * build-list entries and loads the first, Menu. Main prints Screen, then calls Line for each typed
 * line and prints Screen again, until input runs out or Application.quitting fires. Line turns the
 * text into a click on an active button, a key press, or text added to the input field followed by
 * Return, and then runs 150 frames. Menu, Level and End only create objects and wire fields and
 * listeners; they read the shared playerPrefab, so Start must set it before any scene loads.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the host program's part on a console: builds the scenes in code as the editor would, runs
/// frames, and turns each typed line into a button click, a key or typed text.
/// </summary>
public static class Program
{
    static GameObject playerPrefab;

    public static void Main()
    {
        bool quit = false;
        // The lambda sets this method's own local flag. The loop below checks it before each read,
        // so after a line that quits, later input is never read. For example, the input
        // "Exit\nPlay\n" handles only Exit.
        Application.quitting += () => quit = true;
        Start();
        System.Console.WriteLine(Screen());
        // The loop also ends when ReadLine returns null at the end of input.
        for (string line; !quit && (line = System.Console.ReadLine()) != null;)
        {
            Line(line);
            System.Console.WriteLine(Screen());
        }
    }

    //makes the player prefab, an asset, then starts a fresh player on the Menu scene.
    public static void Start()
    {
        // No scene builder runs here, so the prefab and its components stay out of Host.world.
        // FindObjectsOfType, tag lookups and the frame callbacks only meet its instantiated
        // copies.
        playerPrefab = new GameObject("Player") { tag = "Player" };
        playerPrefab.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        playerPrefab.AddComponent<Rigidbody>().useGravity = false;
        playerPrefab.AddComponent<Light>();
        CubeController cube = playerPrefab.AddComponent<CubeController>();
        cube.speed = 5;
        cube.cubeColor = new Material();
        // Build indices are Menu 0, Level1 1, Level2 2 and End 3. Both levels use the same
        // builder, so they differ only in the scene name.
        Host.Build(("Menu", Menu), ("Level1", Level), ("Level2", Level), ("End", End));
        // Host.Start clears the world and the sceneLoaded handlers and loads index 0, so each call
        // begins a fresh session on Menu.
        Host.Start();
    }

    //a line naming an active button clicks it, a key name presses it, anything else is typed and sent; then 3 seconds run.
    public static void Line(string line)
    {
        // Only buttons active in the hierarchy are searched. A button inside a hidden panel is not
        // matched even when its name fits, and among two active buttons with the same name the
        // first in world order wins.
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == line);
        InputField field = Object.FindObjectsOfType<InputField>().FirstOrDefault();
        // A button name takes priority: a line equal to an active button's name is never treated
        // as a key or as typed text.
        if (button != null) {
            button.onClick.Invoke();
        } else if (line is "Escape" or "Tab" or "," or ".") {
            // Only these four names count as keys. "Return" typed on its own line is appended as
            // text and then Return is pressed.
            Host.Press(line);
        } else {
            // The line is appended to what the field already holds. So after Tab has put text into
            // the field, an empty line sends that text unchanged. With no active field, for
            // example on the menu, the text is dropped but Return is still pressed.
            if (field != null) field.text += line;
            Host.Press("Return");
        }
        // 150 frames at 0.02 s each is 3 s of game time. A key pressed above is down only in the
        // first of these frames.
        Host.Run(150);
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        foreach (Button b in Object.FindObjectsOfType<Button>()) screen.AppendLine("button " + b.gameObject.name);
        foreach (Text t in Object.FindObjectsOfType<Text>()) screen.AppendLine($"text {t.gameObject.name}: {t.text} {t.color}");
        foreach (InputField f in Object.FindObjectsOfType<InputField>()) screen.AppendLine("field " + f.text);
        foreach (CanvasGroup g in Object.FindObjectsOfType<CanvasGroup>()) screen.AppendLine($"panel {g.gameObject.name} alpha {g.alpha:0.00}");
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // The prefab is not in the world, so this finds only a placed copy. The copy carries the
        // prefab's Light and CubeController, which this line reads.
        if (player != null) screen.AppendLine($"cube {player.transform.position} {player.GetComponent<CubeController>().cubeColor.color} light {player.GetComponent<Light>().intensity}");
        foreach (CameraController c in Object.FindObjectsOfType<CameraController>()) screen.AppendLine($"camera {c.transform.position} {c.transform.rotation}");
        foreach (TransmissionLibrary l in Object.FindObjectsOfType<TransmissionLibrary>()) screen.AppendLine("antenna " + l.antennae.color);
        return screen.ToString();
    }

    static void Menu()
    {
        GameObject gameManager = new GameObject("GameManager") { tag = "GameManager" };
        gameManager.AddComponent<GameManager>().playerPrefab = playerPrefab;
        MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        // Only Main starts active. PlayMenu and LevelsMenu are inactive, so their buttons cannot
        // be clicked from Line and Screen does not list them.
        menu.main = Panel("Main", true);
        menu.play = MakeButton("Play", menu.main.gameObject, menu.PressPlay);
        menu.exit = MakeButton("Exit", menu.main.gameObject, menu.PressExit);
        menu.playmenu = Panel("PlayMenu", false);
        menu.levels = MakeButton("Levels", menu.playmenu.gameObject, menu.OpenLevelMenu);
        menu.back1 = MakeButton("Back", menu.playmenu.gameObject, menu.ReturnToMain);
        menu.levelsmenu = Panel("LevelsMenu", false);
        foreach (string level in new[] { "Level1", "Level2" }) {
            Button levelButton = MakeButton(level, menu.levelsmenu.gameObject, null);
            // levelButton is declared inside the loop, so each listener captures its own button.
            // ChangeLevel receives the button's object, whose name is the scene name.
            levelButton.onClick.AddListener(() => menu.ChangeLevel(levelButton.gameObject));
        }
        menu.back2 = MakeButton("Back", menu.levelsmenu.gameObject, menu.ReturntoPlayMenu);
    }

    //both levels: a floor with a block to stop at and jump on, a lower step to the right, the finish at (0,0,8), the void below.
    static void Level()
    {
        // Spawn and Target are empty tagged markers left at the origin, (0,0,0).
        new GameObject("Spawn") { tag = "Spawn" };
        new GameObject("Target") { tag = "Target" };
        // The floor spans x -2.5 to 2.5, top at y -0.5, z -2.5 to 8.5, so a unit cube resting on
        // it has centre y 0. The block tops out at y 0.5. The step spans x 2.5 to 4.5 with its top
        // at y -1.5, so a cube resting on it has centre y -1.
        Box("Floor", new Vector3(0, -1, 3), new Vector3(5, 1, 11), null);
        Box("Block", new Vector3(0, 0, 3), new Vector3(1, 1, 1), null);
        Box("Step", new Vector3(3.5f, -2, 3), new Vector3(2, 1, 11), null);

        GameObject endScreen = new GameObject("EndScreen") { tag = "endScreen" };
        Text count = MakeText("Count", endScreen, "");
        // The component is added inside the argument, so the click handler is bound to that new
        // component.
        MakeButton("Next", endScreen, endScreen.AddComponent<ContinueLevel>().nextLevel);
        MakeButton("Menu", endScreen, endScreen.AddComponent<BackMenuButton>().ToMenu);
        Box("Finish", new Vector3(0, 0, 8), new Vector3(1, 1, 1), "finishTrigger").AddComponent<FinishTrigger>().countAmount = count;
        // This 100 by 100 trigger sits at y -10, below both floors, and catches anything that
        // falls off either of them.
        Box("DeathFall", new Vector3(0, -10, 0), new Vector3(100, 1, 100), "deathFall").AddComponent<playerDeathLineTrigger>();

        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 10, 0);
        CameraController cameraController = camera.AddComponent<CameraController>();
        cameraController.speed = 5;
        cameraController.cameraTransform = camera.transform;

        GameObject field = new GameObject("Field") { tag = "playerInput" };
        InputField inputField = field.AddComponent<InputField>();
        // The placeholder and the Send button are children of the field, so deactivating the field
        // takes both out of FindObjectsOfType.
        inputField.placeholder = MakeText("Placeholder", field, "Enter Transmission...");
        TransmissionLibrary library = new GameObject("TransmissionManager").AddComponent<TransmissionLibrary>();
        library.send = MakeButton("Send", field, library.GetInput);
        library.inputTextField = inputField;
        library.antennae = new Material();

        // Both the pause panel and the hint are active but start at alpha 0. Screen lists them and
        // tag or name lookups find them even while they are invisible, and the hint's Close button
        // can be clicked at alpha 0.
        CanvasGroup pause = Panel("PauseMenu", true);
        pause.gameObject.tag = "pauseMenu";
        pause.alpha = 0;
        pause.interactable = false;
        MakeText("Paused", pause.gameObject, "Paused");

        CanvasGroup hint = Panel("Hint", true);
        hint.alpha = 0;
        MakeText("Commands", hint.gameObject, "forward(n); backward(n); left(n); right(n); jump(direction); color(name); color(r,g,b); disco(on); restart();");
        MakeButton("Close", hint.gameObject, hint.gameObject.AddComponent<Fade>().ExitHint);
    }

    static void End()
    {
        GameObject end = new GameObject("End");
        end.AddComponent<TotalTransmissionText>().totalInputCount = MakeText("Total", end, "");
        MakeButton("Menu", end, end.AddComponent<BackMenuButton>().ToMenu);
    }

    //a tagged box is a trigger.
    static GameObject Box(string name, Vector3 centre, Vector3 size, string tag)
    {
        // A null tag gives a plain, solid box. Any tag makes the box a trigger, which still takes
        // part in Physics.Step's trigger entry and in Physics.Raycast.
        GameObject box = new GameObject(name) { tag = tag ?? "Untagged" };
        box.transform.position = centre;
        BoxCollider collider = box.AddComponent<BoxCollider>();
        collider.size = size;
        collider.isTrigger = tag != null;
        return box;
    }

    static CanvasGroup Panel(string name, bool active)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(active);
        return panel.AddComponent<CanvasGroup>();
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Child(name, parent).AddComponent<Button>();
        // The level buttons pass null here; combining a null delegate leaves the listener list as
        // it was, so Invoke stays harmless.
        button.onClick.AddListener(onClick);
        return button;
    }

    static Text MakeText(string name, GameObject parent, string text)
    {
        Text label = Child(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
