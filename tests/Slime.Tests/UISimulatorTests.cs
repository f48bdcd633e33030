/*
 * Checks that UISimulator fills its content with one Cell per food, that clicking a cell loads
 * that slime's material, texture and sound, and how a cell's effect and colour strings are
 * applied.
 */
using UnityEngine;
using Xunit;

public class UISimulatorTests : SceneTest
{
    static UISimulator Simulator() => Obj("UISimulator").GetComponent<UISimulator>();

    [Fact]
    public void FoodPickerMakesACellASlimeAndAClickChoosesIt()
    {
        StartGame();
        var simulator = Simulator();
        Assert.Equal(23, simulator.m_content.childCount);
        for (int i = 0; i < 23; i++)
        {
            var cell = simulator.m_content.GetChild(i).GetComponent<Cell>();
            Assert.Equal("food" + i, cell.m_thumb.sprite.name);
            Assert.False(cell.m_thumbEffect.gameObject.activeSelf);
        }

        // Clicking cell 5 must select the list entry at the same index.
        simulator.m_content.GetChild(5).GetComponent<Cell>().onClick();
        Assert.Same(Global.m_slimeData.m_slimeList[5], simulator.m_curInfo);
        Assert.Equal("food", simulator.m_slime.material.name);
        Assert.Equal("food5", simulator.m_slime.material.mainTexture.name);
        Assert.Equal("slime", simulator.m_audio.clip.name);
    }

    [Fact]
    public void EffectShowsAndOnlyAColourWithAlphaTints()
    {
        StartGame();
        var simulator = Simulator();
        var cell = simulator.m_content.GetChild(0).GetComponent<Cell>();
        var white = cell.m_thumb.color;
        // The colour reads as RRGGBBAA, as the last check shows, so alpha is 00 here and no tint
        // should apply.
        var info = new SlimeInfo { m_strThumb = "food3", m_nEffect = 1, m_strColor = "#FF000000", m_strMaterial = "food", m_strSound = "slime" };
        cell.SetInfo(info, simulator, 0);
        Assert.True(cell.m_thumbEffect.gameObject.activeSelf);
        Assert.Equal("img_eff1", cell.m_thumbEffect.sprite.name);
        Assert.Equal(white, cell.m_thumb.color);
        // onClickFood is given only an index, so the shared list entry is replaced for the click
        // to use this info.
        Global.m_slimeData.m_slimeList[0] = info;
        simulator.onClickFood(0);
        Assert.Equal(white, simulator.m_slime.material.color);

        info.m_strColor = "#1E92E55A";
        cell.SetInfo(info, simulator, 0);
        simulator.onClickFood(0);
        // Each hex pair over 255, so 0x1E gives about 0.118 red and 0x5A about 0.353 alpha.
        Assert.Equal(new Color(0x1E / 255f, 0x92 / 255f, 0xE5 / 255f, 0x5A / 255f), cell.m_thumb.color);
        Assert.Equal(cell.m_thumb.color, simulator.m_slime.material.color);
    }
}
