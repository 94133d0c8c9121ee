/*
 * Checks the menus, settings, cutscene flag and data assets by building each scene's objects in
 * code, wiring their fields with chained SetField calls and driving them through the SceneTest
 * helpers instead of the running engine. Scenes are compared by build index; as the tests use
 * them, 2 is the main menu, 3 the first level, 13 the end screen, and 14 and 15 the settings and
 * help screens. Each test creates its own ScriptableObject assets, so values set in one test do
 * not reach another.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void NewGameLoadsTheFirstLevel()
    {
        // Starting from the main menu at index 2 makes the assertion show a real jump to index 3,
        // not a scene that was already loaded.
        SceneManager.LoadScene(2);
        Make("Menu").AddComponent<NewGame>().StartNewGame();
        Assert.Equal(3, ActiveScene);
    }

    [Fact]
    public void QuitIsAnsweredByEmptyingTheKeysAndResettingSpawnAndCutscene()
    {
        KeyListSO keys = ScriptableObject.CreateInstance<KeyListSO>();
        keys.AddKey(KeyListSO.KeyName.Level_1_Key);
        keys.AddKey(KeyListSO.KeyName.Level_2_Key);
        PlayerVectorValuesSO spawn = ScriptableObject.CreateInstance<PlayerVectorValuesSO>();
        spawn.playerVector = new Vector2(3f, 4f);
        TimelineDataSO timeline = ScriptableObject.CreateInstance<TimelineDataSO>();
        timeline.alreadyPlay = 1;
        GameObject key = Make("Key");
        key.AddComponent<KeyBehavior>().SetField("list", keys);
        GameObject door = Make("Door");
        door.AddComponent<SceneTransition>().vectorStorage = spawn;
        door.AddComponent<TimelineSystem>().SetField("timelineData", timeline);
        // The handler plays the engine's part by delivering OnApplicationQuit to the key and the
        // door when Quit raises Application.quitting. It is removed right after, because the event
        // is static and would otherwise fire in later tests.
        System.Action answer = () => Frame("OnApplicationQuit", key, door);
        Application.quitting += answer;

        Make("Menu").AddComponent<QuitGame>().Quit();
        Application.quitting -= answer;

        // Two held keys, a (3, 4) spawn point and a played cutscene must all return to empty or
        // zero.
        Assert.Empty(keys.keyList);
        Assert.Equal(Vector2.zero, spawn.playerVector);
        Assert.Equal(0, timeline.alreadyPlay);
    }

    [Fact]
    public void EndScreenReturnsToTheMainMenuOnALeftMouseRelease()
    {
        SceneManager.LoadScene(13);
        GameObject screen = Make("End");
        screen.AddComponent<EndGame>();

        // A frame with no release must keep scene 13 loaded. A release of button 1 must also be
        // ignored, and only a release of button 0, the left button, loads the menu at index 2.
        Frame("Update", screen);
        Assert.Equal(13, ActiveScene);
        Input.ReleaseMouseButton(1);
        Frame("Update", screen);
        Assert.Equal(13, ActiveScene);
        Input.ReleaseMouseButton(0);
        Frame("Update", screen);
        Assert.Equal(2, ActiveScene);
    }

    [Fact]
    public void SettingsAndHelpRememberTheSceneAndApplyTheSavedValues()
    {
        SettingDataSO settings = ScriptableObject.CreateInstance<SettingDataSO>();
        Light2D light = Make("Light").AddComponent<Light2D>();
        GameObject menu = Make("Settings");
        SettingSystem system = menu.AddComponent<SettingSystem>().SetField("settingData", settings).SetField("brightness", light);
        // Start runs while index 0 is active, and the scene only switches to 3 afterwards.
        // Returning to 3 below therefore shows that GoToSetting, not Start, records the scene to
        // go back to.
        Frame("Start", menu);
        SceneManager.LoadScene(3);

        system.GoToSetting();
        Assert.Equal(14, ActiveScene);
        system.GoToHelp();
        Assert.Equal(15, ActiveScene);
        // Help goes back to settings at 14, while BackToPreviousScene skips both menu screens and
        // returns to the remembered index 3.
        system.BackToSetting();
        Assert.Equal(14, ActiveScene);
        system.BackToPreviousScene();
        Assert.Equal(3, ActiveScene);

        // Values changed in the asset after Start reach the light and the global AudioListener
        // volume on the next Update.
        settings.brightness = 0.7f;
        settings.musicVollume = 0.1f;
        Frame("Update", menu);
        Assert.Equal(0.7f, light.intensity);
        Assert.Equal(0.1f, AudioListener.volume);
    }

    [Fact]
    public void BrightnessSliderShowsTheSavedValueAndSetsTheLight()
    {
        SettingDataSO settings = ScriptableObject.CreateInstance<SettingDataSO>();
        Slider slider = Make("Slider").AddComponent<Slider>();
        Light2D light = Make("Light").AddComponent<Light2D>();
        GameObject screen = Make("Brightness");
        BrightnessSetting setting = screen.AddComponent<BrightnessSetting>()
            .SetField("brightnessSlider", slider).SetField("brightness", light).SetField("settingData", settings);

        Frame("Start", screen);
        // 0.2 is the asset's default brightness, as
        // DataAssetsStartFromTheirDefaultsAndHealOnUnload also checks.
        Assert.Equal(0.2f, slider.value);

        slider.value = 0.9f;
        // BrightnessValueUpdate copies the slider's 0.9 into both the light and the asset, so the
        // choice is kept in the asset.
        setting.BrightnessValueUpdate();
        Assert.Equal(0.9f, light.intensity);
        Assert.Equal(0.9f, settings.brightness);
    }

    [Fact]
    public void MusicSliderShowsTheSavedValueAndSetsTheVolume()
    {
        SettingDataSO settings = ScriptableObject.CreateInstance<SettingDataSO>();
        Slider slider = Make("Slider").AddComponent<Slider>();
        AudioSource music = Make("Music").AddComponent<AudioSource>();
        GameObject screen = Make("Music");
        MusicSetting setting = screen.AddComponent<MusicSetting>()
            .SetField("musicSlider", slider).SetField("settingData", settings).SetField("musicSource", music);

        Frame("Start", screen);
        // 0.4 is the asset's default music volume.
        Assert.Equal(0.4f, slider.value);

        slider.value = 0.6f;
        // MusicValueUpdate sets this AudioSource's own volume, while SettingSystem's Update sets
        // the global AudioListener volume from the same asset field.
        setting.MusicValueUpdate();
        Assert.Equal(0.6f, music.volume);
        Assert.Equal(0.6f, settings.musicVollume);
    }

    [Fact]
    public void IntroCutscenePlaysOncePerSession()
    {
        TimelineDataSO timeline = ScriptableObject.CreateInstance<TimelineDataSO>();
        PlayableDirector director = Make("Director").AddComponent<PlayableDirector>();
        // The director starts inactive, so activeSelf turning true after Start shows
        // TimelineSystem enabling it for a cutscene not yet played.
        director.gameObject.SetActive(false);
        GameObject scene = Make("Timeline");
        scene.AddComponent<TimelineSystem>().SetField("timelineData", timeline).SetField("director", director);

        Frame("Start", scene);
        Assert.True(director.gameObject.activeSelf);
        // alreadyPlay stays 0 while the director has not been played and becomes 1 on the first
        // Update after Play. A second Start then leaves the director inactive, until
        // OnApplicationQuit resets the flag to 0.
        Frame("Update", scene);
        Assert.Equal(0, timeline.alreadyPlay);
        director.Play();
        Frame("Update", scene);
        Assert.Equal(1, timeline.alreadyPlay);

        Frame("Start", scene);
        Assert.False(director.gameObject.activeSelf);
        Frame("OnApplicationQuit", scene);
        Assert.Equal(0, timeline.alreadyPlay);
    }

    [Fact]
    public void DataAssetsStartFromTheirDefaultsAndHealOnUnload()
    {
        PlayerDataSO player = ScriptableObject.CreateInstance<PlayerDataSO>();
        // Freshly created assets carry their field initialisers: a fixed player name, speed 3,
        // sanity 100, health and maxHealth 100, and status 1.
        Assert.Equal(("Sebastian Castellanos", 3f, 100f, 100, 100, 1),
            (player.playerName, player.moveSpeed, player.sanity, player.health, player.maxHealth, player.status));
        EnemyDataSO enemy = ScriptableObject.CreateInstance<EnemyDataSO>();
        Assert.Equal(("Enemy", 10, 1f, 1), (enemy.enemyName, enemy.inflictDamage, enemy.moveSpeed, enemy.status));
        SettingDataSO settings = ScriptableObject.CreateInstance<SettingDataSO>();
        Assert.Equal((0.2f, 0.4f), (settings.brightness, settings.musicVollume));
        Assert.Empty(ScriptableObject.CreateInstance<KeyListSO>().keyList);

        // Destroy restores health and sanity to 100 and enemyHealth from 7 to 100. moveSpeed keeps
        // the 5 set here, so only health and sanity are reset on unload.
        player.health = 5;
        player.sanity = 0f;
        player.moveSpeed = 5f;
        enemy.enemyHealth = 7;
        Object.Destroy(player);
        Object.Destroy(enemy);
        Assert.Equal((100, 100f, 5f), (player.health, player.sanity, player.moveSpeed));
        Assert.Equal(100, enemy.enemyHealth);
    }
}
