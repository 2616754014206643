/*
 * Static audio helpers that scale per-category volumes (ambient, effects, ball bounce) by a master
 * ratio before passing sounds to FSoundManager. The static volume fields start at 0, and nothing
 * here assigns them.
 */
using UnityEngine;

public class UtilsAudio{
    public static float MAIN_VOLUME_RATIO;
    public static float VOLUME_AMBIENT;
    public static float VOLUME_EFFECTS;
    public static float VOLUME_BALL_BOUNCE;
    
    public UtilsAudio() {
    }

    public static float getVolumeRatio(){
        return MAIN_VOLUME_RATIO;
    }

    public static float getAmbientVolume(){
        // For example, ambient 0.5 and master 0.8 give 0.4.
        return VOLUME_AMBIENT * MAIN_VOLUME_RATIO;
    }

    public static float getEffectVolume(){
        return VOLUME_EFFECTS * MAIN_VOLUME_RATIO;
    }

    public static float getBallBounceVolume(){
        return VOLUME_BALL_BOUNCE * MAIN_VOLUME_RATIO;
    }

    public static void play_ambient(string snd){
        float volume = getAmbientVolume();
        FSoundManager.PlayMusic(snd,volume);
    }

    /// <summary>
    /// Sets the music source volume as given, without applying MAIN_VOLUME_RATIO.
    /// </summary>
    public static void setMusicVolume(float volume){
        AudioSource source = getMusicSource();
        source.volume = volume;
    }


    public static AudioSource getMusicSource(){
        AudioSource source = FSoundManager.GetMusicSource();
        return source;
    }

    public static void play_effect(string id){
        float volume = getEffectVolume();
        FSoundManager.PlaySound(id,volume);
    }

    public static void play_with_volume(string id,float theVolume){
        // The caller's volume is scaled by the master ratio only, not by the effects volume.
        theVolume *= MAIN_VOLUME_RATIO;
        FSoundManager.PlaySound(id,theVolume);
    }

    public static AudioSource play_sound(string id){
        // Plays without passing a volume, so neither ratio is applied.
        AudioSource source = FSoundManager.PlaySound(id);
        return source;
    }

    public static void play_button(){
        play_effect("snd_button");
    }

    public static void play_wrong(){
        play_effect("snd_wrong");
    }
}
