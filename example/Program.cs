// The start: plays the engine's part for the game's scripts through the Unity stand-in. It builds
// the menu and each level from code, runs one frame per line of standard input (a key held for
// that frame, or a message sent to every active object as a button's click) and prints the state
// after each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

// Each frame advances 0.02 s of game time; a body at or below Floor is held there as grounded, and
// the player starts at that height.
const float Step = 0.02f, Gravity = 9.81f, Floor = 1;
// The same bit goes into the controller's ground mask and into touchingLayers, so a mask test of
// one against the other is nonzero only while the body is on the floor.
const int GroundLayer = 1;

// The list order gives the build indexes, and the active index starts at 0, so the first Build
// makes the menu.
SceneManager.scenes.AddRange(new[] { "SampleSceneMenu", "SampleSceneStart", "SampleScene", "SampleScene1", "SampleScene2",
    "SampleScene3", "SampleScene4", "SampleScene5", "SampleScene6", "SampleSceneEnd1", "SampleSceneEnd2" });
var objects = new List<GameObject>();
var mixer = new AudioMixer();
GameObject player = null, camera = null;
string builtScene = null;

GameObject Make(string name, bool active = true)
{
    var go = new GameObject(name);
    go.SetActive(active);
    objects.Add(go);
    return go;
}

// The array is a snapshot, so an object that is deactivated or destroyed during a message pass
// still gets the rest of that pass and drops out from the next one.
GameObject[] Active() => objects.Where(o => o.activeSelf && !o.destroyed).ToArray();

void Build()
{
    // Drops every object not marked by DontDestroyOnLoad; FadeInOut's Awake marks its object, so
    // the overlay survives.
    objects.RemoveAll(o => !o.keptOnLoad);
    player = camera = null;
    // Only objects added after this index belong to this build, so the kept fade object is not
    // sent Awake and Start again.
    int first = objects.Count;
    builtScene = SceneManager.GetActiveScene().name;
    if (builtScene == "SampleSceneMenu")
    {
        if (FadeInOut.instance == null)
        {
            var fade = Make("FadeInOut");
            // The menu opens clear; the overlay darkens only when a scene change starts.
            fade.AddComponent<CanvasGroup>().alpha = 0;
            fade.AddComponent<FadeInOut>();
        }
        Make("Menu").AddComponent<Menu>().warning = Make("warning", false);
    }
    else
    {
        player = Make("Player");
        player.tag = "Player";
        player.transform.position = new Vector2(0, Floor);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        var coll = player.AddComponent<Collider2D>();
        var controller = player.AddComponent<playerController>();
        controller.coll = coll;
        controller.ground = GroundLayer;
        controller.speed = 300;
        controller.jumpforce = 500;
        player.AddComponent<test>().coll = coll;
        camera = Make("Camera");
        camera.AddComponent<CameraContro>().player = player.transform;
        // One Pause object carries both pause scripts with the same panel, stop button and mixer,
        // so a clicked message reaches both and they act on shared objects.
        var pause = Make("Pause");
        var esc = pause.AddComponent<ESCScripts>();
        esc.selectPanel = Make("selectPanel", false);
        esc.StopButton = Make("StopButton");
        esc.audioMixer = mixer;
        var buttons = pause.AddComponent<S2PanelButtonScripts>();
        buttons.selectPanel = esc.selectPanel;
        buttons.StopButton = esc.StopButton;
        buttons.audioMixer = mixer;
    }
    var built = objects.Skip(first).Where(o => o.activeSelf).ToArray();
    // Only the active new objects are sent these messages, and all of them get Awake before any
    // gets Start, so a Start can use what another object's Awake set.
    foreach (var go in built)
        go.SendMessage("Awake");
    foreach (var go in built)
        go.SendMessage("Start");
}

// Moves each body by its velocity under gravity and stops it on a flat floor, its ground contact.
void Move()
{
    foreach (var body in Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
    {
        // Gravity changes the velocity before the velocity moves the body: for a body at rest on
        // the floor, the y velocity becomes -0.1962 and the new y 0.996, which the clamp below
        // puts back to 1 with a y velocity of 0.
        var velocity = new Vector2(body.velocity.x, body.velocity.y - Gravity * Time.deltaTime);
        var position = new Vector2(body.transform.position.x + velocity.x * Time.deltaTime,
            body.transform.position.y + velocity.y * Time.deltaTime);
        bool onFloor = position.y <= Floor;
        if (onFloor)
        {
            position.y = Floor;
            velocity.y = Math.Max(velocity.y, 0);
        }
        body.velocity = velocity;
        body.transform.position = position;
        body.GetComponent<Collider2D>().touchingLayers = onFloor ? GroundLayer : 0;
    }
}

string Flags(Animator anim) => string.Join(" ", new[] { "jumping", "falling", "idle", "hurt" }
    .Where(anim.GetBool).Prepend($"running {anim.GetFloat("running")}"));

Build();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string word = line.Trim();
    Input.keysDown.Clear();
    Input.buttons.Clear();
    Input.axes.Clear();
    // A KeyCode name becomes a key press, Left and Right set the horizontal axis and Jump holds
    // the button. Any other non-empty word is sent to every active object as a click before
    // Update, and an empty line only advances time.
    if (Enum.GetNames<KeyCode>().Contains(word))
        Input.keysDown.Add(Enum.Parse<KeyCode>(word));
    else if (word == "Left" || word == "Right")
        Input.axes["Horizontal"] = word == "Left" ? -1 : 1;
    else if (word == "Jump")
        Input.buttons.Add("Jump");
    else if (word != "")
        foreach (var go in Active())
            go.SendMessage(word);

    Time.deltaTime = Step * Time.timeScale;
    Time.unscaledDeltaTime = Step;
    foreach (var go in Active())
        go.SendMessage("Update");
    foreach (var go in Active())
        go.SendMessage("FixedUpdate");
    // Runs after Update and FixedUpdate, so a velocity that the scripts set this frame moves the
    // body in the same frame.
    Move();

    string scene = SceneManager.GetActiveScene().name;
    // A scene loaded during this frame is built at once, so the printed line shows the new scene's
    // first state.
    if (scene != builtScene)
        Build();
    string volume = mixer.GetFloat("MainVolume", out float value) ? value.ToString() : "-";
    Console.WriteLine(player == null
        ? $"{scene} timeScale {Time.timeScale} MainVolume {volume}"
        : $"{scene} player {player.transform.position} camera {camera.transform.position} timeScale {Time.timeScale} " +
          $"MainVolume {volume} {Flags(player.GetComponent<Animator>())}");
}
