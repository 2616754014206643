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
        float VOLUME = getButtonVolume();
        O1106.O1128(snd,VOLUME);
    }

    public static void setMusicVolume(float volume){
        AudioSource source = getMusicSource();
        source.volume = volume;
    }


    public static AudioSource getMusicSource(){
        AudioSource source = O1106.O1135();
        return source;
    }

    public static void play_effect(string id){
        float VOLUME = getEffectVolume();
        O1106.O1123(id,VOLUME);
    }

    public static void play_with_volume(string id,float theVolume){
        theVolume *= NEW_STATIC_VOLUME_RATIO;
        O1106.O1123(id,theVolume);
    }

    public static AudioSource play_sound(string id){
        AudioSource source = O1106.O1121(id);
        return source;
    }

    public static void play_button(){
        play_effect("snd_button");
    }

    public static void play_wrong(){
        play_effect("snd_wrong");
    }
}
