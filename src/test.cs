/*
 * Saves and restores this object's 2D position through SaveGame under one key. Start places the
 * object at any saved position and then records the active scene's build index. F saves the
 * current position, G saves a fixed start point without moving, and a trigger tagged "LastTragger"
 * moves, saves and fades to another scene.
 */
using BayatGames.SaveGameFree;
using FullSerializer.Internal;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class test : MonoBehaviour
{
    private string identifier = "playerPosition";
    private Rigidbody rb;
    public Collider2D coll;

    private float movementX;
    private float movementY;

    public class PlayerData
    {
        public float x;
        public float y;
    }

    // Start is called before the first frame update
    void Start()
    {
        GetData();
        rb = GetComponent<Rigidbody>();
        // This overwrites the stored scene number each time the object starts.
        SaveGame.Save<int>("SceneNumber", SceneManager.GetActiveScene().buildIndex);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            SetData();
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            SaveStartPosition();
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The tag must match this spelling exactly.
        if (collision.tag == "LastTragger")
        {
            // The move comes before SetData, so the saved position is (190, 6), not where the
            // trigger was touched.
            transform.position = new Vector2(190f,6f);
            SetData();
            FadeInOut.instance.SceneFadeInOut("SampleScene6");

        }



    }

    void OnMove(InputValue movement)
    {
        Vector2 movementVector = movement.Get<Vector2>();

        movementX = movementVector.x;
        movementY = movementVector.y;


    }

    void SetPlayerPosition(float x, float y)
    {
        transform.position = new Vector2(x, y);
    }

    void SetData()
    {
        PlayerData data = new PlayerData();

        data.x = transform.position.x;
        data.y = transform.position.y;


        // This replaces any earlier value under the same key.
        SaveGame.Save<PlayerData>(identifier, data);

    }

    void GetData()
    {
        // With no saved key, the object keeps its scene position.
        if (SaveGame.Exists(identifier))
        {
            PlayerData data = SaveGame.Load<PlayerData>(identifier);
            SetPlayerPosition(data.x, data.y);
        }

    }

    /// <summary>
    /// The player stays where they are now; the next GetData places them at the level start.
    /// </summary>
    void SaveStartPosition()
    {
        PlayerData data = new PlayerData();

        data.x = -57;
        data.y = 1;

        SaveGame.Save<PlayerData>(identifier, data);

    }
}
