/*
 * Singleton that maps each pop rule to an ordered list of pop ids read from the server answer, and
 * opens one new-pop window when a rule fires. setup replaces the whole table, and any parse error
 * leaves it empty, so no pops open. OpenNewPopById walks the rule's ids and picks the first that
 * has a loaded NewPopIcon and that GameSession allows. It marks the rule as opened and shows that
 * pop. Windows are instantiated once per pop id under the UI root and reused on later openings.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The server's rules for the "new pop" windows (HeroLoader.newPopIconList): which pops open at which moment.
/// setup gets the decrypted answer of user.getVersionData:
/// {"f":"true","b":[{"rule":"entergame_everytime","pops":[4001016,4001003]}, ...]}, rule = a PopRulesEnum name,
/// pops = pop ids in order of preference. The first pop of the rule that may show now (GameSession.IsAllowShowBag) opens;
/// a *_firsttime rule opens once per start of the game.
/// </summary>
public class PopRulesManager
{
    private static PopRulesManager instance;

    private Dictionary<PopRulesEnum, List<int>> rulePops = new Dictionary<PopRulesEnum, List<int>>();
    private List<PopRulesEnum> openedRules = new List<PopRulesEnum>();
    private Dictionary<int, UIBaseWindow> popWindows = new Dictionary<int, UIBaseWindow>();

    private PopRulesManager()
    {
    }

    public static PopRulesManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PopRulesManager();
        }
        return instance;
    }

    public void setup(string json)
    {
        // Cleared first, so a null or empty answer, or one whose "f" is not true, leaves no rules
        // at all.
        rulePops.Clear();
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        try
        {
            JsonData all = JsonMapper.ToObject(json);
            // "f" is read as a JSON string and parsed as a bool; a value that cannot be read this
            // way throws and ends in the catch below.
            if (!bool.Parse((string)all["f"]))
            {
                return;
            }
            JsonData rules = all["b"];
            for (int i = 0; i < rules.Count; i++)
            {
                JsonData rule = rules[i];
                // Enum.Parse throws on an unknown rule name, which empties the whole table, not
                // only that rule.
                PopRulesEnum ruleId = (PopRulesEnum)Enum.Parse(typeof(PopRulesEnum), (string)rule["rule"]);
                List<int> pops = new List<int>();
                JsonData popIds = rule["pops"];
                for (int j = 0; j < popIds.Count; j++)
                {
                    pops.Add((int)popIds[j]);
                }
                // A rule name that appears twice keeps only its last pop list.
                rulePops[ruleId] = pops;
            }
        }
        catch (Exception e)
        {
            Debug.LogError("PopRulesManager: unreadable pop rules: " + e.Message);
            // Rules read before the failure are dropped too, so a half-read answer is never used.
            rulePops.Clear();
        }
    }

    /// <summary>Opens the new pop the rules give for this moment, if any; args go to the pop window.</summary>
    public void OpenNewPopById(PopRulesEnum rule, params object[] args)
    {
        List<int> pops;
        if (!rulePops.TryGetValue(rule, out pops))
        {
            return;
        }
        // Opened rules are remembered for the life of this singleton, so a _firsttime rule opens
        // at most once per app run while other rules may open every time they fire.
        if (rule.ToString().EndsWith("_firsttime") && openedRules.Contains(rule))
        {
            return;
        }
        foreach (int popId in pops)
        {
            NewPopIcon icon = getNewPopIcon(popId);
            if (icon != null && GameSession.IsAllowShowBag(popId))
            {
                // A rule counts as opened only when one of its pops actually opens; if none
                // qualifies now, a _firsttime rule can still fire later.
                if (!openedRules.Contains(rule))
                {
                    openedRules.Add(rule);
                }
                openPop(icon, args);
                return;
            }
        }
    }

    private static NewPopIcon getNewPopIcon(int popId)
    {
        foreach (NewPopIcon icon in HeroLoader.newPopIconList)
        {
            if (icon.popId == popId)
            {
                return icon;
            }
        }
        return null;
    }

    private void openPop(NewPopIcon icon, object[] args)
    {
        UIBaseWindow window;
        // The window == null test uses Unity's overloaded null check, so a cached window whose
        // object was destroyed is rebuilt from its prefab.
        if (!popWindows.TryGetValue(icon.popId, out window) || window == null)
        {
            GameObject prefab = Resources.Load<GameObject>(icon.url);
            if (prefab == null)
            {
                Debug.LogError("PopRulesManager: no prefab for new pop " + icon.popId + " at " + icon.url);
                return;
            }
            GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
            GameObject uiRoot = GameObject.Find(UILoader.uiRoot);
            if (uiRoot != null)
            {
                go.transform.SetParent(uiRoot.transform);
            }
            go.transform.localScale = Vector3.one;
            RectTransform rt = go.GetComponent<RectTransform>();
            if (rt != null)
            {
                // Zero offsets make the rect match its anchors exactly.
                rt.offsetMax = Vector2.zero;
                rt.offsetMin = Vector2.zero;
            }
            window = go.GetComponent<UIBaseWindow>();
            if (window == null)
            {
                Debug.LogError("PopRulesManager: new pop " + icon.url + " has no UIBaseWindow");
                UnityEngine.Object.Destroy(go);
                return;
            }
            popWindows[icon.popId] = window;
        }
        if (window.transform.parent != null)
        {
            // Moving the window to the end of its parent's children draws it above its siblings.
            window.transform.SetSiblingIndex(window.transform.parent.childCount);
        }
        window.ShowWindow(args);
    }
}
