// Each test begins from an empty scene with nothing saved, and reads what the game logs.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	readonly StringWriter log = new StringWriter ();

	protected SceneTest ()
	{
		Engine.NewScene ();
		PlayerPrefs.DeleteAll ();
		Console.SetOut (log);
	}

	protected string[] Log { get { return log.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); } }

	protected static GameObject Hidden (string name)
	{
		var obj = new GameObject (name);
		obj.SetActive (false);
		return obj;
	}

	protected static UILabel Label (string name)
	{
		return Engine.Place<UILabel> (name, l => { });
	}

	protected static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}
}
