using System.Linq;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

namespace PelreLia.Tests
{
	public class MediaTests : PlayModeTest
	{
		[Fact]
		public void SoundsPlayOnTheControllersSourcesAndMusicFadesIn()
		{
			var go = new GameObject("Jukebox");
			AudioClip beep = AudioClip.Create("beep", 22050, 1, 44100, false);
			AudioClip song = AudioClip.Create("song", 441000, 2, 44100, false);
			OnStart start = Add<OnStart>(go);
			Set(start.AddAction<PlaySound>(), "_audioClip", beep);
			Set(Set(Set(start.AddAction<PlayMusic>(), "_audioClip", song), "_volume", 0.8f), "_fading", 1f);

			Player.Play();
			Player.Frame();
			AudioSource[] sources = Plugin.controlGameObject.GetComponents<AudioSource>();
			AudioSource music = sources.Single(s => s.clip == song);
			Assert.True(music.isPlaying);
			Assert.Single(sources, s => s.isPlaying && s.clip == null);

			Player.Frames(25);
			Assert.InRange(music.volume, 0.3f, 0.5f);
			Player.Frames(30);
			Assert.Equal(0.8f, music.volume, 3);
			Assert.Single(sources, s => s.isPlaying);
		}

		[Fact]
		public void NewMusicCrossFadesWithTheOldAndStoppingFadesItOut()
		{
			var go = new GameObject("Jukebox");
			AudioClip first = AudioClip.Create("first", 441000, 2, 44100, false);
			AudioClip second = AudioClip.Create("second", 441000, 2, 44100, false);
			OnStart start = Add<OnStart>(go);
			Set(start.AddAction<PlayMusic>(), "_audioClip", first);
			Set(start.AddAction<Wait>(), "_duration", 0.5f);
			Set(Set(start.AddAction<PlayMusic>(), "_audioClip", second), "_fading", 1f);
			Set(start.AddAction<Wait>(), "_duration", 1.5f);
			Set(start.AddAction<StopMusic>(), "_fading", 0.5f);

			Player.Play();
			Player.Frames(50);
			AudioSource[] sources = Plugin.controlGameObject.GetComponents<AudioSource>();
			AudioSource old = sources.Single(s => s.clip == first), now = sources.Single(s => s.clip == second);
			Assert.InRange(old.volume, 0.4f, 0.6f);
			Assert.InRange(now.volume, 0.4f, 0.6f);

			Player.Frames(30);
			Assert.False(old.isPlaying);
			Assert.Equal(1f, now.volume);
			Player.Frames(32);
			Assert.InRange(now.volume, 0.4f, 0.6f);
			Player.Frames(20);
			Assert.False(now.isPlaying);
		}

		[Fact]
		public void MuteKeepsTheVolumeAndEachChannelMutesItsOwnSources()
		{
			var go = new GameObject("Options");
			Variable muted = AddVariable(go, "muted", false);
			Variable volume = AddVariable(go, "volume", 0f);
			OnStart start = Add<OnStart>(go);
			Set(Set(start.AddAction<SetAudioProperty>(), "_property", SetAudioProperty.Property.Volume), "_volume", 0.5f);
			start.AddAction<ToggleAudioMute>();
			Set(start.AddAction<ToggleAudioMute>(), "_channel", ToggleAudioMute.Channel.FX);
			Set(start.AddAction<GetAudioProperty>(), "_output", muted);
			If ifMuted = start.AddAction<If>();
			Set(ifMuted.AddCondition<AudioCondition>(), "_comparison", AudioCondition.Comparison.IsMuted);
			Set(Set(ifMuted.AddAction<GetAudioProperty>("", 1), "_property", GetAudioProperty.Property.Volume), "_output", volume);
			Set(start.AddAction<Wait>(), "_duration", 0.1f);
			start.AddAction<ToggleAudioMute>();

			Player.Play();
			Player.Frame();

			Assert.True(muted.GetValue(false));
			Assert.Equal(0.5f, volume.GetValue(0f));
			Assert.Equal(0f, AudioListener.volume);
			AudioSource[] sources = Plugin.controlGameObject.GetComponents<AudioSource>();
			Assert.Equal(8, sources.Count(s => s.mute));

			Player.Frames(10);
			Assert.Equal(0.5f, AudioListener.volume);
		}

		[Fact]
		public void AudioSourceAndFilterPropertiesAreSetAndReadByEnum()
		{
			var go = new GameObject("Radio");
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = AudioClip.Create("news", 441000, 1, 44100, false);
			source.playOnAwake = false;
			source.spatialBlend = 0.75f;
			AudioEchoFilter echo = go.AddComponent<AudioEchoFilter>();
			Variable pitch = AddVariable(go, "pitch", 1.5f);
			Variable playing = AddVariable(go, "playing", false);
			Variable delay = AddVariable(go, "delay", 0f);
			Variable blend = AddVariable(go, "blend", 0f);
			OnStart start = Add<OnStart>(go);
			Set(Set(start.AddAction<SetAudioSourceProperty>(), "_property", SetAudioSourceProperty.Property.Pitch), "_valueVar", pitch);
			Set(Set(start.AddAction<PlaySoundAtSource>(), "_audioSource", source), "_volume", 0.25f);
			Set(Set(start.AddAction<GetAudioSourceProperty>(), "_property", GetAudioSourceProperty.Property.IsPlaying), "_output", playing);
			Set(Set(start.AddAction<GetAudioSourceProperty>(), "_property", GetAudioSourceProperty.Property.SpatialBlend), "_output", blend);
			Set(Set(start.AddAction<SetAudioEchoFilterProperty>(), "_property", SetAudioEchoFilterProperty.Property.Delay), "_delayValue", 250f);
			Set(Set(start.AddAction<GetAudioEchoFilterProperty>(), "_property", GetAudioEchoFilterProperty.Property.Delay), "_output", delay);

			Player.Play();
			Player.Frame();

			Assert.Equal(1.5f, source.pitch);
			Assert.Equal(0.25f, source.volume);
			Assert.True(playing.GetValue(false));
			Assert.Equal(0.75f, blend.GetValue(0f));
			Assert.Equal(250f, echo.delay);
			Assert.Equal(250f, delay.GetValue(0f));
		}

		[Fact]
		public void AnimationsAndAnimatorsPlayStopAndTakeParameters()
		{
			var go = new GameObject("Hero");
			Animation animation = go.AddComponent<Animation>();
			animation.playAutomatically = false;
			var walk = new AnimationClip { name = "walk" };
			animation.AddClip(walk, "walk");
			Animator animator = go.AddComponent<Animator>();
			animator.SetFloat("speed", 0f);
			animator.SetTrigger("jump");
			Variable wasPlaying = AddVariable(go, "wasPlaying", false);
			Variable speed = AddVariable(go, "speed", 0f);
			OnStart start = Add<OnStart>(go);
			Set(Set(Set(start.AddAction<PlayAnimation>(), "_anim", animation), "_clip", walk), "_speed", 2f);
			Set(Set(start.AddAction<GetAnimationProperty>(), "_property", GetAnimationProperty.Property.IsPlaying), "_output", wasPlaying);
			Set(Set(start.AddAction<StopAnimation>(), "_anim", animation), "_clip", walk);
			Set(Set(start.AddAction<SetAnimatorParameter>(), "_target", animator), "_floatValue", 3f);
			Set(Set(start.AddAction<SetAnimatorParameter>(), "_target", animator), "_parameterIndex", 1);
			Set(Set(start.AddAction<GetAnimatorParameter>(), "_source", animator), "_output", speed);
			Set(Set(start.AddAction<SetAnimatorState>(), "_target", animator), "_state", "Run");
			Set(Set(start.AddAction<SetAnimatorProperty>(), "_property", SetAnimatorProperty.Property.Speed), "_speedValue", 0.5f);
			If ifRunning = start.AddAction<If>();
			Set(Set(ifRunning.AddCondition<AnimatorStateCondition>(), "_animator", animator), "_state", "Run");
			ifRunning.AddAction<LogMessage>("", 1).message = "running at ${speed}";
			Set(Set(start.AddAction<StopAnimation>(), "_targetType", StopAnimation.TargetType.Animator), "_animator", animator);
			Set(start.AddAction<Wait>(), "_duration", 0.1f);
			Set(Set(Set(start.AddAction<PlayAnimation>(), "_targetType", PlayAnimation.TargetType.Animator), "_animator", animator), "_stateName", "Idle");

			Player.Play();
			Player.Frame();

			Assert.True(wasPlaying.GetValue(false));
			Assert.Equal(2f, animation["walk"].speed);
			Assert.False(animation.isPlaying);
			Assert.False(animator.GetBool("jump"));
			Assert.Equal(0.5f, animator.speed);
			Assert.Equal(new[] { "running at 3" }, Lines());
			Assert.False(animator.enabled);

			Player.Frames(6);
			Assert.True(animator.enabled);
		}

		[Fact]
		public void ParticlesAndVideoFollowTheirControls()
		{
			var go = new GameObject("Fountain");
			ParticleSystem drops = go.AddComponent<ParticleSystem>();
			var spray = new GameObject("Spray");
			spray.transform.parent = go.transform;
			ParticleSystem mist = spray.AddComponent<ParticleSystem>();
			foreach (ParticleSystem ps in new[] { drops, mist }) {
				ParticleSystem.MainModule main = ps.main;
				main.playOnAwake = false;
			}
			VideoPlayer video = go.AddComponent<VideoPlayer>();
			video.playOnAwake = false;
			video.source = VideoSource.Url;
			video.url = "file://intro.mp4";
			Variable time = AddVariable(go, "time", 0f);
			OnStart start = Add<OnStart>(go);
			Set(Set(start.AddAction<SetParticleSystemProperty>(), "_property", SetParticleSystemProperty.Property.MaxParticles), "_maxParticlesValue", 15);
			Set(start.AddAction<ControlParticles>(), "_particleSystem", drops);
			Set(Set(Set(start.AddAction<ControlParticles>(), "_particleSystem", drops), "_action", ControlParticles.Action.Emit), "_count", 20);
			Set(Set(Set(start.AddAction<ControlParticles>(), "_particleSystem", mist), "_action", ControlParticles.Action.Emit), "_count", 5);
			Set(Set(Set(start.AddAction<ControlParticles>(), "_particleSystem", drops), "_action", ControlParticles.Action.Toggle), "_withChildren", false);
			Set(start.AddAction<ClearParticles>(), "_targetSystem", mist);
			Set(Set(start.AddAction<SetVideoPlayerProperty>(), "_property", SetVideoPlayerProperty.Property.Time), "_timeValue", 12f);
			Set(start.AddAction<ControlVideoPlayer>(), "_player", video);
			Set(Set(start.AddAction<GetVideoPlayerProperty>(), "_property", GetVideoPlayerProperty.Property.Time), "_output", time);

			Player.Play();
			Player.Frame();

			Assert.Equal(15, drops.particleCount);
			Assert.True(drops.isStopped);
			Assert.True(mist.isPlaying);
			Assert.Equal(0, mist.particleCount);
			Assert.True(video.isPlaying);
			Assert.Equal(12f, time.GetValue(0f));
		}
	}
}
