/*
 * Shows one food thumbnail in a list. SetInfo fills it from a SlimeInfo and remembers its parent
 * and index, and a click reports that index back through UISimulator.onClickFood.
 */
using UnityEngine;
using UnityEngine.UI;
public class Cell : MonoBehaviour
{
    private UISimulator m_parent;
    public Button m_button;
    public Image m_thumb;
    public Image m_thumbEffect;
    public SlimeInfo m_info;
    public int m_nIndex;

    public void SetInfo(SlimeInfo info, UISimulator parent, int nIndex)
    {
        m_nIndex = nIndex;
        m_info = info;
        m_parent = parent;
        m_thumb.sprite = ResMgr.GetSprite(info.m_strThumb);
        if (info.m_nEffect < 0)
        {
            m_thumbEffect.gameObject.SetActive(false);
        }
        else
        {
            // For example, m_nEffect 1 loads Sprites/img_eff1; negative values hide the overlay
            // instead.
            m_thumbEffect.sprite = ResMgr.GetSprite("img_eff" + info.m_nEffect);
            m_thumbEffect.gameObject.SetActive(true);
        }
        Color color;
        ColorUtility.TryParseHtmlString(info.m_strColor, out color);
        // A colour with zero alpha, such as Global's default #FFFFFF00, leaves the thumb tint
        // untouched.
        if (color.a != 0)
        {
            m_thumb.color = color;
        }
    }

    public void onClick()
    {
        m_parent.onClickFood(m_nIndex);
    }
}
