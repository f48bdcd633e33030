/*
 * Shows one cell per saved slime and dresses the slime as the chosen one. Start loads Global's
 * data and gives each cell this simulator and its index, and onClickFood takes that index back to
 * set the material, texture, color and clip.
 */
using UnityEngine;

public class UISimulator : MonoBehaviour
{
    public Transform m_content;
    public Renderer m_slime;
    public AudioSource m_audio;
    public SlimeInfo m_curInfo;

    void Start()
    {
        Global.loadData();
        for (int i = 0; i < Global.m_slimeData.m_slimeList.Count; i++)
        {
            Cell cell = Instantiate(ResMgr.GetCell("Cell"), m_content);
            cell.SetInfo(Global.m_slimeData.m_slimeList[i], this, i);
        }
    }

    public void onClickFood(int nIndex)
    {
        m_curInfo = Global.m_slimeData.m_slimeList[nIndex];
        m_slime.material = ResMgr.GetMaterial(m_curInfo.m_strMaterial);
        // The texture's name is the material's name with the number appended, so material "X" with
        // m_nTexture 3 loads "X3".
        m_slime.material.mainTexture = ResMgr.GetTexture(m_curInfo.m_strMaterial + m_curInfo.m_nTexture);
        Color color;
        ColorUtility.TryParseHtmlString(m_curInfo.m_strColor, out color);
        // Only a color with nonzero alpha replaces the material's own color, so "#RRGGBB00" leaves
        // it unchanged.
        if (color.a != 0)
        {
            m_slime.material.color = color;
        }
        m_audio.clip = ResMgr.GetAudio(m_curInfo.m_strSound);
    }
}
