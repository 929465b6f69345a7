/// <summary>
/// Z depths of the scene's layers. The camera sits at z -10 and looks toward +z, so a smaller z is
/// drawn in front: the background is farthest back and the dialogs are nearest the camera.
/// </summary>
public class ObjectDeep
{
    public static float inBackgroundDeep = 5f;
    public static float tileDeep = 1f;
    public static float enemyDeep = -1f;
    public static float playerDeep = -1.5f;
    public static float StageMenuDeep = -3f;
    public static float IntroAnimDeep = -6f;
    public static float pauseMenuDeep = -6f;
}
