/*
 * Holds the slime list as one serializable object with a public list field.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SlimeInfoList
{
    public List<SlimeInfo> m_slimeList;
}
