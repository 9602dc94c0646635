using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Sets the app going through the engine stand-in and takes the user's actions, one a line:
/// "tap OBJECT METHOD [ARGUMENT]" (as a button's onClick calls a method of one of the object's
/// components, then the listeners that scripts added to the object's Button), "drag OBJECT DX" (a horizontal drag of DX pixels), "see TARGET" / "lose TARGET" (the
/// camera sees or loses a scan target), "wait SECONDS". After each it tells what the user would see.
/// </summary>
public static class App
{
    /// <summary>
    /// How many entries of Engine.Asked and Engine.Errors have been printed. Describe prints only
    /// those past these counts, then moves the counts to the end.
    /// </summary>
    static int askedShown, errorsShown;

    /// <summary>Opens the app on its first scene; the data folder, hosts and screen are set before.</summary>
    public static void Boot()
    {
        Engine.Reset();
        TrackerManager.Reset();
        Engine.Scenes = Scenes.Names;
        Engine.BuildScene = Scenes.Build;
        Engine.Start();
        Engine.Run(0.5f);
        // Reset to zero, so the first Describe after Boot lists Engine.Asked and Engine.Errors
        // from their start.
        askedShown = errorsShown = 0;
    }

    public static string Act(string line)
    {
        // Words are split at single spaces.
        string[] words = line.Trim().Split(' ');
        string failure = null;
        switch (words[0])
        {
            case "tap":
                // Every word from the fourth on makes up the argument, so "tap X M a b" passes "a
                // b".
                failure = Tap(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                break;
            case "drag":
                failure = Drag(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "see":
            case "lose":
                TrackableBehaviour target = TrackerManager.Instance.GetStateManager().FindTrackable(words[1]);
                if (target == null)
                    failure = "the camera has no target " + words[1];
                else
                    target.SetStatus(words[0] == "see" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
                break;
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            default:
                failure = "actions: tap OBJECT METHOD [ARGUMENT], drag OBJECT DX, see TARGET, lose TARGET, wait SECONDS";
                break;
        }
        if (failure != null)
            return failure;
        // "wait" already ran its frames, so it gets no more.
        if (words[0] != "wait")
        {
            // a scene that the action loads has had its first frames before the user sees it
            int loads;
            // Each pass runs half a second, and the loop goes round again while that half second
            // added a scene load. For example, a tap that loads a scene raises the count from n to
            // n+1, so there is a second pass; if that pass loads nothing, the loop stops.
            do
            {
                loads = SceneLoads();
                Engine.Run(0.5f);
            } while (SceneLoads() != loads);
        }
        return Describe();
    }

    static int SceneLoads()
    {
        return Engine.Asked.Count(a => a.StartsWith("scene loaded: "));
    }

    static string Tap(string objectName, string methodName, string argument)
    {
        GameObject go = GameObject.Find(objectName);
        if (go == null)
            return "nothing named " + objectName + " on screen";
        // Only the object's own components are looked at, not its children's.
        foreach (Component c in go.GetComponentsInChildren<Component>(false).Where(c => c.gameObject == go))
        {
            // The method is the first public one with this name that takes no parameter, or one
            // parameter when an argument was given.
            MethodInfo method = c.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName
                && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null)
                continue;
            object[] args = null;
            if (argument != null)
            {
                Type type = method.GetParameters()[0].ParameterType;
                // Enum parameters are parsed by member name. Other types are converted with the
                // invariant culture, so "2" becomes the int 2 for ChangeState(int).
                args = new[] { type.IsEnum ? Enum.Parse(type, argument) : Convert.ChangeType(argument, type, CultureInfo.InvariantCulture) };
            }
            try
            {
                method.Invoke(c, args);
                // The Button's onClick runs after the method, so listeners that scripts added to
                // the button fire as a real click would make them.
                Button button = go.GetComponent<Button>();
                if (button != null)
                    button.onClick.Invoke();
            }
            catch (TargetInvocationException e)
            {
                // The script's exception is logged rather than thrown, so Describe shows it as an
                // error and the tap still counts as done.
                Engine.LogException(e.InnerException);
            }
            return null;
        }
        return objectName + " has no " + methodName + (argument == null ? "()" : "(argument)");
    }

    static string Drag(string objectName, float dx)
    {
        GameObject go = GameObject.Find(objectName);
        if (go == null)
            return "nothing named " + objectName + " on screen";
        Component[] parts = go.GetComponentsInChildren<Component>(false).Where(c => c.gameObject == go).ToArray();
        // The drag starts at (500, 300) and moves in five steps of dx/5, with a 0.02 s frame after
        // each. For dx = -200, x goes 460, 420, 380, 340, 300, and the drag ends at 500 + dx.
        foreach (IBeginDragHandler h in parts.OfType<IBeginDragHandler>())
            h.OnBeginDrag(new PointerEventData { position = new Vector2(500, 300) });
        for (int i = 1; i <= 5; i++)
        {
            foreach (IDragHandler h in parts.OfType<IDragHandler>())
                h.OnDrag(new PointerEventData { position = new Vector2(500 + dx * i / 5, 300) });
            Engine.Step(0.02f);
        }
        foreach (IEndDragHandler h in parts.OfType<IEndDragHandler>())
            h.OnEndDrag(new PointerEventData { position = new Vector2(500 + dx, 300) });
        return null;
    }

    /// <summary>The state, the texts on its screen (a paged list's current page only), the badge banner,
    /// the alert, and what the stand-ins were asked and the scripts threw since the last action.</summary>
    public static string Describe()
    {
        StringBuilder text = new StringBuilder();
        MenuStates menu = MenuStates.MS;
        text.AppendLine("[" + menu.currentState + "]");
        GameObject screen = menu.goStates[(int)menu.currentState];
        if (screen != null)
        {
            Dictionary<Transform, HashSet<GameObject>> pages = Pages(screen);
            foreach (Transform child in screen.transform.GetComponentsInChildren<Transform>(false).Where(t => t.parent == screen.transform))
                Texts(child.gameObject, "", pages, text);
        }
        BadgeManager badges = BadgeManager.BM;
        // The banner counts as shown whenever it has moved away from its start position.
        if (badges != null && badges.notificationBanner.myRect.anchoredPosition != badges.notificationBanner.startPosition)
            text.AppendLine("  banner: " + badges.notificationBanner.badgeName.text);
        GameObject alert = GameObject.Find("AlertText");
        if (alert != null && alert.GetComponent<Text>().text != string.Empty)
            text.AppendLine("  alert: " + alert.GetComponent<Text>().text);
        foreach (string asked in Engine.Asked.Skip(askedShown))
            text.AppendLine("  asked: " + asked);
        foreach (string error in Engine.Errors.Skip(errorsShown))
            text.AppendLine("  error: " + error.Split('\n')[0]);
        askedShown = Engine.Asked.Count;
        errorsShown = Engine.Errors.Count;
        // TrimEnd removes the newline after the last line.
        return text.ToString().TrimEnd();
    }

    /// <summary>For each paged list's content, the tiles of the page that the list's page scroll is on.</summary>
    static Dictionary<Transform, HashSet<GameObject>> Pages(GameObject screen)
    {
        Dictionary<Transform, HashSet<GameObject>> pages = new Dictionary<Transform, HashSet<GameObject>>();
        foreach (PageScroll scroll in screen.GetComponentsInChildren<PageScroll>(false))
        {
            Spawner s = scroll.SP;
            HashSet<GameObject> shown = new HashSet<GameObject>();
            // Tile i is on page i / itemsPerPage. With 6 a page and pageIndex 1, tiles 6 to 11 are
            // kept, and only those already made.
            for (int i = 0; i < s.goListOfObjects.Length; i++)
                if (s.goListOfObjects[i] != null && i / s.itemsPerPage == scroll.pageIndex)
                    shown.Add(s.goListOfObjects[i]);
            // Keyed by the content transform, so Texts can filter that transform's children.
            pages[s.content] = shown;
        }
        return pages;
    }

    static void Texts(GameObject go, string path, Dictionary<Transform, HashSet<GameObject>> pages, StringBuilder text)
    {
        // Stops the same text from being printed twice when several components of one object show
        // it.
        List<string> seen = new List<string>();
        BadgeObject badge = go.GetComponent<BadgeObject>();
        if (badge != null)
            text.AppendLine("  " + path + go.name + ": " + (badge.lockImage.enabled ? "locked" : "unlocked"));
        foreach (Component c in go.GetComponentsInChildren<Component>(false).Where(c => c.gameObject == go))
        {
            // Text and TextMeshProUGUI count only while enabled; a TextMesh counts either way.
            string shown = c is Text && ((Text)c).enabled ? ((Text)c).text
                : c is TextMeshProUGUI && ((TextMeshProUGUI)c).enabled ? ((TextMeshProUGUI)c).text
                : c is TextMesh ? ((TextMesh)c).text : null;
            if (!string.IsNullOrEmpty(shown) && !seen.Contains(shown))
            {
                seen.Add(shown);
                // Line breaks become " | ", so each text takes one output line.
                text.AppendLine("  " + path + go.name + ": " + shown.Replace("\n", " | "));
            }
        }
        HashSet<GameObject> page;
        // page stays null when go is not a paged list's content, and then every active child is
        // walked.
        pages.TryGetValue(go.transform, out page);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            if (child.activeSelf && (page == null || page.Contains(child)))
                Texts(child, path + go.name + "/", pages, text);
        }
    }
}
