/*
 * Holds app-wide static state: the slime list, saved as JSON under the slime_list PlayerPrefs key,
 * and a launch counter that gates rating prompts. loadData must run before m_slimeData is read. It
 * bumps the counter, loads the list and, if the list is empty, seeds and saves a default one.
 */
using System.Collections.Generic;
using UnityEngine;

public class Global
{
    public static uint AppStoreID = 1471500021;
    public static SlimeInfoList m_slimeData;
    public static float SPLASH_TIME = 4.5f;
    public static string[] COLOR_EFFECT = new string[]{"#1E92E55A", "#898A5E5A", "#8910575A"};
    /// <summary>
    /// Holds one entry per default slime, 23 in all; each value indexes the three parallel arrays
    /// below, so type 2 gives rest scalar 0.55, damping 0.1 and delay 0.
    /// </summary>
    private static int[] m_consistencyType = new int[] { 1, 1, 1, 2, 0, 2, 2, 1, 1, 0, 1, 0, 2, 1, 1, 1, 1, 2, 2, 1, 1, 1, 2 };
    private static float[] m_RestDistanceScalar = new float[] { 0.95f, 0.95f, 0.55f };
    private static float[] m_VelocityDamping = new float[] { 0.8f, 0.05f, 0.1f };
    private static float[] m_fDelays = new float[] { 10, 10, 0 };
    public static bool bOpenedDialog = false;
    public static void saveData()
    {
        string strJSON = JsonUtility.ToJson(m_slimeData);
        PlayerPrefs.SetString("slime_list", strJSON);
        PlayerPrefs.Save();
    }

    public static void loadData()
    {
        // Each call to loadData counts as one visit toward the rating check.
        increaseRate();
        m_slimeData = JsonUtility.FromJson<SlimeInfoList>(PlayerPrefs.GetString("slime_list", "{}"));
        if (m_slimeData.m_slimeList == null)
        {
            m_slimeData.m_slimeList = new List<SlimeInfo>();
        }
        // An empty saved list is rebuilt from the defaults, with thumbs named food0 to food22, and
        // then saved.
        if (m_slimeData.m_slimeList.Count == 0)
        {
            m_slimeData.m_slimeList = new List<SlimeInfo>();

            for (int i = 0; i < m_consistencyType.Length; i ++)
            {
                int nType = m_consistencyType[i];
                SlimeInfo info = new SlimeInfo();
                info.m_fRestDistanceScalar = m_RestDistanceScalar[nType];
                info.m_fVelocityDamping = m_VelocityDamping[nType];
                info.m_fDelay = m_fDelays[nType];
                info.m_strMaterial = "food";
                info.m_nEffect = -1;
                info.m_nTexture = i;
                info.m_strColor = "#FFFFFF00";
                info.m_strSound = "slime";
                info.m_strThumb = "food" + i;
                m_slimeData.m_slimeList.Add(info);
            }
            Global.saveData();
        }
    }

    public static bool canRate() {
        // Returns true when the count is 4, 9, 14 and so on, which is every fifth loadData
        // starting with the fourth.
        if (PlayerPrefs.GetInt("rateCount", 0) % 5 != 4)
        {
            return false;
        }
        return true;
    }

    public static void increaseRate() {

        int nRateCount = PlayerPrefs.GetInt("rateCount", 0);
        nRateCount += 1;
        PlayerPrefs.SetInt("rateCount", nRateCount);
        PlayerPrefs.Save();
    }
}
