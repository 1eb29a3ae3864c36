/*
 * Checks which AppSound music and effect sources are playing as scenes change and catcher round
 * events fire. Music reads only the sources under the BGM child, so sound effects don't count
 * against the single-track checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : PlayerTest
{
	static AppSound Sound => AppSound.instance;

	static string[] Playing() => Sound.GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying).Select(s => s.name).ToArray();

	static string[] Music() => Sound.sm.transform.Find("BGM").GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying).Select(s => s.name).ToArray();

	[Fact]
	public void EachSceneAndRoundEventPlaysItsMusic()
	{
		Start();
		Run("wait 2");
		Assert.Equal(new[] { "catchstart4" }, Music());
		Assert.InRange(Sound.BGM_TITLE.volume, 0.35f, 0.45f);
		Run("wait 3", "tap okButton", "scene Select", "wait 1");
		Assert.Equal(new[] { "catchbgm2" }, Music());
		Run("scene Catcher", "wait 1");
		Assert.Equal(new[] { "catchstart2mini" }, Music());

		Run("wait 4", "tap startButton", "wait 0.1");
		Assert.Equal(new[] { "catchstart3" }, Music());
		Assert.Contains("se_insertcoin", Playing());
		Run("tap moveButton", "tap moveButton", "wait 0.1");
		Assert.Equal(new[] { "catchdown" }, Music());
		Run("wait 3.5");
		Assert.Equal(new[] { "catchup" }, Music());
		Run("wait 10");
		Assert.Equal(new[] { "catchstart2mini" }, Music());

		// Setting the event name again while the waiting music is playing must not restart it, so
		// its time stays at 5.
		Sound.BGM_CATCH_WAITING.time = 5;
		GameDefines.instance.gEventName = "nextcatch";
		Run("wait 0.1");
		Assert.Equal(5, Sound.BGM_CATCH_WAITING.time);
	}

	[Fact]
	public void BgmGroupModesAndEffectsRestart()
	{
		Start();
		Run("wait 5");
		Sound.PlayBGM(AppSound.GAME_BGM.GAME);
		Assert.Equal(new[] { "catchstart3" }, Music());
		Assert.Equal(1f, Sound.BGM_CATCH_MAIN.volume);
		// Silent mode lowers the main music to 0.3, stop mode mutes it, and normal mode brings the
		// volumes back to 1.
		Sound.SilentMode();
		Assert.Equal(0.3f, Sound.BGM_CATCH_MAIN.volume);
		Sound.StopMode();
		Assert.Equal(0f, Sound.BGM_TITLE.volume);
		Sound.NormalMode();
		Assert.Equal(1f, Sound.BGM_GAMEOVER.volume);
		Sound.Stop();
		Assert.Empty(Music());

		Sound.PlayStart();
		Sound.PlayButton();
		Sound.PlayDrop();
		// Moving the drop effect to 0.5 s and playing it again puts it back at 0, so a repeat
		// restarts the effect instead of being skipped.
		Sound.SE_DROP.time = 0.5f;
		Sound.PlayDrop();
		Assert.Equal(0f, Sound.SE_DROP.time);
		Assert.Subset(Playing().ToHashSet(), new[] { "UI/ui_start", "UI/ui_button", "se_drop" }.ToHashSet());
	}
}
