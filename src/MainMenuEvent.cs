using UnityEngine;
using static Event;

public class MainMenuEvent : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Sự kiện nhận được
        if (PLAY_EVENT.isHanddle)
        {
            // The level is stored before the scene loads so the new scene can read it.
            GM.currentLevel = PLAY_EVENT.type;
            // Cleared before loading, otherwise the next frame would load the scene again.
            PLAY_EVENT.isHanddle = false;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Stage_1_1");
        }

        // Sự kiện nhận được
        if (MAIN_SHOP_EVENT.isHanddle)
        {
            MAIN_SHOP_EVENT.isHanddle = false;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
        }
    }
}
