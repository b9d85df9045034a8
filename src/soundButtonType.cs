/*
 * Four sound button states, on and off for effects and music.
 */
using UnityEngine;

public enum soundButtonType {
    FX_ON,
    FX_OFF,
    MUSIC_ON,
    MUSIC_OFF
}
