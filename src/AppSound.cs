/*
 * Loads the game's music and sound effects through a SoundManager found in the scene, and plays
 * them from one shared component. Awake loads each clip into a "BGM" or "SE" group and then
 * publishes the component through the static instance. Each frame, Update checks the active scene
 * name and a one-shot event string in GameDefines, and starts, stops or fades music when either
 * has changed. Other scripts call the public methods to change the BGM group volume, force a music
 * track, or fire an effect. Most of the effect methods restart their clip from the beginning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//--------------------------------------------------------------------------
// AppSound - サウンド操作クラス
//--------------------------------------------------------------------------
public class AppSound : MonoBehaviour
{

    /// <summary>
    /// Set only at the end of Awake, so a script that reads it in its own Awake before this one has
    /// run sees null.
    /// </summary>
    public static AppSound instance = null;
    /// <summary>
    /// Filled in Awake from the scene object named SoundManager; every later call goes through it.
    /// </summary>
    [System.NonSerialized]public SoundManager sm;

    // BGM
    public enum GAME_BGM { TITLE, GAME, GAMEOVER }
    [System.NonSerialized] public AudioSource BGM_TITLE;
    [System.NonSerialized] public AudioSource BGM_SELECT;
    [System.NonSerialized] public AudioSource BGM_CATCH_WAITING;
    [System.NonSerialized] public AudioSource BGM_CATCH_MAIN;
    [System.NonSerialized] public AudioSource BGM_CATCH_DOWN;
    [System.NonSerialized] public AudioSource BGM_CATCH_UP;
    [System.NonSerialized] public AudioSource BGM_HIGH;
    [System.NonSerialized] public AudioSource BGM_GAMEOVER;

    // SE
    [System.NonSerialized] public AudioSource SE_START0;
    [System.NonSerialized] public AudioSource SE_PIYO;
    [System.NonSerialized] public AudioSource SE_DROP;
    [System.NonSerialized] public AudioSource SE_INSERTCOIN;
    [System.NonSerialized] public AudioSource SE_CATCH;
    [System.NonSerialized] public AudioSource SE_CATCHED;
    [System.NonSerialized] public AudioSource SE_JEWEL;
    [System.NonSerialized] public AudioSource SE_JEWEL2;
    [System.NonSerialized] public AudioSource SE_UPGRADE;
    [System.NonSerialized] public AudioSource SE_WATER1;

    // UI
    [System.NonSerialized] public AudioSource UI_START;
    [System.NonSerialized] public AudioSource UI_BUTTON;

    string sceneName = string.Empty;
    string eventName = "non";

    // Awake
    void Awake()
    {
        // GameObject.Find returns null when no object has exactly this name, and GetComponent then
        // throws, so that object must exist before this Awake runs.
        sm = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        // グループ化
        sm.CreateGroup("BGM");

        // BGMの場所
        sm.SoundFolder = "Sounds/BGM/";
        // The music loads come after the BGM SoundFolder assignment and the effect loads after the
        // SE one, so keep each load below the assignment for its own group.
        BGM_TITLE = sm.LoadResourcesSound("BGM", "catchstart4");
        BGM_SELECT = sm.LoadResourcesSound("BGM", "catchbgm2");
        BGM_CATCH_WAITING = sm.LoadResourcesSound("BGM", "catchstart2mini");
        BGM_CATCH_WAITING.volume = 0.9f;
        BGM_CATCH_MAIN = sm.LoadResourcesSound("BGM", "catchstart3");
        BGM_CATCH_DOWN = sm.LoadResourcesSound("BGM", "catchdown");
        BGM_CATCH_UP = sm.LoadResourcesSound("BGM", "catchup");
        BGM_CATCH_DOWN.volume = 0.4f;
        BGM_CATCH_UP.volume = 0.4f;
        BGM_HIGH = sm.LoadResourcesSound("BGM", "gameloop2");
        BGM_GAMEOVER = sm.LoadResourcesSound("BGM", "piyonade");
        // A pitch of 0.7 plays the game-over track slower and lower.
        BGM_GAMEOVER.pitch = 0.7f;

        // SEグループ作成
        sm.CreateGroup("SE");

        // SEの場所
        sm.SoundFolder = "Sounds/SE/";
        SE_PIYO = sm.LoadResourcesSound("SE", "piyopiyo");
        SE_PIYO.volume = 0.4f;
        // Kept in a local and applied to SE_INSERTCOIN further down.
        float voice_start0_volume = 0.3f;
        SE_DROP = sm.LoadResourcesSound("SE", "se_drop");
        SE_DROP.volume = 0.3f;
        SE_CATCH = sm.LoadResourcesSound("SE", "se_catch");
        SE_CATCH.volume = 0.17f;
        SE_CATCHED = sm.LoadResourcesSound("SE", "se_catched");
        SE_CATCHED.volume = 0.2f;
        SE_JEWEL = sm.LoadResourcesSound("SE", "se_jewel");
        SE_JEWEL.volume = 0.2f;
        SE_JEWEL2 = sm.LoadResourcesSound("SE", "se_jewel2");
        SE_JEWEL2.volume = 0.1f;
        SE_UPGRADE = sm.LoadResourcesSound("SE", "se_upgrade");
        SE_UPGRADE.volume = 0.2f;

        // PAUSE
        SE_WATER1 = sm.LoadResourcesSound("SE", "UI/water1");
        SE_WATER1.volume = 0.4f;

        // START
        SE_START0 = sm.LoadResourcesSound("SE", "UI/se_start");
        SE_START0.volume = 0.4f;
        UI_START = sm.LoadResourcesSound("SE", "UI/ui_start");
        UI_BUTTON = sm.LoadResourcesSound("SE", "UI/ui_button");

        // インサートコイン
        SE_INSERTCOIN = sm.LoadResourcesSound("SE", "se_insertcoin");
        // Takes the 0.3 from the local declared above.
        SE_INSERTCOIN.volume = voice_start0_volume;

        // 自身を参照できるようにしておく
        instance = this;
    }

    // Update
    void Update()
    {
        // The body runs when the scene differs from the one last handled, or when another script
        // has left a non-empty event name. Because sceneName starts empty, the first frame always
        // enters. GameDefines.instance must be non-null here.
        if ((sceneName != SceneManager.GetActiveScene().name) || GameDefines.instance.gEventName != string.Empty)
        {
            sceneName = SceneManager.GetActiveScene().name;
            eventName = GameDefines.instance.gEventName;
            // Clearing the shared field consumes the event, so it is acted on once; the local copy
            // keeps it for the branches below.
            GameDefines.instance.gEventName = string.Empty;

            // ロゴシーン
            if (sceneName == "Title_Logo")
            {
                // On the logo scene the title music is only faded toward 0, never started.
                sm.FadeOutVolume(BGM_TITLE, 0, 0.5f, false);
            }
            // タイトルシーン
            else if (sceneName == "Title")
            {
                // The isPlaying check keeps an event in this scene from restarting music that is
                // already playing.
                if (!BGM_TITLE.isPlaying)
                {
                    sm.Stop("BGM");
                    BGM_TITLE.Play();
                    sm.FadeInVolume(BGM_TITLE, 0.8f, 4, true);
                }

                // A "start" event fades out the current track, and only the Title and Select
                // scenes react to it.
                if (eventName == "start")
                {
                    sm.FadeOutVolume(BGM_TITLE, 0, 1.5f, false);
                }
            }
            // セレクトシーン
            else if (sceneName == "Select")
            {
                if (!BGM_SELECT.isPlaying)
                {
                    sm.Stop("BGM");
                    BGM_SELECT.Play();
                    sm.FadeInVolume(BGM_SELECT, 0.8f, 4, true);
                }

                if (eventName == "start")
                {
                    sm.FadeOutVolume(BGM_SELECT, 0, 1.5f, false);
                }
            }
            // ゲームシーン
            else if (sceneName == "Catcher")
            {
                // Entering Catcher stops any title music still playing.
                if (BGM_TITLE.isPlaying)
                {
                    sm.FadeOutVolume(BGM_TITLE, 0.5f, 1.5f, false);
                    sm.Stop("BGM");
                }

                // eventName is empty when only the scene changed, so arriving in Catcher starts
                // the waiting loop, as "nextcatch" does. The isPlaying check avoids restarting it.
                if (eventName == string.Empty || eventName == "nextcatch")
                {
                    if (!BGM_CATCH_WAITING.isPlaying)
                    {
                        sm.Stop("BGM");
                        BGM_CATCH_WAITING.Play();
                        sm.FadeInVolume(BGM_CATCH_WAITING, 0.3f, 4, true);
                    }
                }

                // Unlike the waiting loop, the event branches below stop the group and play
                // without an isPlaying check, so each such event restarts its track.
                if (eventName == "catching")
                {
                    sm.Stop("BGM");
                    BGM_CATCH_MAIN.Play();
                    sm.FadeInVolume(BGM_CATCH_MAIN, 0.3f, 6, true);
                }
                if (eventName == "catchdown")
                {
                    sm.Stop("BGM");
                    BGM_CATCH_DOWN.Play();
                }
                if (eventName == "catchup")
                {
                    sm.Stop("BGM");
                    BGM_CATCH_UP.Play();
                }
                // "catchmove" plays the same clip as "catchup".
                if (eventName == "catchmove")
                {
                    sm.Stop("BGM");
                    BGM_CATCH_UP.Play();
                }
                if (eventName == "end")
                {
                    sm.Stop("BGM");
                    sm.FadeInVolume(BGM_CATCH_WAITING, 0.5f, 3, true);
                }
            }
            // リザルトシーン
            else if (sceneName == "PrizeList")
            {
                // On the result scene the game-over track starts once and is left running on later
                // events.
                if (!BGM_GAMEOVER.isPlaying)
                {
                    sm.Stop("BGM");
                    BGM_GAMEOVER.Play();
                    sm.FadeInVolume(BGM_GAMEOVER, 0.5f, 4, true);
                }
            }
        }
    }

    // BGMを再生
    public void PlayBGM(GAME_BGM bgm)
    {
        // The group volume is reset to 1.0 first, so a track forced here is not left quiet by an
        // earlier SilentMode or StopMode.
        NormalMode();

        // Each case plays its track only when it is idle, stopping the rest of the BGM group
        // first, so a repeated call with the same value does not restart it.
        switch (bgm)
        {
            case GAME_BGM.TITLE:
                if (!BGM_TITLE.isPlaying)
                {
                    sm.Stop("BGM");
                    BGM_TITLE.Play();
                }
                break;
            case GAME_BGM.GAME:
                if (!BGM_CATCH_MAIN.isPlaying)
                {
                    sm.Stop("BGM");
                    BGM_CATCH_MAIN.Play();
                }
                break;
            case GAME_BGM.GAMEOVER:
                if (!BGM_GAMEOVER.isPlaying)
                {
                    sm.Stop("BGM");
                    BGM_GAMEOVER.Play();
                }
                break;
        }
    }

    // BGMを止める
    public void Stop()
    {
        sm.Stop("BGM");
    }

    // 音量をもどす
    public void NormalMode()
    {
        sm.SetVolume("BGM", 1.0f);
    }

    /// <summary>
    /// Lowers the BGM group to 0.3; NormalMode or PlayBGM brings it back to 1.0.
    /// </summary>
    public void SilentMode()
    {
        sm.SetVolume("BGM", 0.3f);
    }

    /// <summary>
    /// Sets the group volume to 0 without calling Stop on the group.
    /// </summary>
    public void StopMode()
    {
        sm.SetVolume("BGM", 0.0f);
    }

    // START
    public void PlayStart()
    {
        // UI_START and UI_BUTTON are played without the stop step that the other effect methods
        // use.
        UI_START.Play();
    }

    // インサートコイン
    public void PlayInsertCoin()
    {
        SE_INSERTCOIN.Play();
    }

    // ドロップ音
    public void PlayDrop()
    {
        // Stopping first makes a rapid retrigger start the clip from its beginning; the methods
        // below repeat this pattern.
        if (SE_DROP.isPlaying)
        {
            SE_DROP.Stop();
        }

        SE_DROP.Play();
    }

    // ウォーター1音
    public void PlayWater1()
    {
        if (SE_WATER1.isPlaying)
        {
            SE_WATER1.Stop();
        }

        SE_WATER1.Play();
    }

    // ぴよぴよ音
    public void PlayPiyo()
    {
        if (SE_PIYO.isPlaying)
        {
            SE_PIYO.Stop();
        }

        SE_PIYO.Play();
    }

    // ボタン
    public void PlayButton()
    {
        UI_BUTTON.Play();
    }

    // スタート0
    public void PlayStart0()
    {
        if (SE_START0.isPlaying)
        {
            SE_START0.Stop();
        }

        SE_START0.Play();
    }

    // キャッチ音
    public void PlayCatch()
    {
        if (SE_CATCH.isPlaying)
        {
            SE_CATCH.Stop();
        }

        SE_CATCH.Play();
    }

    // キャッチ
    public void PlayCatched()
    {
        if (SE_CATCHED.isPlaying)
        {
            SE_CATCHED.Stop();
        }

        SE_CATCHED.Play();
    }

    // ジュエル
    public void PlayJewel()
    {
        if (SE_JEWEL.isPlaying)
        {
            SE_JEWEL.Stop();
        }

        SE_JEWEL.Play();
    }

    // ジュエル
    public void PlayJewel2()
    {
        // Uses the second jewel clip, loaded at volume 0.1.
        if (SE_JEWEL2.isPlaying)
        {
            SE_JEWEL2.Stop();
        }

        SE_JEWEL2.Play();
    }

    // アップグレード
    public void PlayUpgrade()
    {
        if (SE_UPGRADE.isPlaying)
        {
            SE_UPGRADE.Stop();
        }

        SE_UPGRADE.Play();
    }
}
