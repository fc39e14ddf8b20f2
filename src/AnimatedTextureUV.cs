using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AnimatedTextureUV : MonoBehaviour
{
	// The texture is a sprite sheet of tilesX by tilesY frames, played at framesPerSecond.
	public int tilesX;
	public int tilesY;
	public float framesPerSecond;

	public AnimatedTextureUV()
	{
		tilesX = 4;
		tilesY = 1;
		framesPerSecond = 10;
	}

	public virtual void Update()
	{
		int index = (int)(Time.timeSinceLevelLoad * framesPerSecond) % (tilesX * tilesY);
		// Frames run left to right, then rows from the top of the texture down.
		Vector2 offset = new Vector2((float)(index % tilesX) / tilesX, 1 - (float)(index / tilesX + 1) / tilesY);
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
	}
}
