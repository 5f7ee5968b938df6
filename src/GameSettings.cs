/*
 * Settings asset that FPSCounter loads from Resources to decide whether to show its counter.
 */
using UnityEngine;

public class GameSettings : ScriptableObject
{
    public bool showFPSCounter;

    [Header("Application Settings")]
    public float timeScale = 1.0f;
    public int framerate = 60;

    [Header("Audio Settings")]
    public float MusicVolume = 0.7F;
    public float SFXVolume = 0.9F;
}
