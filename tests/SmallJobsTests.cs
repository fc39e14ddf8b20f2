/*
 * Drives two scene scripts on a stepped clock and checks their timing. A logo fader shows three
 * materials in turn and then requests the menu scene. An octopus mover travels along z and back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SmallJobsTests
{
	static void RunUntil(float seconds)
	{
		// The 0.001 margin stops float rounding from costing one extra step past the target.
		while (Time.timeSinceLevelLoad < seconds - 0.001f)
			Engine.Step();
	}

	[Fact]
	public void LogosFadeInOneAfterAnotherThenTheMenuOpens()
	{
		// Clearing saved preferences means the final language check sees the value the fader
		// writes, not one left from an earlier run.
		PlayerPrefs.DeleteAll();
		Engine.NewScene();
		GameObject logo = new GameObject("logo");
		Renderer renderer = logo.AddComponent<Renderer>();
		logoFader fader = logo.AddComponent<logoFader>();
		fader.logoMaterialArray = new Material[] { new Material { name = "logo0" }, new Material { name = "logo1" }, new Material { name = "logo2" } };

		for (int i = 0; i < 3; i++)
		{
			// Each logo gets a 3.3 s slot. For logo 1, alpha is still partway at 3.5 s and fully
			// opaque by 6.5 s.
			RunUntil(i * 3.3f + 0.2f);
			Assert.StartsWith("logo" + i, renderer.sharedMaterial.name);
			if (i > 0)
				Assert.InRange(renderer.sharedMaterial.color.a, 0.05f, 0.5f);
			RunUntil(i * 3.3f + 3.2f);
			Assert.StartsWith("logo" + i, renderer.sharedMaterial.name);
			Assert.Equal(1f, renderer.sharedMaterial.color.a);
		}
		Assert.Null(SceneManager.sceneToLoad);
		RunUntil(9.95f);
		Assert.Equal("_menu", SceneManager.sceneToLoad);
		Assert.Equal("EN", PlayerPrefs.GetString("GAME_LANGUAGE"));
	}

	[Fact]
	public void OctopusGlidesOutAndBackThenSetsOutAgain()
	{
		Engine.NewScene();
		GameObject octopus = new GameObject("octopus");
		octopus.transform.position = new Vector3(0, 0, 1);
		octopus.AddComponent<oktapusMover>();

		RunUntil(2f);
		Assert.Equal(3.5f, octopus.transform.position.z);
		RunUntil(4f);
		Assert.Equal(1f, octopus.transform.position.z);
		RunUntil(4.6f);
		Assert.InRange(octopus.transform.position.z, 1.01f, 3.4f);
	}
}
