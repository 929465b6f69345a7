/*
 * LightBeam plays a one-shot sprite animation from Effect/light on a new GameObject, drifting
 * right on each Update and destroying itself once its last frame is reached. Its clock starts at
 * construction, in milliseconds since level load, and each frame lasts render milliseconds.
 */
using System;
using UnityEngine;

public class LightBeam  {

    private GameObject light;

    public int Type;

    private int render = 100;

    private Sprite[] listSprite;

    private int timeLive;

    public bool isDie;

	public String Name;

    public Vector3 randomMoveVec;

    public LightBeam(String name, Vector3 pos, Vector3 scale, int type = 1, int renderNum = 80)
    {
        light = new GameObject("light " + name);

        listSprite = Resources.LoadAll<Sprite>("Effect/light");

        light.AddComponent<SpriteRenderer>().sprite = listSprite[0];
        light.transform.position = pos;

        float scaleLight = scale.y > listSprite[0].bounds.size.y * GM.unit * 4 ? GM.unit * 4 : scale.y / (listSprite[0].bounds.size.y * GM.unit * 4);

        light.transform.localScale = new Vector3(GM.unit * 3, GM.unit * 3, 1);

        light.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));

        // Spawn time in milliseconds, the origin of the animation clock.
        timeLive = (int)(Time.timeSinceLevelLoad * 1000);
        Type = type;
		Name = name;
        render = renderNum;


    }

    public float Scale
    {

        get { return light.transform.localScale.x; }
        set
        {
            light.transform.localScale = new Vector3(value, value, 1);
        }
    }

    public Vector3 ExtraScale
    {

        get { return light.transform.localScale; }
        set
        {
            light.transform.localScale = value;
        }
    }

    public Vector3 Position
    {

        get { return light.transform.position; }
        set { light.transform.position = value; }
    }

    public Vector3 Size
    {

        get { return light.GetComponent<SpriteRenderer>().bounds.size; }
    }

    public void Update()
    {
        // Once Destroy has run, isDie makes every later Update a no-op.
        if (isDie)
        {
            return;
        }
        // Example: with render 80 and 5 frames, 200 ms after spawn gives index 200/80 = 2.
        int currentFrame = (((int)(Time.timeSinceLevelLoad * 1000) - timeLive) / render) % listSprite.Length;
        light.GetComponent<SpriteRenderer>().sprite = listSprite[currentFrame];


        // A fixed step of GM.unit/5 per Update, so the drift speed follows the frame rate.
        Position = Position + new Vector3(GM.unit / 5, 0, 0);
        // In the same example, at 320 ms the last frame (index 4) is set and the beam is destroyed
        // in that same Update.
        if (((int)(Time.timeSinceLevelLoad * 1000) - timeLive) / render >= listSprite.Length - 1)
        {
            Destroy();
        }

    }

    public void Destroy()
    {

        if (light != null)
        {
            GameObject.Destroy(light);
        }
        isDie = true;
    }


}
