/*
 * Replaces the base Image's object with an instance of the bow prefab, placed, scaled and rotated
 * by Euler angles from the arguments.
 */
using UnityEngine;

public class Bow : Image {

	public Bow( Vector3 pos, Vector3 scale, Vector3 rotate)
		: base(string.Empty, pos, scale)
	{
		if (image != null)
			Object.Destroy (image);

		image = (GameObject) Object.Instantiate (Resources.Load ("Weaponprelab/Prefabs/Bow00_prefab") as GameObject);
		image.name = "bow";
		image.transform.position = pos;
		image.transform.localScale = scale;
		image.transform.localRotation = Quaternion.Euler(rotate);

	}
	void Update()
	{
		
	}
}
