/*
 * Main menu button handlers backed by SaveGameFree. Play starts a new run only when no SceneNumber
 * save exists; otherwise it shows a warning, while New Game always starts. Both fade to
 * SampleSceneStart and store a fixed start position under playerPosition. LoadGame opens the scene
 * whose build index was saved as SceneNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using BayatGames.SaveGameFree;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// The save key for the start position written by SaveStartPosition.
    /// </summary>
    private string identifier = "playerPosition";

    /// <summary>
    /// A plain data holder, so SaveGame can store the x and y pair as one value.
    /// </summary>
    public class PlayerData 
    {
        public float x;
        public float y;
    }
    public GameObject warning;
    public int Number;
    public void PlayGme()
    {
        if (SaveGame.Exists("SceneNumber") == true)
        {
            
            warning.SetActive(true);
        }
        else
        {
            
            FadeInOut.instance.SceneFadeInOut("SampleSceneStart");
            SaveStartPosition();
        }
        
    }
    public void NewGame()
    {
        
        FadeInOut.instance.SceneFadeInOut("SampleSceneStart");
        SaveStartPosition();

    }
    public void Exit()
    {
        warning.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
    public void LoadGame()
    {
        GetData();
        // If no SceneNumber save exists, Number keeps its current value: the Inspector value, or
        // 0, the first build index.
        SceneManager.LoadScene(Number);
   
      

    }
    void GetData()
        {

            if (SaveGame.Exists("SceneNumber"))
            {
                Number = SaveGame.Load<int>("SceneNumber");
            }
           
        }
    void SaveStartPosition()
    {
        PlayerData data = new PlayerData();

        // The fixed start coordinates (-57, 1) overwrite any position already saved under the same
        // key.
        data.x = -57;
        data.y = 1;
        SaveGame.Save<PlayerData>(identifier, data);
    }
    
}
