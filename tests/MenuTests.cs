using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LevelTwoOpensOnlyOnceAccesReachesFour()
	{
		Scenes.MenuCamera();
		Scenes.Box("Level2", 0, 0, 20, 10);
		PlayerPrefs.SetInt("Acces", 3);
		Scenes.Tap(0, 0);
		Engine.Step();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(AudioSource.played);
		PlayerPrefs.SetInt("Acces", 4);
		Engine.Step();
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("bite", AudioSource.played[0].name);
	}
}
