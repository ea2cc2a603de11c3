// Stand-in for 2D Toolkit (a paid plug-in), written from its callers in src/Assets: there is no art, so a sprite
// only keeps its colour and the name of the sprite it shows, and an animation clip lasts one second.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public string spriteName = "";
	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dButton : MonoBehaviour
{
	public string ActionDown = "";
	public GameObject targetObject;

	void OnMouseDown()
	{
		if (enabled && targetObject != null)
		{
			targetObject.SendMessage(ActionDown);
		}
	}
}

public class tk2dSpriteAnimationClip { }

public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
	float left = -1f;

	public void Play() { left = 1f; }

	void Update()
	{
		if (left < 0f) return;
		left -= Time.deltaTime;
		if (left <= 0f)
		{
			left = -1f;
			if (AnimationCompleted != null) AnimationCompleted(this, clip);
		}
	}
}
