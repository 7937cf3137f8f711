using UnityEngine;
using Xunit;

public class HeroTests : GameTest
{
	[Fact]
	public void RunsAlongXAndJumpsFromTheJumpPad()
	{
		Scenes.Box("ground", 0, -1, 100, 1);
		var hero = Scenes.Hero(0, 0);
		Engine.Run(1);
		Assert.Equal(7, hero.rigidbody.velocity.x, 1);
		Assert.Equal(0, hero.transform.position.y, 2);
		Scenes.Touch(50, 50);
		Engine.Step();
		Assert.Equal(11.2f, hero.rigidbody.velocity.y, 0);
		Engine.Run(0.3f);
		Assert.True(hero.transform.position.y > 2);
	}
}
