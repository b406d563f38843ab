/*
 * Plays levels through the Play helpers and checks how animals react and die, reading the engine's
 * report lines, the counters in StaticVariables and the state of scene objects. Each test begins
 * with Level or Start, which reset the static state. It then moves time on with Game.Wait or
 * single frames, gives input by placing the player directly and pressing space, and reads the
 * result. Prey are checked fleeing and dying, predators biting and needing a set number of claws,
 * elephants costing health that depends on the level, and props scoring.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class AnimalTests
{
	[Fact]
	public void PreyFleesFromANearPlayerAndDiesToItsAttack()
	{
		Level(1);
		GameObject deer = O("Deer");
		MovePlayer(0f, -7f);
		Frame();
		Assert.True(deer.animation.IsPlaying("run"));
		// The flee target must equal the position of one of the objects whose names start with
		// DeerPos, so the deer runs to a marked point and not to an arbitrary spot.
		Assert.Contains(deer.GetComponent<NavMeshAgent>().destination, Engine.Objects.Where(o => o.name.StartsWith("DeerPos")).Select(o => o.transform.position));
		Game.Wait(1f);
		// The player is placed on the deer so that the space press lands the attack.
		O("Player").transform.position = deer.transform.position;
		Frame();
		Game.Key("space");
		Game.Wait(4.5f);
		Assert.True(Said("sound: DeerDeathClip") && Said("vibrate"));
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		// By now the kill's slow motion is over: time runs at full speed and the main camera is
		// back in place of the side camera.
		Assert.True(Time.timeScale == 1f && Active("MainCamera") && !Active("SideCamera"));
		Game.Wait(6f);
		// After a further 6 seconds the dead deer is removed from the scene.
		Assert.Null(O("Deer"));
		// Level 3 checks that the same attack gives a different death clip there.
		Level(3);
		Game.Key("space");
		Assert.True(Said("sound: HorseDeathClip"));
	}

	[Fact]
	public void CrocodileChasesBitesAndDiesToTwoClaws()
	{
		Level(2);
		Game.Wait(1.5f);
		// After 1.5 seconds health has dropped from 1000 to 990, and the red bar's x scale follows
		// health over 1000, which gives 0.99.
		Assert.Equal(990f, StaticVariables.mHealth);
		Assert.Equal(0.99f, O("red").transform.localScale.x, 3);
		Game.Wait(4f);
		Game.Key("space");
		Assert.Equal(0.25f, O("Red").transform.localScale.x);
		Assert.Equal(0, StaticVariables.NoofAnimalsDied);
		Game.Wait(5.5f);
		Game.Key("space");
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		// Killing the crocodile slows time to half speed.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Active("SideCamera") && Said("vibrate"));
	}

	[Fact]
	public void CheetahChasesBitesAndDiesToTenClaws()
	{
		Level(4);
		Game.Wait(3f);
		// The cheetah's bite costs 15 health, against 10 for the crocodile.
		Assert.Equal(985f, StaticVariables.mHealth);
		for (int i = 0; i < 10; i++)
		{
			Assert.Equal(0, StaticVariables.NoofAnimalsDied);
			Game.Key("space");
			// Each claw is followed by a 5.2 second wait, and the animal is still alive before
			// every claw up to the tenth.
			Game.Wait(5.2f);
		}
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
	}

	[Fact]
	public void ElephantsAttackNearCostHealthAndDieAfterTheirHits()
	{
		// Each row holds the level, the health the elephant's attack costs and the claws needed:
		// on level 6 it costs 10 and takes 5 claws, on level 7 it costs 20 and takes 4.
		foreach (int[] c in new[] { new[] { 6, 10, 5 }, new[] { 7, 20, 4 }, new[] { 9, 10, 4 } })
		{
			Level(c[0]);
			MovePlayer(0f, O("Elephant").transform.position.z - 7f);
			Game.Wait(2f);
			Assert.Equal(1000f - c[1], StaticVariables.mHealth);
			for (int hit = 1; hit <= c[2]; hit++)
			{
				Assert.Equal(0, StaticVariables.NoofAnimalsDied);
				// Before each claw the player goes far away, waits, then is placed on the
				// elephant, so every hit comes from the same fresh approach.
				MovePlayer(0f, -1000f);
				Game.Wait(3.1f);
				O("Player").transform.position = O("Elephant").transform.position;
				Game.Wait(0.2f);
				Game.Key("space");
				Game.Wait(1.2f);
			}
			Assert.Equal(1, StaticVariables.NoofAnimalsDied);
			// The death flag is set on level 6 only.
			Assert.Equal(c[0] == 6, StaticVariables.isDeathAppear);
			Assert.True(O("Elephant").animation.IsPlaying("death"));
			// Leaving, coming back and clawing again before it is removed neither counts it again
			// nor stops its death clip.
			MovePlayer(0f, -1000f);
			Frame();
			O("Player").transform.position = O("Elephant").transform.position;
			Frame();
			Game.Key("space");
			Game.Wait(0.3f);
			Assert.Equal(1, StaticVariables.NoofAnimalsDied);
			Assert.True(O("Elephant").animation.IsPlaying("death"));
		}
	}

	[Fact]
	public void PropScoresShowsAndClearsItsLabelAndPlaysItsEffect()
	{
		Level(1);
		// This spot puts the player on the wall prop.
		MovePlayer(-3f, 8.5f);
		Frame();
		// The label names the prop and its points, and the score shows the same 50.
		Assert.Equal("Wall + 50", Get<TextMesh>("PropText").text);
		Assert.Equal("50", Get<TextMesh>("Score").text);
		Assert.True(Said("sound: hit") && O("wallhit(Clone)") != null);
		Game.Wait(1.6f);
		// The label is cleared again within 1.6 seconds.
		Assert.Equal("", Get<TextMesh>("PropText").text);
		// Two vehicles hit within a second are both removed, and one without a hit clip scores too.
		Level(1);
		// Retagging both props as cars makes them score and vanish as vehicles.
		O("Wall").tag = O("Umbrella").tag = "Car";
		MovePlayer(-3f, 8.5f);
		Frame();
		MovePlayer(3f, 8.5f);
		Frame();
		Game.Wait(1.1f);
		Assert.True(O("Wall") == null && O("Umbrella") == null);
		// Together the two retagged props bring the score to 200.
		Assert.Equal("200", Get<TextMesh>("Score").text);
	}
}
