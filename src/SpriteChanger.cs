/*
 * Cycles an Image through a sprite list, showing the next sprite each time more than waitTime
 * seconds pass, then wrapping back to the first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteChanger : MonoBehaviour
{
	private Image image;

	private float time;

	private int i;

	public List<Sprite> sprites;

	public float waitTime;

	public SpriteChanger()
	{
		this.sprites = new List<Sprite>();
		this.waitTime = 2f;
	}

	private void Awake()
	{
		this.image = base.GetComponent<Image>();
	}

	private void LateUpdate()
	{
		this.time += Time.deltaTime;
		// With waitTime 2, the swap happens on the first frame past 2 seconds, so even the first
		// sprite appears only then.
		if (this.time <= this.waitTime)
		{
			return;
		}
		this.time = 0f;
		// The sprites list must not be empty, or this index throws.
		this.image.sprite = this.sprites[this.i];
		this.i++;
		if (this.i >= this.sprites.Count)
		{
			this.i = 0;
		}
	}
}
