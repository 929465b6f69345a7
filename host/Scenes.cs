using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes the game loads by name, built from code as the Unity editor's scenes would
/// hold them: a main camera and the scene's own components.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Engine.RegisterScene("MainMenu", () =>
        {
            MainCamera().AddComponent<CameraController>();
            GameObject menu = new GameObject("MainMenu");
            menu.AddComponent<MainMenuController>();
            menu.AddComponent<MainMenuEvent>();
        });
        Engine.RegisterScene("Stage_1_1", () =>
        {
            MainCamera().AddComponent<CameraController>();
            GameObject stage = new GameObject("Stage");
            stage.AddComponent<GameStageController>().debugText = new GameObject("debugText").AddComponent<Text>();
            stage.AddComponent<StageEvent>();
        });
        Engine.RegisterScene("Shop", () =>
        {
            MainCamera();
            new GameObject("Shop").AddComponent<ShopController>();
        });
    }

    private static GameObject MainCamera()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }
}
