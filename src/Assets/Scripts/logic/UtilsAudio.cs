using UnityEngine;

public class UtilsAudio{
    public static float NEW_STATIC_VOLUME_RATIO;
    public static float VOLUME_BUTTON;
    public static float VOLUME_WIN_EFFECT;
    public static float VOLUME_DEAL_WAVE;
    
    public UtilsAudio() {
    }

    public static float getVolumeRatio(){
        return NEW_STATIC_VOLUME_RATIO;
    }

    public static float getButtonVolume(){
        return VOLUME_BUTTON * NEW_STATIC_VOLUME_RATIO;
    }

    public static float getEffectVolume(){
        return VOLUME_WIN_EFFECT * NEW_STATIC_VOLUME_RATIO;
    }

    public static float getDealVolume(){
        return VOLUME_DEAL_WAVE * NEW_STATIC_VOLUME_RATIO;
    }

    public static void play_button_sound(string snd){
        float volume = getButtonVolume();
        FSoundManager.PlayMusic(snd,volume);
    }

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
        theVolume *= NEW_STATIC_VOLUME_RATIO;
        FSoundManager.PlaySound(id,theVolume);
    }

    public static AudioSource play_sound(string id){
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
