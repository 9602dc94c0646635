using UnityEngine;

/// <summary>
/// The pack page's header view (PackNavigation's PO), as the start builds it beside the page list: a page
/// turned by the list's arrows or drag makes its pack PackNavigation's current pack, and a pack that
/// PackNavigation moves to (an arrow, a swipe) turns the list to that pack's page.
/// </summary>
public class PackHeader : PackObject
{
    public PageScroll scroll;

    void Awake()
    {
        scroll.dOnChangePage += page => PackNavigation.PN.SetCurrentPack(PackNavigation.PN.currentPackList[page]);
    }

    public override void Initialize(Product newPack)
    {
        base.Initialize(newPack);
        int page = PackNavigation.PN.currentPackList.IndexOf(newPack);
        if (page != scroll.pageIndex)
            scroll.ChangePage(page - scroll.pageIndex);
    }
}
