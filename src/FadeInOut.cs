using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades a full-screen overlay to black, loads a scene by name and fades back in. It runs on
/// unscaled time, since callers set Time.timeScale to 0 just before they call it.
/// </summary>
public class FadeInOut : MonoBehaviour
{
    public static FadeInOut instance;
    // Alpha change per second of unscaled time.
    public float fadeSpeed = 2;
    private CanvasGroup canvasGroup;
    private string sceneName;
    private bool fadeOut;

    void Awake()
    {
        instance = this;
        canvasGroup = GetComponent<CanvasGroup>();
        // Kept across scene loads so that it can fade the next scene back in.
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        float step = fadeSpeed * Time.unscaledDeltaTime;
        if (fadeOut)
        {
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, 1, step);
            if (canvasGroup.alpha >= 1)
            {
                fadeOut = false;
                Time.timeScale = 1;
                SceneManager.LoadScene(sceneName);
            }
        }
        else
        {
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, 0, step);
        }
    }

    public void SceneFadeInOut(string sceneName)
    {
        this.sceneName = sceneName;
        fadeOut = true;
    }
}
