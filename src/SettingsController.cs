/*
 * Drives a settings screen. On Start it drops each receiver whose enable flag is false, loads
 * stored values through PrefsKeysMain and pushes them into the remaining SettingsGUIReceiverParent
 * objects. On exit it reads each receiver's floatValue back into its fields, writes the volumes,
 * quality and replays flag to PrefsKeysMain, applies them, and then loads the main menu scene. The
 * static applySettingsFromPrefs applies the stored settings once per run, guarded by a static
 * flag, and needs no screen instance.
 */
using UnityEngine;

public class SettingsController : MonoBehaviour 
{   
    public bool GameSoundEnabled = true;
    public bool GameMusicEnabled = true;
    public bool GameQualityEnabled = true;
    public bool GameSensitivityEnabled = true;
    public bool GameEveryplayEnabled = true;
    public SettingsGUIReceiverParent GameSound;
    public SettingsGUIReceiverParent GameMusic;
    public SettingsGUIReceiverParent GameQuality;
    public SettingsGUIReceiverParent GameSensitivity;
    public SettingsGUIReceiverParent GameEveryplay;
    public float SoundVolume = 1.0f;
    public float MusicVolume = 1.0f;
    public int Quality = 0;
    public float Sensitivity = 0.5f;
    public int EveryPlay = 0; 

    /// <summary>
    /// Shared by all instances and by the static calls. Once set it stays true, so later
    /// applySettingsFromPrefs calls do nothing.
    /// </summary>
    static bool isInited = false;

    void Start()
    {
        Debug.Log("nova--设置界面SettingsController--Start");

        // Nulling a disabled receiver here makes every later null check skip it, so neither init
        // nor readSettings touches it.
        if (GameSoundEnabled == false)
        {
            GameSound = null;
        }
        if (GameMusicEnabled == false)
        {
            GameMusic = null;
        }
        if (GameQualityEnabled == false)
        {
            GameQuality = null;
        }
        if (GameSensitivityEnabled == false)
        {
            GameSensitivity = null;
        }
        if (GameEveryplayEnabled == false)
        {
            GameEveryplay = null;
        }

        // Must run before the init calls so the receivers show the stored values rather than the
        // inspector defaults.
        loadSettings();

        if (GameSound != null)
        {
            GameSound.init(SoundVolume);
        }
        if (GameMusic != null)
        {
            GameMusic.init(MusicVolume);
        }
        if (GameQuality != null)
        {
            GameQuality.init(Quality);
        }
        if (GameSensitivity != null)
        {
            GameSensitivity.init(Sensitivity);
        }
        if (GameEveryplay != null)
        {
            GameEveryplay.init(EveryPlay);
        }
    }

    void readSettings()
    {
        if (GameSound != null)
        {
            SoundVolume = GameSound.floatValue;
        }
        if (GameMusic != null)
        {
            MusicVolume = GameMusic.floatValue;
        }
        if (GameQuality != null)
        {
            // Checkbox and quality receivers report through the same float. The cast truncates, so
            // 1.0 becomes 1 and 0.0 becomes 0.
            Quality = (int)GameQuality.floatValue;
        }
        if (GameSensitivity != null)
        {
            Sensitivity = GameSensitivity.floatValue;
        }
        if (GameEveryplay != null)
        {
            EveryPlay = (int)GameEveryplay.floatValue;
        }
    }

    void loadSettings()
    {
        MusicVolume = PrefsKeysMain.getMusicVolume(1.0f);
        SoundVolume = PrefsKeysMain.getSoundVolume(1.0f);
        Quality = PrefsKeysMain.getQuality(0);

        // The stored boolean is mapped to 1 or 0 because the receiver is initialised through the
        // int overload.
        if (PrefsKeysMain.getReplaysOn() == true)
        {
            EveryPlay = 1;
        }
        else
        {
            EveryPlay = 0;
        }
    }

    void saveSettings()
    {
        PrefsKeysMain.setMusicVolume(MusicVolume);
        PrefsKeysMain.setSoundVolume(SoundVolume);
        PrefsKeysMain.setQuality(Quality);

        // Any value other than 1 counts as off, so an EveryPlay of 2 stores false.
        if (EveryPlay == 1)
        {
            PrefsKeysMain.setReplaysOn(true);
        }
        else
        {
            PrefsKeysMain.setReplaysOn(false);
        }

        applySettings(MusicVolume, SoundVolume, Quality, (EveryPlay == 1));
    }

    public static void applySettings(float musicVolume_, float soundVolume_, int qualityLevel_, bool enableEveryplay_)
    {
        // Sound effects are muted only when the sound volume is exactly zero; a value such as 0.01
        // leaves them unmuted.
        SoundManager.MuteSFX(soundVolume_ == 0.0f);
        QualitySettings.SetQualityLevel(qualityLevel_);
        PrefsKeysMain.setReplaysOn(enableEveryplay_);
    }

    public static void applySettingsFromPrefs()
    {
        if (isInited == false)
        {
            applySettings(PrefsKeysMain.getMusicVolume(1.0f),
                          PrefsKeysMain.getSoundVolume(1.0f),
                          PrefsKeysMain.getQuality(0),
                          PrefsKeysMain.getReplaysOn(false));
            isInited = true;
        }
    }

    /// <summary>
    /// Order matters: readSettings must copy the UI values into the fields before saveSettings
    /// persists them, and the scene load comes last.
    /// </summary>
    public void exit()
    {
        readSettings();
        saveSettings();
        Application.LoadLevel(SceneManager.mainMenu);
    }
}
