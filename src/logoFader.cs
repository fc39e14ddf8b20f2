/*
 * Shows each material of logoMaterialArray on this renderer for logoShowDelay seconds, then loads
 * the "_menu" scene. Update drives animateLogos each frame, which uses startTime and cnt to decide
 * whether to keep the current logo or start fadeToWhite and advance.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class logoFader : MonoBehaviour
{
    private float startTime;
    private float logoShowDelay;
    private int cnt;
    public Material[] logoMaterialArray;
    public logoFader()
    {
        logoShowDelay = 3.3f;
    }
    public virtual void Awake()
    {
        PlayerPrefs.SetString("GAME_LANGUAGE", "EN");
    }
    public virtual void Start()
    {
        this.startTime = Time.timeSinceLevelLoad;
        GetComponent<Renderer>().material = this.logoMaterialArray[0];
        var color = GetComponent<Renderer>().material.color;
        color.a = 0.5f;
        GetComponent<Renderer>().material.color = color;
        // Keeps the display awake while the logos play without input.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    public virtual void Update()
    {
        animateLogos();
    }
    public virtual void animateLogos()
    {
        if (Time.timeSinceLevelLoad >= this.startTime + this.logoShowDelay)
        {
            // With three materials, cnt steps from 0 to 1 to 2 at 3.3 and 6.6 seconds, and the
            // menu loads at 9.9 seconds.
            if (this.cnt < this.logoMaterialArray.Length - 1)
            {
                StartCoroutine(fadeToWhite());
                this.cnt++;
                // Adding the delay instead of reading the clock keeps the deadlines on a fixed
                // grid, so frame timing does not push later logos back.
                this.startTime += this.logoShowDelay;
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(@"_menu");
            }
        }
        else
        {
            GetComponent<Renderer>().material = this.logoMaterialArray[cnt];
        }
    }
    public virtual IEnumerator fadeToWhite()
    {
        var color = GetComponent<Renderer>().material.color;
        color.a = 0;
        GetComponent<Renderer>().material.color = color;
        float t = 0;
        while (t <= 1f)
        {
            t += Time.deltaTime;
            var fadedColor = GetComponent<Renderer>().material.color;
            fadedColor.a = GetComponent<Renderer>().material.color.a * t;
            GetComponent<Renderer>().material.color = fadedColor;
            yield return null;
        }
    }
}
