/*
 * Serializable settings for one slime, stored in Global's JSON list; an m_nEffect below zero means
 * Cell shows no effect overlay.
 */
using System;
using UnityEngine.UI;

[Serializable]
public class SlimeInfo
{
    public int m_nTexture;
    public float m_fRestDistanceScalar;
    public float m_fVelocityDamping;
    public float m_fDelay;
    public string m_strMaterial;
    public string m_strColor;
    public int m_nEffect;
    public string m_strSound;
    public string m_strThumb;
}
