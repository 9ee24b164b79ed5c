/*
 * Drives the audio classes and small standalone behaviours frame by frame and checks volumes,
 * clips and play positions against the seconds elapsed. BGAudioStateManager is updated by hand,
 * while the components run under EngineLoop. The remaining tests cover colour cycling, kickback
 * settling, an animation fired by a click, and the AnimationHelpers curve utilities with traced
 * key values.
 */
using UnityEngine;
using Xunit;

// Music, sound effects and the small behaviours that stand alone, run by the stand-in loop.
public class SoundTests : EngineTest
{
	/// <summary>
	/// Starts silent and not playing on awake, so only the code under test starts the source and
	/// sets its volume.
	/// </summary>
	static AudioSource Source(GameObject owner, float clipLength)
	{
		AudioSource source = owner.AddComponent<AudioSource>();
		source.clip = new AudioClip { length = clipLength };
		source.playOnAwake = false;
		source.loop = true;
		source.volume = 0f;
		return source;
	}

	static void Updates(BGAudioStateManager music, float seconds)
	{
		// Calls Update once per frame's deltaTime until the seconds are used up, without running
		// the rest of the engine loop.
		for(float t = 0f; t < seconds; t += Time.deltaTime) { music.Update(); }
	}

	[Fact]
	public void BackgroundMusicFadesInHoldsAtTheMusicVolumeFadesOutAndStops()
	{
		Globals.gMusicVol = 0.5f;
		audioChannel channel = new audioChannel();
		channel.m_audioSource = Source(new GameObject("music"), 60f);
		BGAudioStateManager music = new BGAudioStateManager(channel);

		// A two-second fade-in to a music volume of 0.5 reaches about 0.25 after one second and
		// holds at 0.5 once it is playing.
		music.SetState(E_BGAudioStates.EBGS_FADEIN, 2.0f);
		Assert.True(channel.m_audioSource.isPlaying);
		Updates(music, 1.0f);
		Assert.InRange(channel.m_audioSource.volume, 0.2f, 0.3f);
		Updates(music, 1.1f);
		Assert.Equal(E_BGAudioStates.EBGS_PLAYING, music.GetCurrentState());
		Assert.Equal(0.5f, channel.m_audioSource.volume);
		// While playing, the volume follows a changed music volume on the next update.
		Globals.gMusicVol = 0.8f;
		music.Update();
		Assert.Equal(0.8f, channel.m_audioSource.volume);

		// A one-second fade-out from 0.8 is near 0.4 halfway through, then the source stops.
		music.SetState(E_BGAudioStates.EBGS_FADEOUT, 1.0f);
		Updates(music, 0.5f);
		Assert.InRange(channel.m_audioSource.volume, 0.3f, 0.5f);
		Updates(music, 0.6f);
		Assert.Equal(E_BGAudioStates.EBGS_STOPPED, music.GetCurrentState());
		Assert.False(channel.m_audioSource.isPlaying);
	}

	static void Press(string key)
	{
		Input.Set("k:" + key, true);
		EngineLoop.Step(1);
		Input.Set("k:" + key, false);
		EngineLoop.Step(1);
	}

	[Fact]
	public void TheLevelMusicPlaysTheQuietTrackForFewEnemiesSwitchesAndResumesWhereItStopped()
	{
		Globals.gMusicVol = 1.0f;
		// A RouteFollower named PlayerFollower exists before the controller starts.
		new GameObject("PlayerFollower").AddComponent<RouteFollower>();
		GameObject owner = new GameObject("LevelMusic");
		SoundController music = owner.AddComponent<SoundController>();
		music.m_lowSound = new AudioClip { length = 60f };
		music.m_highSound = new AudioClip { length = 60f };
		music.m_fadeInSpeed = 1;
		music.m_fadeOutSpeed = 1;
		music.m_rememberLastPosition = true;

		EngineLoop.RunSeconds(2.0f);
		AudioSource[] tracks = owner.GetComponents<AudioSource>();
		AudioSource low = tracks[0], high = tracks[1];
		Assert.True(low.isPlaying);
		Assert.False(high.isPlaying);
		Assert.Equal(1.0f, low.volume);

		// The B key switches to the high track; with fade speeds of 1, 1.5 seconds are enough for
		// the high track to reach full volume and the low one to stop.
		Press("B");
		float stoppedAt = low.time;
		EngineLoop.RunSeconds(1.5f);
		Assert.True(high.isPlaying);
		Assert.Equal(1.0f, high.volume);
		Assert.False(low.isPlaying);

		Press("A");
		Assert.True(low.isPlaying);
		// Because m_rememberLastPosition is set, the low track resumes within 0.1 seconds of where
		// it stopped. Alpha0 then fades both tracks to 0.
		Assert.InRange(low.time, stoppedAt, stoppedAt + 0.1f);
		Press("Alpha0");
		EngineLoop.RunSeconds(1.5f);
		Assert.Equal(0f, low.volume);
		Assert.Equal(0f, high.volume);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void SoundEffectsPlayAtTheSoundVolumeWithoutCuttingThemselvesOff()
	{
		Globals.gSoundVol = 0.3f;
		GameObject ambience = new GameObject("Ambience");
		AudioSource source = Source(ambience, 1f);
		source.loop = false;
		SoundEffectsController effects = ambience.AddComponent<SoundEffectsController>();
		effects.m_AudioClips = new[] { new AudioClip { name = "a", length = 3f }, new AudioClip { name = "b", length = 3f } };
		// Effects start about one second apart, but each clip lasts 3 seconds. At 2.1 seconds the
		// same clip is still playing about one second in, so a new clip did not cut it off.
		effects.m_MinAudioInterval = 1;
		effects.m_MaxAudioInterval = 1;
		EngineLoop.RunSeconds(1.1f);
		Assert.True(source.isPlaying);
		Assert.Equal(0.3f, source.volume);
		AudioClip first = source.clip;
		EngineLoop.RunSeconds(1.0f);
		Assert.Same(first, source.clip);
		Assert.InRange(source.time, 1.0f, 1.2f);
		EngineLoop.RunSeconds(3.0f);
		Assert.True(source.isPlaying);
		// By 5.1 seconds the first clip has ended and the other one of the two is playing.
		Assert.NotSame(first, source.clip);

		GameSoundManager sounds = new GameObject("GameSoundManager").AddComponent<GameSoundManager>();
		AudioSource breathing = sounds.transform.Find("Breathing").GetComponent<AudioSource>();
		sounds.PlaySoundAtPoint(eGameSound.Breathing, new Vector3(1, 2, 3), false);
		Assert.True(breathing.isPlaying);
		Assert.Equal(0.3f, breathing.volume);
		Assert.Equal(new Vector3(1, 2, 3), breathing.transform.position);
		EngineLoop.Step(10);
		// Without the restart flag, a sound that is already playing keeps its position; with the
		// flag it starts again from 0.
		sounds.PlaySound(eGameSound.Breathing, false);
		Assert.True(breathing.time > 0f);
		sounds.PlaySound(eGameSound.Breathing, true);
		Assert.Equal(0f, breathing.time);
		sounds.Stop(eGameSound.Breathing);
		Assert.False(breathing.isPlaying);
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void FunColorsCycleStabilizeKickbackSettlesAndTestPlayAnimFiresOnAClick()
	{
		GameObject lamp = new GameObject("Lamp");
		Renderer first = lamp.AddComponent<Renderer>(), second = lamp.AddComponent<Renderer>();
		FunColors colors = lamp.AddComponent<FunColors>();
		colors.colors1 = new[] { Color.red, Color.green, Color.blue };
		colors.colors2 = new[] { Color.black, Color.white, Color.black };
		colors.renderers1 = new[] { first };
		colors.renderers2 = new[] { second };
		colors.fadeTime = 1f;
		colors.baseTransitionTime = 1f;
		EngineLoop.RunSeconds(1.5f);
		Color halfway = first.material.GetColor("_Color");
		// Halfway through the one-second fade from red to green, r and g are both near 0.5; the
		// second renderer, going from black to white, is near grey.
		Assert.InRange(halfway.r, 0.4f, 0.6f);
		Assert.InRange(halfway.g, 0.4f, 0.6f);
		Assert.InRange(second.material.GetColor("_Color").r, 0.4f, 0.6f);
		EngineLoop.RunSeconds(2.1f);
		Assert.InRange(first.material.GetColor("_Color").b, 0.3f, 0.7f);

		GameObject kick = new GameObject("Kick");
		kick.AddComponent<StabilizeKickback>();
		// A 10 degree kick is expected to have come partly back after 0.2 seconds, leaving 5 to
		// 9.5 degrees, and to be within 0.1 degrees of rest after 5 more seconds.
		kick.transform.localRotation = Quaternion.Euler(-10f, 0f, 0f);
		EngineLoop.RunSeconds(0.2f);
		float angle = Quaternion.Angle(kick.transform.localRotation, Quaternion.identity);
		Assert.InRange(angle, 5f, 9.5f);
		EngineLoop.RunSeconds(5f);
		Assert.True(Quaternion.Angle(kick.transform.localRotation, Quaternion.identity) < 0.1f);

		GameObject gun = new GameObject("Beretta");
		Animation anim = gun.AddComponent<Animation>();
		anim.AddClip(new AnimationClip { length = 0.5f }, "BerettaFire");
		gun.AddComponent<TestPlayAnim>();
		EngineLoop.Step(1);
		Assert.False(anim.IsPlaying("BerettaFire"));
		// A click of the left mouse button starts the half-second BerettaFire clip, which has
		// ended after 0.6 seconds.
		Input.Set("m:0", true);
		EngineLoop.Step(1);
		Input.Set("m:0", false);
		Assert.True(anim.IsPlaying("BerettaFire"));
		EngineLoop.RunSeconds(0.6f);
		Assert.False(anim.IsPlaying("BerettaFire"));
		Assert.Empty(EngineLoop.Errors);
	}

	[Fact]
	public void AnimationHelpersReshapeCurvesAndSerializeThem()
	{
		AnimationCurve curve = new AnimationCurve(new Keyframe(2f, 10f, 0f, 0f), new Keyframe(4f, 30f, 0f, 0f), new Keyframe(6f, 20f, 0f, 0f));
		// The keys span times 2 to 6, so parameter 0.5 maps to time 4.
		Assert.Equal(4f, AnimationHelpers.GetTimeAtParameter(curve, 0.5f));

		AnimationCurve copy = AnimationHelpers.DeserializeAnimationCurveString(AnimationHelpers.SerializeString(curve));
		Assert.True(AnimationHelpers.AreCurvesEqual(curve, copy));
		// A key is written as time, value, in-tangent and out-tangent, separated by commas.
		Assert.Equal("2,10,0,0", AnimationHelpers.SerializeString(curve.keys[0]));

		// Times 2, 4 and 6 are rescaled onto 0 to 1, which is why the curve no longer equals the
		// original.
		AnimationHelpers.NormalizeCurveDomain(ref copy);
		Assert.Equal(new[] { 0f, 0.5f, 1f }, System.Array.ConvertAll(copy.keys, k => k.time));
		Assert.False(AnimationHelpers.AreCurvesEqual(curve, copy));

		AnimationCurve reversed = AnimationHelpers.DeserializeAnimationCurveString(AnimationHelpers.SerializeString(curve));
		reversed.postWrapMode = WrapMode.Loop;
		// Reversing swaps the values at the ends, 10 and 20, and copies the post-wrap mode into
		// the pre-wrap mode.
		AnimationHelpers.ReverseCurve(ref reversed);
		Assert.Equal(20f, reversed.Evaluate(2f));
		Assert.Equal(10f, reversed.Evaluate(6f));
		Assert.Equal(WrapMode.Loop, reversed.preWrapMode);

		AnimationCurve range = AnimationHelpers.DeserializeAnimationCurveString(AnimationHelpers.SerializeString(curve));
		// The values 10 and 30 map to 0 and 1; flipping then gives 1 and 0.
		AnimationHelpers.NormalizeCurveRange(ref range, 0.01f);
		Assert.Equal(0f, range.keys[0].value, 3);
		Assert.Equal(1f, range.keys[1].value, 3);
		AnimationHelpers.FlipCurve(ref range, 0.01f);
		Assert.Equal(1f, range.keys[0].value, 3);
		Assert.Equal(0f, range.keys[1].value, 3);

		Keyframe[] ordered = AnimationHelpers.ReorderKeyframes(new[] { new Keyframe(3f, 1f), new Keyframe(1f, 2f) });
		Assert.Equal(1f, ordered[0].time);
		// Tangents become slopes between neighbours: the first key's out-tangent is (30 - 10) / 2
		// = 10, the middle key's in-tangent is (20 - 10) / 4 = 2.5, and the last key's in-tangent
		// is (20 - 30) / 2 = -5.
		AnimationHelpers.SmoothAnimationCurveTangents(ref curve);
		Assert.Equal(10f, curve.keys[0].outTangent);
		Assert.Equal(2.5f, curve.keys[1].inTangent);
		Assert.Equal(-5f, curve.keys[2].inTangent);

		// a curve of one key, and one of none
		AnimationCurve single = new AnimationCurve(new Keyframe(1f, 3f, 0f, 0f));
		// A single key has no neighbours, and smoothing leaves its value at 3. An empty curve
		// serializes and reads back with no keys.
		AnimationHelpers.SmoothAnimationCurveTangents(ref single);
		Assert.Equal(3f, single.keys[0].value);
		Assert.Empty(AnimationHelpers.DeserializeAnimationCurveString(AnimationHelpers.SerializeString(new AnimationCurve())).keys);
	}
}
