/*
 * Centralises the game's audio on three AudioSources: a looping music track, a looping footstep
 * track and one shared source for one-shot effects. Volumes are read from DataGame each time
 * something starts, so a changed setting reaches music that is already playing only through
 * setVolumeMusicGame, and reaches the footsteps only on their next start. Other scripts reach the
 * component through the static instance, which the first copy to wake claims.
 */
using UnityEngine;

// Plays the music, the one-shot effects and the footstep loop at the saved volumes
// (DATA_MUSIC, DATA_SOUND). Lives in GameHome and survives into GamePlay.
public class SoundControl : MonoBehaviour
{
    /// <summary>
    /// Null until the first SoundControl runs Awake, so a caller that runs earlier finds no
    /// instance to use.
    /// </summary>
    public static SoundControl instance;

    public AudioSource audioMusic;
    public AudioSource audioFX;
    public AudioSource audioFootStep;

    public AudioClip clipMusicGame;
    public AudioClip clipFootStep;
    public AudioClip clipButtonClick;
    public AudioClip clipRotateSpin;
    public AudioClip clipReward;
    public AudioClip clipSkill1;
    public AudioClip clipSkill2;
    public AudioClip clipSkill3;
    public AudioClip clipSwordAttack1;
    public AudioClip clipSwordAttack2;
    public AudioClip clipSwordAttack3;
    public AudioClip clipSwordAttack4;
    public AudioClip clipMonsterDie;
    public AudioClip clipStartWave;
    public AudioClip clipTimeTichTac;
    public AudioClip clipImpactGift;
    public AudioClip clipImpactTower;
    public AudioClip clipTowerDestroy;
    public AudioClip clipPanelLoseShow;
    public AudioClip clipHurt;
    public AudioClip clipLevelUp;
    public AudioClip clipCollectHP;
    public AudioClip clipCollectCritialDmg;
    public AudioClip clipCollectExp;
    public AudioClip clipCollectShield;
    public AudioClip clipCollectX2Dmg;
    public AudioClip clipCollectCoin;

    void Awake()
    {
        // The first instance survives scene loads; a later copy destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
                Destroy(this.gameObject);
        }
    }

    public void playMusicGame()
    {
        // Replaces whatever clip the music source held, so a call while music plays restarts the
        // track from its beginning.
        audioMusic.clip = clipMusicGame;
        audioMusic.loop = true;
        audioMusic.volume = DataGame.getF("DATA_MUSIC");
        audioMusic.Play();
    }

    public void stopMusicGame()
    {
        audioMusic.Stop();
    }

    /// <summary>
    /// Only the music source is updated here; effects read DATA_SOUND on every call, but a footstep
    /// loop that is already running keeps the volume it started with.
    /// </summary>
    public void setVolumeMusicGame()
    {
        audioMusic.volume = DataGame.getF("DATA_MUSIC");
    }

    public void playLoopFootStep()
    {
        // Calling this again while the loop runs restarts the footstep clip from its start,
        // because Play restarts the source.
        audioFootStep.clip = clipFootStep;
        audioFootStep.loop = true;
        audioFootStep.volume = DataGame.getF("DATA_SOUND");
        audioFootStep.Play();
    }

    public void StopLoopFootStep()
    {
        audioFootStep.Stop();
    }

    // Each effect plays its clip once at the saved sound volume.
    void playFX(AudioClip clip)
    {
        // PlayOneShot multiplies its scale by the source's own volume, so an effect sounds at
        // audioFX.volume times DATA_SOUND; for example, 0.8 and 0.5 give 0.4. Shots that overlap
        // play together rather than cutting each other off.
        audioFX.PlayOneShot(clip, DataGame.getF("DATA_SOUND"));
    }

    public void playFXButtonClick() { playFX(clipButtonClick); }
    public void playFXRotateSpin() { playFX(clipRotateSpin); }
    public void playFXReward() { playFX(clipReward); }
    public void playFXSkill1() { playFX(clipSkill1); }
    public void playFXSkill2() { playFX(clipSkill2); }
    public void playFXSkill3() { playFX(clipSkill3); }
    public void playFXSwordAttack1() { playFX(clipSwordAttack1); }
    public void playFXSwordAttack2() { playFX(clipSwordAttack2); }
    public void playFXSwordAttack3() { playFX(clipSwordAttack3); }
    public void playFXSwordAttack4() { playFX(clipSwordAttack4); }
    public void playFXMonsterDie() { playFX(clipMonsterDie); }
    public void playFXStartWave() { playFX(clipStartWave); }
    public void playFXTimeTichTac() { playFX(clipTimeTichTac); }
    public void playFXImpactGift() { playFX(clipImpactGift); }
    public void playFXImpactTower() { playFX(clipImpactTower); }
    public void playFXTowerDestroy() { playFX(clipTowerDestroy); }
    public void playFXPanelLoseShow() { playFX(clipPanelLoseShow); }
    public void playFXHurt() { playFX(clipHurt); }
    public void playFXLevelUp() { playFX(clipLevelUp); }
    public void playFXCollectHP() { playFX(clipCollectHP); }
    public void playFXCollectCritialDmg() { playFX(clipCollectCritialDmg); }
    public void playFXCollectExp() { playFX(clipCollectExp); }
    public void playFXCollectShield() { playFX(clipCollectShield); }
    public void playFXCollectX2Dmg() { playFX(clipCollectX2Dmg); }
    public void playFXCollectCoin() { playFX(clipCollectCoin); }
}
