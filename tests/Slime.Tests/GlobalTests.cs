/*
 * Checks Global's save data through loadData and saveData. The first load makes 23 default slimes
 * with set physics values, a saved change reads back, and canRate holds on the fourth and ninth of
 * ten loads.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GlobalTests : SceneTest
{
    [Fact]
    public void FirstLoadMakesTheDefaultSlimesAndTheNextReadsThemBack()
    {
        Global.loadData();
        var list = Global.m_slimeData.m_slimeList;
        Assert.Equal(23, list.Count);
        // consistency types 1, 2 and 0
        Assert.Equal((0.95f, 0.05f, 10f), (list[0].m_fRestDistanceScalar, list[0].m_fVelocityDamping, list[0].m_fDelay));
        Assert.Equal((0.55f, 0.1f, 0f), (list[3].m_fRestDistanceScalar, list[3].m_fVelocityDamping, list[3].m_fDelay));
        Assert.Equal((0.95f, 0.8f, 10f), (list[4].m_fRestDistanceScalar, list[4].m_fVelocityDamping, list[4].m_fDelay));
        Assert.Equal(("food22", 22, -1), (list[22].m_strThumb, list[22].m_nTexture, list[22].m_nEffect));

        list[0].m_strThumb = "eaten";
        Global.saveData();
        Global.loadData();
        Assert.Equal("eaten", Global.m_slimeData.m_slimeList[0].m_strThumb);
        Assert.Equal(23, Global.m_slimeData.m_slimeList.Count);
    }

    [Fact]
    public void CanRateOnEveryFifthLaunchOnly()
    {
        var rated = new List<int>();
        for (int launch = 1; launch <= 10; launch++)
        {
            // Each loadData counts as one launch here, and the expected launches, 4 and 9, are
            // five apart.
            Global.loadData();
            if (Global.canRate()) rated.Add(launch);
        }
        Assert.Equal(new[] { 4, 9 }, rated);
    }
}
