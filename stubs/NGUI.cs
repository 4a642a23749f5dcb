// Stand-in for the NGUI widgets the scripts use (NGUI is outside code that can't be had here):
// only the members the game's files call, each widget a MonoBehaviour.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	/// <summary>The slider whose change is being reported, while onChange runs.</summary>
	public static UISlider current;
	/// <summary>What the scene wires to the slider's change, such as FindAndSet.ChangeVol.</summary>
	public Action onChange;
	float sliderValue;

	public float value {
		get { return sliderValue; }
		set {
			if (sliderValue == value)
				return;
			sliderValue = value;
			current = this;
			onChange?.Invoke ();
			current = null;
		}
	}
}
