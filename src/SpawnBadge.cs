using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The Spawner of the badge screen: pages a badge list the same way and hands each badge to its
/// tile's BadgeObject.
/// </summary>
public class SpawnBadge : Spawner
{
    //the list of the last StartSpawn, so LoadMore can hand the badges over
    IList<Badge> badgeList;

    public void StartSpawn(IList<Badge> list)
    {
        print("StartSpawn badges = " + list.Count);
        badgeList = list;

        SetPages(list.Count);
        SpawnUpToPage(0);
    }

    protected override GameObject SpawnObject(int index)
    {
        Badge badge = badgeList[index];
        GameObject go = MakeTile(badge.Name);
        go.GetComponent<BadgeObject>().Initialize(badge);
        return go;
    }
}
