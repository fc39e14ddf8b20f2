using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class starPrize : MonoBehaviour
{
	// The signed number of cells a star cell moves the piece: +n forward, -n back.
	public static int point;

	public virtual void Start()
	{
		GetComponent<TextMesh>().text = (point > 0 ? "+" : "") + point;
		StartCoroutine(removeAfterPause());
	}

	public virtual IEnumerator removeAfterPause()
	{
		// The game shows the prize for 2.5 s before it moves the piece.
		yield return new WaitForSeconds(2.5f);
		Destroy(gameObject);
	}
}
