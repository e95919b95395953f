/*
 * Asset holding paired day and night colours for the sky, clouds and UI.
 */
using UnityEngine;
using System;

[Serializable]
public class SkyCycle : ScriptableObject {

    public Color dayColor;
    public Color nightColor;

    public Color cloudDayColor;
    public Color cloudNighColor;

    public Color dayColorUI;
    public Color nightColorUI;
}
