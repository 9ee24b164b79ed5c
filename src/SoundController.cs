/*
 * Crossfades between a low and a high looping music track, based on how many enemies the
 * "PlayerFollower" object's RouteFollower reports. Until that object is found, Update keeps
 * searching each frame. Once it is found, two AudioSources are added and Update picks a track:
 * fewer than three enemies asks for low, otherwise high. A switch is held back until the track
 * being left has played for its minimum time. PlayLowAudio and PlayHighAudio fade the other
 * channel out and this one in, and m_audioMode guards against restarting the track already
 * selected.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
    //a bunch of variables representing the current audio channel
    protected audioChannel m_audioChannelLow;
    protected audioChannel m_audioChannelHigh;

    public AudioClip m_lowSound;
    public AudioClip m_highSound;
    public float m_lowSoundMaxVolume = 1f;
    public float m_highSoundMaxVolume = 1f;

    public int m_fadeInSpeed = 3;
    public int m_fadeOutSpeed = 3;

    public int m_lowMinTime = 10;
    public int m_highMinTime = 30;

    /// <summary>
    /// Time.time at which each track was last selected, checked against the other track's minimum
    /// time before switching away from it.
    /// </summary>
    private float m_lowStartTime;
    private float m_highStartTime;

    private e_FadeMode m_fadeMode;

    private e_AudioMode m_audioMode;

    public bool m_rememberLastPosition;

    //enemy controller:

    GameObject m_enemyManager;
    RouteFollower m_enemyRouteFollower;

    protected virtual void Start() {
        // Backdating by the minimum time lets the first switch happen at once instead of waiting
        // m_lowMinTime or m_highMinTime from startup.
        m_lowStartTime = Time.time - m_lowMinTime;
        m_highStartTime = Time.time - m_highMinTime;
        if (checkEnemyManager()) {
            addAudioSources();
        }
    }

    private bool checkEnemyManager() {
        // Searched by name, so the music only reacts once an object named "PlayerFollower" exists
        // in the scene.
        m_enemyManager = GameObject.Find("PlayerFollower");
        if (m_enemyManager != null) {
            //too slow...
            m_enemyRouteFollower = m_enemyManager.GetComponent<RouteFollower>();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both sources start silent and looping; the volume comes up only through the channel's
    /// FadeIn.
    /// </summary>
    protected virtual void addAudioSources() {
        //split into its own function because the timer in start is different per instance
        //the alt is w have a special state for the first time through the loop.

        //add the audio sources
        m_audioChannelLow = new audioChannel();
        m_audioChannelLow.m_audioSource = gameObject.AddComponent<AudioSource>();
        m_audioChannelLow.m_audioSource.clip = m_lowSound;
        m_audioChannelLow.m_audioSource.loop = true;
        m_audioChannelLow.m_audioSource.playOnAwake = true;
        m_audioChannelLow.m_audioSource.volume = 0f;
        m_audioChannelLow.maximumVolume = m_lowSoundMaxVolume;
        m_audioChannelHigh = new audioChannel();
        m_audioChannelHigh.m_audioSource = gameObject.AddComponent<AudioSource>();
        m_audioChannelHigh.m_audioSource.clip = m_highSound;
        m_audioChannelHigh.m_audioSource.loop = true;
        m_audioChannelHigh.m_audioSource.playOnAwake = true;
        m_audioChannelHigh.m_audioSource.volume = 0f;
        m_audioChannelHigh.maximumVolume = m_highSoundMaxVolume;
    }

    protected virtual void Update() {
        // Without a RouteFollower the channels may not exist yet, so everything below is skipped
        // until the search succeeds.
        if (m_enemyRouteFollower == null) {///slow...
            if (checkEnemyManager()) {
                addAudioSources();
            }
        } else {
            //use enemy manager info:
            //if less than three enemies, lower.
            if (m_enemyRouteFollower.GetEnemyCount() < 3) {
                // High must have been selected for at least m_highMinTime seconds before low can
                // take over; with the default 30 and high selected at t = 100, low can start after
                // t = 130.
                if (Time.time > m_highStartTime + m_highMinTime) {
                    PlayLowAudio();
                }
            } else {
                if (Time.time > m_lowStartTime + m_lowMinTime) {
                    PlayHighAudio();
                }
            }

            //this is kind of a state machine.
            if (Input.GetKeyUp(KeyCode.A)) {
                // A on key release forces low, B forces high, and 0 fades everything out unless
                // nothing is selected. These run after the automatic choice, so they apply in the
                // same frame.
                PlayLowAudio();
            } else if (Input.GetKeyUp(KeyCode.B)) {
                PlayHighAudio();
            } else if (Input.GetKeyUp(KeyCode.Alpha0)) {
                if (m_audioMode != e_AudioMode.none) {
                    StopAllAudio();
                }
            }

            // Each channel advances its own fade every frame, including the one fading out.
            m_audioChannelLow.Update();
            m_audioChannelHigh.Update();

            // Once the channel that is not selected has faded to silence, it is stopped so it no
            // longer counts as playing. Only one of the two checks runs per frame.
            if (m_audioChannelLow.m_audioSource.volume == 0f && m_audioMode == e_AudioMode.high) {
                m_audioChannelLow.m_audioSource.Stop();
            } else if (m_audioChannelHigh.m_audioSource.volume == 0f && m_audioMode == e_AudioMode.low) {
                m_audioChannelHigh.m_audioSource.Stop();
            }
        }
    }

    public virtual void PlayLowAudio() {
        //if not already playing
        if (m_audioMode != e_AudioMode.low) {

            Globals.DEBUG_LOG("PlayLowAudio : " + Time.time + " : " + (m_lowStartTime + m_lowMinTime));

            // Only a channel that is still playing is faded out, and its playback time is saved
            // first when m_rememberLastPosition is set.
            if (m_audioChannelHigh.m_audioSource.isPlaying == true) {
                if (m_rememberLastPosition == true) {
                    m_audioChannelHigh.m_currentPosition = m_audioChannelHigh.m_audioSource.time;
                }

                //fade out the high song
                m_audioChannelHigh.FadeOut(m_fadeOutSpeed);
                m_fadeMode = e_FadeMode.fadeout;
            }
            //start timer
            m_lowStartTime = Time.time;

            // The mode is set before the fade-in, so calls in later frames return early until the
            // mode changes again.
            m_audioMode = e_AudioMode.low;

            //fade in the low song
            m_audioChannelLow.FadeIn(m_fadeInSpeed);
            m_audioChannelLow.StartAudio();
        }
    }

    public virtual void PlayHighAudio() {
        //if not already playing
        if (m_audioMode != e_AudioMode.high) {

            Globals.DEBUG_LOG("PlayHighAudio : " + Time.time + " : " + (m_highStartTime + m_highMinTime) + " : " + m_enemyRouteFollower.GetEnemyCount());

            if (m_audioChannelLow.m_audioSource.isPlaying == true) {
                if (m_rememberLastPosition == true) {
                    m_audioChannelLow.m_currentPosition = m_audioChannelLow.m_audioSource.time;
                }

                //fade out the low song
                m_audioChannelLow.FadeOut(m_fadeOutSpeed);
                m_fadeMode = e_FadeMode.fadeout;
            }
            //start timer
            m_highStartTime = Time.time;

            m_audioMode = e_AudioMode.high;

            //fade in the high song
            m_audioChannelHigh.FadeIn(m_fadeInSpeed);
            m_audioChannelHigh.StartAudio();
        }
    }

    //stop aka fade out all channels
    public virtual void StopAllAudio() {
        //if already playing
        if (m_audioChannelLow.m_audioSource.isPlaying == true) {
            if (m_rememberLastPosition == true) {
                m_audioChannelLow.m_currentPosition = m_audioChannelLow.m_audioSource.time;
            }

            //fade out the low song
            m_audioChannelLow.FadeOut(m_fadeOutSpeed);
        }
        if (m_audioChannelHigh.m_audioSource.isPlaying == true) {
            if (m_rememberLastPosition == true) {
                m_audioChannelHigh.m_currentPosition = m_audioChannelHigh.m_audioSource.time;
            }

            //fade out the high song
            m_audioChannelHigh.FadeOut(m_fadeOutSpeed);
        }

        m_fadeMode = e_FadeMode.fadeout;

        // Setting the mode to none lets either Play method run again, since neither matches none.
        m_audioMode = e_AudioMode.none;
    }
}
