using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class gfxActivator : MonoBehaviour
{
	// Graphics effects show only when this is not 0; nothing saved means off.
	public static int gfxActiveFlag;

	public virtual void Awake()
	{
		gfxActiveFlag = PlayerPrefs.GetInt("gfxActiveFlag");
	}
}
