/*
 * Sends an analytics event named click_ plus the given name, for example click_faq.
 */
using UnityEngine;

public class CTR_HelpMenu : MonoBehaviour
{
    public void Click(string name)
    {
        AnalyticsManager.AM.SendEvent("click_" + name);
    }
}
