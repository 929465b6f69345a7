/*
 * A stage that picks its background from the current level and moves it only while
 * PLAYER_MOVE_BACKGROUND is raised.
 */
using UnityEngine;

public class Stage11 : StageBase
{
  private BackGround background;

  public Stage11()
  {
    // Backgrounds cycle in blocks of four levels: 1-4 use 0, 5-8 use 1, 9-12 use 2, then the cycle
    // repeats from 13. Level 25 and above use 0.
    int index = 0;
    if (GM.currentLevel < 5)
      index = 0;
    else if (GM.currentLevel < 9)
      index = 1;
    else if (GM.currentLevel < 13)
      index = 2;
    else if (GM.currentLevel < 17)
      index = 0;
    else if (GM.currentLevel < 21)
      index = 1;
    else if (GM.currentLevel < 25)
      index = 2;
    this.background = new BackGround(ResourcePath.listBackGround[index], Camera.main.transform.position + new Vector3(0.0f, 0.0f, ObjectDeep.inBackgroundDeep));
  }

  public override void Update()
  {
    if (!Event.PLAYER_MOVE_BACKGROUND.isHanddle)
      return;
    this.background.Move();
  }
}
