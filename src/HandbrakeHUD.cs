/*
 * Plays the "HandbrakeHUD" clip forward from its start while the button is pressed. On release it
 * plays the clip backward from its end at double speed.
 */
using UnityEngine;
[System.Serializable]

public class HandbrakeHUD : MonoBehaviour
{
	public bool once;
	public bool pressed;

	public virtual void Start ()
	{
	}

	public virtual void OnPress (bool isPressed)
	{
		if (isPressed) {

			animation ["HandbrakeHUD"].normalizedTime = 0;
			animation ["HandbrakeHUD"].speed = 1;
			animation.Play ("HandbrakeHUD");

		} else {
			animation ["HandbrakeHUD"].normalizedTime = 1;
			// A negative speed starting from normalizedTime 1 runs the clip in reverse, so it
			// takes half the clip's length.
			animation ["HandbrakeHUD"].speed = -2;
			animation.Play ("HandbrakeHUD");
		}

	}

	public virtual void Update ()
	{
	}

	public virtual void Main ()
	{
	}
}
