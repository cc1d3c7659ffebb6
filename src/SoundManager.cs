using System.Collections.Generic;
using UnityEngine;
using System;
public partial class SoundManager : Singleton<SoundManager>
{
    /// <summary>
    /// This counts the looping harmony clips that were started. It is static, so it is shared by
    /// every SoundManager instance.
    /// </summary>
    private static int maxSoundCount = 0;
    Dictionary<string, string> soundDic = null;
    Dictionary<string, AudioClip> audioDic = null;
    AudioSource[] AudioSourceList;

    /// <summary>
    /// -1 means the mode has not been chosen yet. It is worked out once on the first looping
    /// background call and then cached.
    /// </summary>
    private int m_AssetBundMode = -1;

    /// <summary>
    /// GetBoolean
    /// </summary>
    private bool GetBoolean(string whichOne)
    {
        // noList.Length is read before the null check, so a null list throws before the check is
        // reached.
        string[] noList = Singleton<GameManager>.GetInstance().GetMusicNoList();
        int rightIndex = 0;
        int maxValue = noList.Length;
        bool isExist = false;

        if (noList != null)
        {
            for (int i = 0; i < noList.Length; i++)
            {
                if (noList[i].CompareTo(whichOne) == 0)
                {
                    isExist = true;
                    break;
                }
            }
        }
        return isExist;
    }



    /// <summary>
    /// Rebuilding both dictionaries drops every mapping in soundDic, leaving it empty. Every
    /// generic event overload then does nothing until soundDic is filled again.
    /// </summary>
    public void ReloadClips()
    {
        soundDic = new Dictionary<string, string>();

        audioDic = new Dictionary<string, AudioClip>();

        AudioClip[] audios = Resources.LoadAll<AudioClip>("AudioClip");

        for (int i = 0; i < audios.Length; i++)
        {
            try
            {
                // Clips that share a name make Add throw. The error is logged, the first clip
                // wins, and loading goes on.
                audioDic.Add(audios[i].name, audios[i]);
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        // The AudioSource order sets the roles. Index 0 is background music, and 1 and 2 are the
        // effect channels. At least three sources must be found on this object or its parents.
        AudioSourceList = this.transform.GetComponentsInParent<AudioSource>();
    }

    public void StopSound(string soundName)
    {
        if (audioDic.ContainsKey(soundName))
        {

            // A channel is stopped only if it is playing the named clip right now. Channels that
            // are paused or playing other clips are left alone.
            if (AudioSourceList[1].isPlaying)
                if (AudioSourceList[1].clip == audioDic[soundName])
                {
                    AudioSourceList[1].Stop();
                    AudioSourceList[1].clip = null;
                }

            if (AudioSourceList[2].isPlaying)
                if (AudioSourceList[2].clip == audioDic[soundName])
                {
                    AudioSourceList[2].Stop();
                    AudioSourceList[2].clip = null;
                }
        }

    }

    public void stopSoundByName(string soundName)
    {
        if (audioDic.ContainsKey(soundName))
        {

            if (AudioSourceList[1].isPlaying)
                if (AudioSourceList[1].clip == audioDic[soundName])
                {
                    AudioSourceList[1].Stop();
                    AudioSourceList[1].clip = null;
                }

            if (AudioSourceList[2].isPlaying)
                if (AudioSourceList[2].clip == audioDic[soundName])
                {
                    AudioSourceList[2].Stop();
                    AudioSourceList[2].clip = null;
                }
        }

    }

    public void StopSound<T>(T eventType)
    {
        string eventName = eventType.ToString();
        if (soundDic.ContainsKey(eventName))
        {
            StopSound(soundDic[eventName]);
        }
    }

    public void playSoundOnSource(AudioSource source, string soundName)
    {
        // A stored value of 0 means sound effects are enabled. Any other value skips playback
        // entirely, so the mute assignment below always ends up false.
        int mute = PlayerPrefs.GetInt(mr.wt, 0);
        if (mute == 0)
        {
            if (audioDic.ContainsKey(soundName))
            {
                source.clip = audioDic[soundName];
                source.loop = false;
                source.mute = mute > 0 ? true : false;
                source.Play();
            }
            else
            {
                Debug.LogError("soundName : " + soundName + " is not exist !!!");
            }
        }
    }

    public void playSoundWithSource(AudioSource source, string soundName)
    {
        int mute = PlayerPrefs.GetInt(mr.wt, 0);
        if (mute == 0)
        {
            if (audioDic.ContainsKey(soundName))
            {
                source.clip = audioDic[soundName];
                source.loop = false;
                source.mute = mute > 0 ? true : false;
                source.Play();
            }
            else
            {
                Debug.LogError("soundName : " + soundName + " is not exist !!!");
            }
        }
    }

    public bool IsBgPlaying()
    {
        return AudioSourceList[0].isPlaying;
    }

    public bool isBackgroundMusicPlaying()
    {
        return AudioSourceList[0].isPlaying;
    }

    public void SetPause()
    {
        AudioSourceList[0].Pause();
    }

    public void pauseBackground()
    {
        AudioSourceList[0].Pause();
    }

    public void SetResume()
    {
        AudioSourceList[0].UnPause();
    }

    public void resumeBackground()
    {
        AudioSourceList[0].UnPause();
    }

    public void StopBackground()
    {
        AudioSourceList[0].Stop();
    }

    public void stopBgMusic()
    {
        AudioSourceList[0].Stop();
    }

    public void Init()
    {
        soundDic = new Dictionary<string, string>();

        audioDic = new Dictionary<string, AudioClip>();

        AudioClip[] audios = Resources.LoadAll<AudioClip>("AudioClip");

        for (int i = 0; i < audios.Length; i++)
        {
            try
            {
                audioDic.Add(audios[i].name, audios[i]);
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }


        AudioSourceList = this.transform.GetComponentsInParent<AudioSource>();
    }

    public void playSoundBasedOnVolume<T>(T eventType)
    {
        string eventName = eventType.ToString();
        if (soundDic.ContainsKey(eventName))
        {
            playSoundBasedOnVolume(soundDic[eventName]);
        }
    }

    public void playHarmonyAudio<T>(T eventType)
    {
        string eventName = eventType.ToString();
        if (soundDic.ContainsKey(eventName))
        {
            playHarmonyAudio(soundDic[eventName]);
        }
    }

    /// <summary>
    /// 播放循环背景音乐带随机性
    /// </summary>
    public void playLoopBackgroundingEffectSoundRandom(string bgName, bool random = false)
    {
        AudioClip clip = null;
        if (m_AssetBundMode == -1)
        {
            string identifier = Application.identifier;
            m_AssetBundMode = 1;
            if (Singleton<LoginManager>.GetInstance().isOppoId())
            {
                m_AssetBundMode = 0;
            }
        }
        // The clip picked by LoginManager is used only in mode 0 or in the Windows editor. Passing
        // random=true forces the named clip instead.
        if (m_AssetBundMode == 0 || Application.platform == RuntimePlatform.WindowsEditor)
        {
            clip = random ? null : Singleton<LoginManager>.GetInstance().GetRandBgm();
        }
        int mute = PlayerPrefs.GetInt(mr.wu, 0);
        if (clip != null)
        {
            AudioSourceList[0].clip = clip;
            AudioSourceList[0].loop = true;
            // Music is still started when the music setting is nonzero, but it is muted. This way
            // the track keeps advancing and can be unmuted later.
            AudioSourceList[0].mute = mute == 0 ? false : true;
            AudioSourceList[0].Play();
        }
        else
        {
            // If the dictionary is null, Init or ReloadClips has not run, and the call returns
            // quietly.
            if (audioDic == null)
            {
                return;
            }
            if (audioDic.ContainsKey(bgName))
            {
                AudioSourceList[0].clip = audioDic[bgName];
                AudioSourceList[0].loop = true;
                AudioSourceList[0].mute = mute == 0 ? false : true;
                AudioSourceList[0].Play();
            }
            else
            {
                Debug.LogError("bgName : " + bgName + " is not exist !!!");
            }
        }
    }

    /// <summary>
    /// 获取背景音乐播放的声音
    /// </summary>
    public void getBgAudioName()
    {
        int mute = PlayerPrefs.GetInt(mr.wu, 0);
        AudioSourceList[0].mute = mute == 0 ? false : true;
    }

    /// <summary>
    /// Reapplies the stored music setting to the background channel after the player changes it.
    /// </summary>
    public void refreshBgMute()
    {
        int mute = PlayerPrefs.GetInt(mr.wu, 0);
        AudioSourceList[0].mute = mute == 0 ? false : true;
    }

    public void playSoundHarmony(string soundName)
    {
        int mute = PlayerPrefs.GetInt(mr.wt, 0);
        if (mute == 0)
        {
            if (audioDic.ContainsKey(soundName))
            {
                // Channel 1 is used when it is free. Otherwise channel 2 is overwritten even if it
                // is busy, so a third overlapping effect cuts off the second.
                if (!AudioSourceList[1].isPlaying)
                {
                    AudioSourceList[1].clip = audioDic[soundName];
                    AudioSourceList[1].loop = false;
                    AudioSourceList[1].mute = mute > 0 ? true : false;
                    AudioSourceList[1].Play();
                }
                else
                {
                    AudioSourceList[2].clip = audioDic[soundName];
                    AudioSourceList[2].loop = false;
                    AudioSourceList[2].mute = mute > 0 ? true : false;
                    AudioSourceList[2].Play();
                }
            }
            else
            {
                Debug.LogError("soundName : " + soundName + " is not exist !!!");
            }
        }
    }




    public void playBackgroundMusic(string bgName)
    {
        if (string.IsNullOrEmpty(bgName))
        {
            return;
        }
        if (!audioDic.ContainsKey(bgName))
        {
            return;
        }
        // Asking for the track already loaded does nothing, so the music is not restarted.
        if (AudioSourceList[0].clip != audioDic[bgName])
        {
            bool isPlaying = AudioSourceList[0].isPlaying;
            int mute = PlayerPrefs.GetInt(mr.wu, 0);

            AudioSourceList[0].clip = audioDic[bgName];
            AudioSourceList[0].loop = true;
            AudioSourceList[0].mute = mute == 0 ? false : true;
            // Play() then restores the earlier state. If music was paused or stopped, the new
            // track is loaded but left paused at the start.
            AudioSourceList[0].Play();
            if (isPlaying)
            {
                AudioSourceList[0].UnPause();
            }
            else
            {
                AudioSourceList[0].Pause();
            }
        }
        else
        {

        }
    }

    public void stopHarmonyAudio()
    {
        maxSoundCount = 0;

        AudioSourceList[1].Stop();
        AudioSourceList[1].clip = null;
        AudioSourceList[1].loop = false;

        AudioSourceList[2].Stop();
        AudioSourceList[2].clip = null;
        AudioSourceList[2].loop = false;
    }

    private void playerStandardAudio()
    {
    }

    void OnDestroy()
    {

    }

    internal void playLoopBackgroundingEffectSound<T>(T eventType, bool random = false)
    {
        string eventName = eventType.ToString();
        if (soundDic.ContainsKey(eventName))
        {
            playLoopBackgroundingEffectSound(soundDic[eventName], random);
        }
    }

    /// <summary>
    /// Maps every name of the enum type to the clip name the game's sound table gives for its value,
    /// so the generic overloads can play the enum's keys. removeDicSound undoes it.
    /// </summary>
    internal void addDicSound(mr.a game, Type type)
    {
        foreach (var item in Enum.GetValues(type))
        {
            soundDic[item.ToString()] = Singleton<LocManager>.GetInstance().GetSoundName(game, Convert.ToInt32(item));
        }
    }

    /// <summary>
    /// Every name in the enum type is treated as a soundDic key. Matching clips are also removed
    /// from audioDic, so later calls by clip name fail too. Exceptions are logged and the rest of
    /// the enum is skipped.
    /// </summary>
    internal void removeDicSound(mr.a game, Type type)
    {
        try
        {
            Array enumArray = Enum.GetValues(type);
            foreach (var item in enumArray)
            {
                var key2Remove = item.ToString();
                if (soundDic.ContainsKey(key2Remove))
                {
                    var value2Remove = soundDic[key2Remove];
                    if (audioDic.ContainsKey(value2Remove))
                    {
                        audioDic.Remove(value2Remove);
                    }
                    soundDic.Remove(key2Remove);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }
    internal void removeSoundsOfType(mr.a game, Type type)
    {
        try
        {
            Array enumArray = Enum.GetValues(type);
            foreach (var item in enumArray)
            {
                var key2Remove = item.ToString();
                if (soundDic.ContainsKey(key2Remove))
                {
                    var value2Remove = soundDic[key2Remove];
                    if (audioDic.ContainsKey(value2Remove))
                    {
                        audioDic.Remove(value2Remove);
                    }
                    soundDic.Remove(key2Remove);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    public void playBackgroundMusic<T>(T eventType)
    {
        string eventName = eventType.ToString();
        if (soundDic.ContainsKey(eventName))
        {
            playBackgroundMusic(soundDic[eventName]);
        }
    }

    /// <summary>
    /// 播放循环背景音乐
    /// </summary>
    public void playLoopBackgroundingEffectSound(string bgName, bool random = false)
    {
        AudioClip clip = null;
        if (m_AssetBundMode == -1)
        {
            string identifier = Application.identifier;
            m_AssetBundMode = 1;
            if (Singleton<LoginManager>.GetInstance().isOppoId())
            {
                m_AssetBundMode = 0;
            }
        }
        if (m_AssetBundMode == 0 || Application.platform == RuntimePlatform.WindowsEditor)
        {
            clip = random ? null : Singleton<LoginManager>.GetInstance().GetRandBgm();
        }
        int mute = PlayerPrefs.GetInt(mr.wu, 0);
        if (clip != null)
        {
            AudioSourceList[0].clip = clip;
            AudioSourceList[0].loop = true;
            AudioSourceList[0].mute = mute == 0 ? false : true;
            AudioSourceList[0].Play();
        }
        else
        {
            if (audioDic == null)
            {
                return;
            }
            if (audioDic.ContainsKey(bgName))
            {
                AudioSourceList[0].clip = audioDic[bgName];
                AudioSourceList[0].loop = true;
                AudioSourceList[0].mute = mute == 0 ? false : true;
                AudioSourceList[0].Play();
            }
            else
            {
                Debug.LogError("bgName : " + bgName + " is not exist !!!");
            }
        }
    }


    /// <summary>
    /// 播放和弦
    /// </summary>
    public void playHarmonyAudio(string soundName)
    {
        int mute = PlayerPrefs.GetInt(mr.wt, 0);
        if (mute == 0)
        {
            if (audioDic.ContainsKey(soundName))
            {
                if (!AudioSourceList[1].isPlaying)
                {
                    AudioSourceList[1].clip = audioDic[soundName];
                    // Harmony clips loop and raise maxSoundCount. Each call needs a matching
                    // harmonious() or releaseHarmony() call before the loops stop.
                    AudioSourceList[1].loop = true;
                    AudioSourceList[1].mute = mute > 0 ? true : false;
                    AudioSourceList[1].Play();
                    maxSoundCount++;
                }
                else
                {
                    AudioSourceList[2].clip = audioDic[soundName];
                    AudioSourceList[2].loop = true;
                    AudioSourceList[2].mute = mute > 0 ? true : false;
                    AudioSourceList[2].Play();
                    maxSoundCount++;
                }
            }
            else
            {
                Debug.LogError("soundName : " + soundName + " is not exist !!!");
            }
        }
    }
    public void playSoundBasedOnVolume(string soundName)
    {
        int mute = PlayerPrefs.GetInt(mr.wt, 0);
        if (mute == 0)
        {
            if (audioDic.ContainsKey(soundName))
            {
                if (!AudioSourceList[1].isPlaying)
                {
                    AudioSourceList[1].clip = audioDic[soundName];
                    AudioSourceList[1].loop = false;
                    AudioSourceList[1].mute = mute > 0 ? true : false;
                    AudioSourceList[1].Play();

                }
                else
                {
                    AudioSourceList[2].clip = audioDic[soundName];
                    AudioSourceList[2].loop = false;
                    AudioSourceList[2].mute = mute > 0 ? true : false;
                    AudioSourceList[2].Play();

                }

            }
            else
            {
                Debug.LogError("soundName : " + soundName + " is not exist !!!");
            }
        }
    }

    public void playBackgroundMusicVolume(string bgName)
    {
        if (string.IsNullOrEmpty(bgName))
        {
            return;
        }
        if (!audioDic.ContainsKey(bgName))
        {
            return;
        }
        if (AudioSourceList[0].clip != audioDic[bgName])
        {
            bool isPlaying = AudioSourceList[0].isPlaying;
            int mute = PlayerPrefs.GetInt(mr.wu, 0);

            AudioSourceList[0].clip = audioDic[bgName];
            AudioSourceList[0].loop = true;
            AudioSourceList[0].mute = mute == 0 ? false : true;
            AudioSourceList[0].Play();
            if (isPlaying)
            {
                AudioSourceList[0].UnPause();
            }
            else
            {
                AudioSourceList[0].Pause();
            }
        }
        else
        {

        }
    }

    /// <summary>
    /// 和谐停止
    /// </summary>
    public void filtered()
    {
        maxSoundCount = 0;
        AudioSourceList[1].Stop();
        AudioSourceList[1].clip = null;
        AudioSourceList[1].loop = false;

        AudioSourceList[2].Stop();
        AudioSourceList[2].clip = null;
        AudioSourceList[2].loop = false;
    }

    private bool isFilteredMale(string whichOne)
    {
        string[] noList = Singleton<GameManager>.GetInstance().GetMusicNoList();
        int rightIndex = 0;
        int maxValue = noList.Length;
        bool isExist = false;

        if (noList != null)
        {
            for (int i = 0; i < noList.Length; i++)
            {
                if (noList[i].CompareTo(whichOne) == 0)
                {
                    isExist = true;
                    break;
                }
            }
        }
        return isExist;
    }
    /// <summary>
    /// 和谐
    /// </summary>
    public void harmonious()
    {
        // Looping channels stop only when the last holder releases. The count is clamped to 0 so
        // extra releases cannot push it negative. For example, two plays and then three releases
        // stop the loops at the second release and leave the count at 0.
        maxSoundCount--;
        if (maxSoundCount <= 0)
        {
            // Only looping channels are stopped, so one-shot effects on channels 1 or 2 finish
            // normally.
            if (AudioSourceList[1].loop)
            {
                AudioSourceList[1].Stop();
                AudioSourceList[1].clip = null;
                AudioSourceList[1].loop = false;
            }

            if (AudioSourceList[2].loop)
            {
                AudioSourceList[2].Stop();
                AudioSourceList[2].clip = null;
                AudioSourceList[2].loop = false;
            }
            maxSoundCount = 0;
        }
    }

    public void releaseHarmony()
    {
        maxSoundCount--;
        if (maxSoundCount <= 0)
        {
            if (AudioSourceList[1].loop)
            {
                AudioSourceList[1].Stop();
                AudioSourceList[1].clip = null;
                AudioSourceList[1].loop = false;
            }

            if (AudioSourceList[2].loop)
            {
                AudioSourceList[2].Stop();
                AudioSourceList[2].clip = null;
                AudioSourceList[2].loop = false;
            }
            maxSoundCount = 0;
        }
    }


    /// <summary>
    /// 播放和弦
    /// </summary>
    public void playHarmonyNewSoundVerSos(string name)
    {
        int mute = PlayerPrefs.GetInt(mr.wt, 0);
        if (mute == 0)
        {
            if (audioDic.ContainsKey(name))
            {
                if (!AudioSourceList[1].isPlaying)
                {
                    AudioSourceList[1].clip = audioDic[name];
                    AudioSourceList[1].loop = true;
                    AudioSourceList[1].mute = mute > 0 ? true : false;
                    AudioSourceList[1].Play();
                    maxSoundCount++;
                }
                else
                {
                    AudioSourceList[2].clip = audioDic[name];
                    AudioSourceList[2].loop = true;
                    AudioSourceList[2].mute = mute > 0 ? true : false;
                    AudioSourceList[2].Play();
                    maxSoundCount++;
                }
            }
            else
            {
                Debug.LogError("soundName : " + name + " is not exist !!!");
            }
        }
    }
}
