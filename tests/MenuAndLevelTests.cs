/*
 * Checks the menu's play, new-game and load paths and the level script's use of the saved start
 * position. These go through the JSON save files that the harness keeps in a fresh folder for each
 * test.
 */
using System.Reflection;
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Harness
{
    private readonly Menu menu;

    public MenuTests()
    {
        menu = Add<Menu>();
    }

    [Fact]
    public void PlayWithoutSaveFadesToStartAndWritesStartPosition()
    {
        menu.gameObject.SendMessage("PlayGme");

        // With no SceneNumber save, Play fades to the start scene and writes the start position
        // (-57, 1).
        Assert.Equal("SampleSceneStart", Faded());
        var start = SaveGame.Load<Menu.PlayerData>("playerPosition");
        Assert.Equal((-57f, 1f), (start.x, start.y));
        Hidden(menu.warning);
    }

    [Fact]
    public void WithSavePlayWarnsNewGameStartsOverAndLoadGameLoadsSavedScene()
    {
        SaveGame.Save("SceneNumber", 5);

        menu.PlayGme();
        Shown(menu.warning);
        // With a save present, Play only shows the warning; no fade was asked for, so the scene
        // stays the menu.
        Assert.Equal("SampleSceneMenu", Faded());
        Assert.False(SaveGame.Exists("playerPosition"));
        menu.Exit();
        Hidden(menu.warning);

        menu.NewGame();
        Assert.Equal("SampleSceneStart", Faded());
        Assert.Equal(-57f, SaveGame.Load<Menu.PlayerData>("playerPosition").x);

        menu.LoadGame();
        // LoadGame loads the saved index directly, without a fade; index 5 is SampleScene3 in the
        // harness list.
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LoadGameWithoutSaveUsesNumberAndQuitGameQuits()
    {
        menu.Number = 3;
        menu.LoadGame();
        // With no save, Number 3 is used as the build index, which is SampleScene1.
        Assert.Equal("SampleScene1", Scene);

        menu.QuitGame();
        Assert.True(Application.quitRequested);
    }
}

public class LevelTests : Harness
{
    [Fact]
    public void StartPlacesPlayerAtThePositionMenuSavedAndSavesTheLevel()
    {
        Add<Menu>().NewGame();
        Faded();

        var level = Add<test>("Player", t => t.transform.position = new Vector2(3, 3));

        // The position that NewGame saved overrides the (3, 3) set before Start, and the level
        // saves SceneNumber 1, the index of SampleSceneStart.
        Assert.Equal((-57f, 1f), (level.transform.position.x, level.transform.position.y));
        Assert.Equal(1, SaveGame.Load<int>("SceneNumber"));
    }

    [Fact]
    public void KeysSaveOrResetThePositionAndLastTraggerMovesOn()
    {
        var level = Add<test>("Player", t => t.transform.position = new Vector2(3, 4));
        // With no saved position, the object keeps the place that setup gave it.
        Assert.Equal(3f, level.transform.position.x);

        Press(KeyCode.F, level);
        Assert.Equal(4f, SaveGame.Load<test.PlayerData>("playerPosition").y);
        Press(KeyCode.G, level);
        Assert.Equal(-57f, SaveGame.Load<test.PlayerData>("playerPosition").x);

        Touch(level, "OnTriggerEnter2D", "Untagged");
        // An untagged trigger starts no fade, so the scene stays the menu.
        Assert.Equal("SampleSceneMenu", Faded());
        Touch(level, "OnTriggerEnter2D", "LastTragger");
        var saved = SaveGame.Load<test.PlayerData>("playerPosition");
        Assert.Equal((190f, 6f), (saved.x, saved.y));
        Assert.Equal(190f, level.transform.position.x);
        Assert.Equal("SampleScene6", Faded());

        level.gameObject.SendMessage("OnMove", new InputValue(new Vector2(1, -1)));
        var movementY = typeof(test).GetField("movementY", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(-1f, movementY.GetValue(level));
    }
}
