/*
 * Holds the mute flag and the BGM and SE levels; Init restores the defaults.
 */
using UnityEngine;

public class SoundVolume
{
    public bool Mute;
    public float BGM = 1f;
    public float SE = 1f;

    public void Init()
    {
        BGM = 1;
        SE = 1;
        Mute = false;
    }

}
