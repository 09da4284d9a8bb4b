/*
 * Checks the animal and civilian scripts by building them with Scenes.Animal and
 * Scenes.MakeCivilian, then advancing the stub engine by hand. Game time passes only through
 * Scenes.Frames and EngineLoop.Frame, mostly in 0.1 s steps. Results are read from transform
 * positions, the LionStae state, the Animation stub's last played clip and AudioSource.isPlaying.
 * A death is staged by setting DamageManager.dead, as Scenes.Kill does. Each wait is checked on
 * both sides of its delay, just under it and a few frames past it.
 */
using SWS;
using UnityEngine;
using Xunit;

public class AnimalTests : EngineTest
{
	static readonly Vector3 PreyAt = new Vector3(0f, 0f, 20f);

	static Animation AnimationOf(Component script)
	{
		return script.GetComponent<Animation>();
	}

	/// <summary>
	/// Runs 0.1 s frames until the condition holds, at most 200 of them (20 s of game time); the
	/// assert after the loop fails the test if the condition never holds.
	/// </summary>
	static void FramesUntil(System.Func<bool> condition)
	{
		for (int i = 0; i < 200 && !condition(); i++)
			EngineLoop.Frame(0.1f);
		Assert.True(condition());
	}

	[Fact]
	public void CrocodileWaitsThenRunsToItsPreyAndBites()
	{
		GameObject prey = Scenes.Place("Prey", PreyAt);
		CrocodileAI crocodile = Scenes.Animal<CrocodileAI>(new Vector3(), new Vector3(0f, 0f, 16.5f), prey);
		crocodile.DelayDuration = 1f;

		// With a 1 s delay, Frames(0.9f) gives nine 0.1 s frames and the crocodile must still be
		// at z 0; five more frames make 1.4 s in all, and by then it must be running.
		Scenes.Frames(0.9f);
		Assert.Equal(0f, crocodile.transform.position.z);
		Scenes.Frames(0.5f);
		Assert.True(crocodile.transform.position.z > 0f);
		Assert.True(AnimationOf(crocodile).IsPlaying("run"));
		Assert.Equal(CrocodileAI.LionStae.Running, crocodile.LionLifetstate);

		FramesUntil(() => crocodile.Attack);
		// Its spline ends at z 16.5, 3.5 units short of the prey, and the mover never carries it
		// past that point, so this bound lets Attack start up to 0.3 units before the end.
		Assert.True(Vector3.Distance(crocodile.transform.position, PreyAt) <= 3.8f);
		// Clip checks rely on the Animation stub, which reports the last clip played as playing
		// until another replaces it.
		Scenes.Frames(1f);
		Assert.True(AnimationOf(crocodile).IsPlaying("biteHigh"));
		Scenes.Frames(2f);
		Assert.True(AnimationOf(crocodile).IsPlaying("biteLow"));
		// Staged like Scenes.Kill, but the Enemy tag is left in place.
		crocodile.GetComponent<DamageManager>().dead = true;
		Scenes.Frames(2f);
		Assert.True(AnimationOf(crocodile).IsPlaying("death"));
	}

	[Fact]
	public void CrocodileWithACompanionWaitsForItsDeath()
	{
		GameObject prey = Scenes.Place("Prey", PreyAt);
		CrocodileAI first = Scenes.Animal<CrocodileAI>(new Vector3(), new Vector3(0f, 0f, 10f), prey);
		CrocodileAI second = Scenes.Animal<CrocodileAI>(new Vector3(5f, 0f, 0f), new Vector3(5f, 0f, 10f), prey);
		// second is held back while first lives, then waits WaitforotherLion more; shot gets the
		// same array, so it also starts out waiting on first, and its z must stay 0 to the end.
		second.Lions = new GameObject[] { first.gameObject };
		second.WaitforotherLion = 1f;
		CrocodileAI shot = Scenes.Animal<CrocodileAI>(new Vector3(-5f, 0f, 0f), new Vector3(-5f, 0f, 10f), prey);
		shot.Lions = second.Lions;

		Scenes.Frames(1f);
		Assert.True(first.transform.position.z > 0f);
		Assert.Equal(0f, second.transform.position.z);
		// Killing shot while it waits must still give the death clip and the Dead state within one
		// frame.
		shot.GetComponent<DamageManager>().dead = true;
		EngineLoop.Frame(0.1f);
		Assert.True(AnimationOf(shot).IsPlaying("death"));
		Assert.Equal(CrocodileAI.LionStae.Dead, shot.LionLifetstate);

		first.GetComponent<DamageManager>().dead = true;
		EngineLoop.Frame(0.1f);
		// Kept to check later that the dead first does not go on along its spline.
		Vector3 fell = first.transform.position;
		Assert.True(AnimationOf(first).IsPlaying("death"));
		Assert.Equal(WrapMode.ClampForever, AnimationOf(first)["death"].wrapMode);
		// Scenes.Animal gave head a Rigidbody, so GetComponent finds it, and the death is expected
		// to make it kinematic.
		Assert.True(first.head.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(CrocodileAI.LionStae.Dead, first.LionLifetstate);

		// Counting the frame that set dead, 0.9 s have passed here, under the 1 s
		// WaitforotherLion, so second must still be at z 0; 0.5 s later it must have started.
		Scenes.Frames(0.8f);
		Assert.Equal(0f, second.transform.position.z);
		Scenes.Frames(0.5f);
		Assert.True(second.transform.position.z > 0f);
		Assert.Equal(fell, first.transform.position);
		Assert.Equal(0f, shot.transform.position.z);
	}

	[Fact]
	public void RhinoWaitsThenRunsToItsPreyAndAttacks()
	{
		GameObject prey = Scenes.Place("Prey", PreyAt);
		Rehino_AI rhino = Scenes.Animal<Rehino_AI>(new Vector3(), new Vector3(0f, 0f, 18f), prey);
		rhino.DelayDuration = 1f;

		Scenes.Frames(0.9f);
		Assert.Equal(0f, rhino.transform.position.z);
		Scenes.Frames(0.5f);
		Assert.True(AnimationOf(rhino).IsPlaying("run"));
		Assert.Equal(Rehino_AI.LionStae.Running, rhino.LionLifetstate);

		FramesUntil(() => rhino.Attack);
		// The rhino's spline ends at z 18, 2 units from the prey, so the 3.1 bound lets Attack
		// start up to 1.1 units before the end.
		Assert.True(Vector3.Distance(rhino.transform.position, PreyAt) <= 3.1f);
		Scenes.Frames(1f);
		Assert.True(AnimationOf(rhino).IsPlaying("simpleAttack"));
		Scenes.Frames(1.9f);
		Assert.True(AnimationOf(rhino).IsPlaying("idleEat"));
		rhino.GetComponent<DamageManager>().dead = true;
		Scenes.Frames(2f);
		Assert.True(AnimationOf(rhino).IsPlaying("death"));
	}

	[Fact]
	public void RhinoWithACompanionWaitsForItsDeath()
	{
		GameObject prey = Scenes.Place("Prey", PreyAt);
		Rehino_AI first = Scenes.Animal<Rehino_AI>(new Vector3(), new Vector3(0f, 0f, 10f), prey);
		Rehino_AI second = Scenes.Animal<Rehino_AI>(new Vector3(5f, 0f, 0f), new Vector3(5f, 0f, 10f), prey);
		second.Lions = new GameObject[] { first.gameObject };
		second.WaitforotherLion = 1f;
		Rehino_AI shot = Scenes.Animal<Rehino_AI>(new Vector3(-5f, 0f, 0f), new Vector3(-5f, 0f, 10f), prey);
		shot.Lions = second.Lions;

		// Unlike the crocodile test, only second's standstill is checked here, not that first has
		// set off.
		Scenes.Frames(1f);
		Assert.Equal(0f, second.transform.position.z);
		shot.GetComponent<DamageManager>().dead = true;
		EngineLoop.Frame(0.1f);
		Assert.True(AnimationOf(shot).IsPlaying("death"));
		Assert.Equal(Rehino_AI.LionStae.Dead, shot.LionLifetstate);

		first.GetComponent<DamageManager>().dead = true;
		EngineLoop.Frame(0.1f);
		Assert.True(AnimationOf(first).IsPlaying("death"));
		Assert.Equal(WrapMode.ClampForever, AnimationOf(first)["death"].wrapMode);
		Assert.True(first.head.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(Rehino_AI.LionStae.Dead, first.LionLifetstate);

		Scenes.Frames(0.8f);
		Assert.Equal(0f, second.transform.position.z);
		Scenes.Frames(0.5f);
		Assert.True(second.transform.position.z > 0f);
	}

	[Fact]
	public void CivilianDiesOrSitsOnceWhenThePredatorComesNear()
	{
		GameObject predator = new GameObject("Predator");
		// Civilians stand at z 10, 20 and 30 and the predator starts at the origin, 10 or more
		// units from each; every later predator position is 4 to 4.4 units from one civilian and
		// at least 6 from the others.
		CivilianDieHealth dying = Scenes.MakeCivilian(Scenes.Place("Civilian", new Vector3(0f, 0f, 10f)), predator.transform, "Die");
		// crying and silent both use Sit; they differ only in the Sound preference set before the
		// predator reaches silent.
		CivilianDieHealth crying = Scenes.MakeCivilian(Scenes.Place("Civilian", new Vector3(0f, 0f, 20f)), predator.transform, "Sit");
		CivilianDieHealth silent = Scenes.MakeCivilian(Scenes.Place("Civilian", new Vector3(0f, 0f, 30f)), predator.transform, "Sit");
		AudioSource dyingAudio = dying.GetComponent<AudioSource>();
		AudioSource cryingAudio = crying.GetComponent<AudioSource>();

		Scenes.Frames(0.5f);
		Assert.False(dying.dead);

		predator.transform.position = new Vector3(0f, 0f, 5.6f);
		EngineLoop.Frame(0.1f);
		Assert.True(dying.dead);
		Assert.True(dying.animation.IsPlaying("death01"));
		Assert.Equal(WrapMode.ClampForever, dying.animation["death01"].wrapMode);
		Assert.Same(dying.Femail_DeathSoundClip, dyingAudio.clip);
		Assert.True(dyingAudio.isPlaying);
		// 0.8 s after the frame that killed it, BloodTexture (hidden by MakeCivilian) must still
		// be off, and 1.1 s after that frame it must be on.
		Scenes.Frames(0.8f);
		Assert.False(dying.BloodTexture.activeSelf);
		Scenes.Frames(0.3f);
		Assert.True(dying.BloodTexture.activeSelf);

		predator.transform.position = new Vector3(0f, 0f, 16f);
		EngineLoop.Frame(0.1f);
		Assert.True(crying.animation.IsPlaying("crouch"));
		Assert.Same(crying._CrySoundClip, cryingAudio.clip);
		Assert.True(cryingAudio.isPlaying);
		// The AudioSource stub keeps isPlaying true until Stop, so stopping it and waiting shows
		// the script does not start the cry again.
		cryingAudio.Stop();
		Scenes.Frames(0.5f);
		Assert.False(cryingAudio.isPlaying);

		// With Sound set to 1, the third civilian is expected to crouch without any sound.
		PlayerPrefs.SetInt("Sound", 1);
		predator.transform.position = new Vector3(0f, 0f, 26f);
		EngineLoop.Frame(0.1f);
		Assert.True(silent.animation.IsPlaying("crouch"));
		Assert.False(silent.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void NoiseChangesALittleEachFrameWithinMinusOneToOne()
	{
		Noise noise = new Noise(1f);
		EngineLoop.Frame(0.05f);
		// The first value only seeds previous for the step check.
		float previous = noise.Update();
		bool changed = false;
		for (int i = 0; i < 200; i++)
		{
			EngineLoop.Frame(0.05f);
			float value = noise.Update();
			Assert.InRange(value, -1f, 1f);
			// No step of 0.05 s may change the value by 0.2 or more, and over the 200 steps it
			// must change at least once.
			Assert.True(System.Math.Abs(value - previous) < 0.2f);
			changed |= value != previous;
			previous = value;
		}
		Assert.True(changed);
	}
}
