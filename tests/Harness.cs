using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for a test: a fresh save folder, the build list, a FadeInOut, and
/// objects whose scripts are driven by message as the engine drives them.
/// </summary>
public abstract class Harness : IDisposable
{
    private readonly string saves = Directory.CreateTempSubdirectory().FullName;
    protected readonly GameObject fade = new GameObject("Fade");

    protected Harness()
    {
        Application.persistentDataPath = saves;
        Application.quitRequested = false;
        Time.timeScale = 1;
        Time.deltaTime = 0.02f;
        Input.keysDown.Clear();
        Input.buttons.Clear();
        Input.axes.Clear();
        SceneManager.scenes.Clear();
        SceneManager.scenes.AddRange(new[] { "SampleSceneMenu", "SampleSceneStart", "SampleScene", "SampleScene1",
            "SampleScene2", "SampleScene3", "SampleScene4", "SampleScene5", "SampleScene6", "SampleSceneEnd1", "SampleSceneEnd2" });
        SceneManager.LoadScene(0);
        fade.AddComponent<CanvasGroup>();
        fade.AddComponent<FadeInOut>();
        fade.SendMessage("Awake");
    }

    public void Dispose() => Directory.Delete(saves, true);

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// A started script on an object with a body, an animator and a collider; each of its public
    /// GameObject fields gets a new inactive object before setup and Start.
    /// </summary>
    protected static T Add<T>(string tag = "Untagged", Action<T> setup = null) where T : MonoBehaviour, new()
    {
        var go = new GameObject(typeof(T).Name) { tag = tag };
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        go.AddComponent<Collider2D>();
        T script = go.AddComponent<T>();
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var other = new GameObject(field.Name);
            other.SetActive(false);
            field.SetValue(script, other);
        }
        setup?.Invoke(script);
        go.SendMessage("Start");
        return script;
    }

    /// <summary>Runs the fade long enough to load its scene and returns the active scene.</summary>
    protected string Faded()
    {
        for (int i = 0; i < 30; i++)
            fade.SendMessage("Update");
        return Scene;
    }

    protected static void Press(KeyCode key, Component script)
    {
        Input.keysDown.Add(key);
        script.gameObject.SendMessage("Update");
        Input.keysDown.Clear();
    }

    /// <summary>Sends a contact message to the script's object from a new collider with that tag.</summary>
    protected static Collider2D Touch(Component script, string message, string tag = "Player")
    {
        var other = new GameObject(tag) { tag = tag }.AddComponent<Collider2D>();
        script.gameObject.SendMessage(message, other);
        return other;
    }

    protected static playerController Player(float x = 0, float y = 1) => Add<playerController>("Player", p =>
    {
        p.coll = p.GetComponent<Collider2D>();
        p.coll.touchingLayers = p.ground = 1;
        p.speed = 300;
        p.jumpforce = 500;
        p.transform.position = new Vector2(x, y);
    });

    /// <summary>An enemy patrolling between x - 5 and x + 5 that loads a scene at two contacts.</summary>
    protected static Enemy_robort1 Enemy(float x = 0, float y = 1) => Add<Enemy_robort1>("Enemy", e =>
    {
        e.leftpoint = new GameObject("left").transform;
        e.leftpoint.position = new Vector2(x - 5, y);
        e.rightpoint = new GameObject("right").transform;
        e.rightpoint.position = new Vector2(x + 5, y);
        e.transform.position = new Vector2(x, y);
        e.Speed = 2;
        e.Dam = 2;
    });

    protected static void Shown(params GameObject[] objects) => Assert.All(objects, o => Assert.True(o.activeSelf, o.name));

    protected static void Hidden(params GameObject[] objects) => Assert.All(objects, o => Assert.False(o.activeSelf, o.name));
}
