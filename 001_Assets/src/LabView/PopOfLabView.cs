/*
 * Skill description popup: PopSkillDesc shows this object and its panel, and the close button
 * hides both. Start assigns the close handler with "=", replacing any earlier one rather than
 * adding to it.
 */
using UnityEngine;

public class PopOfLabView : MonoBehaviour, PopOfLabViewRemote {
    [SerializeField]
    private GameObject closeSkillDesc;
    [SerializeField]
    private GameObject popSkillDesc;

    public PopOfLabView() {

    }

    void Start()
    {
        EventTriggerListener.Get(closeSkillDesc).onClick = doCloseSkillDesc;
    }
    void doCloseSkillDesc(GameObject go)
    {
        popSkillDesc.SetActive(false);
        gameObject.SetActive(false);
    }

    public void PopSkillDesc()
    {
        gameObject.SetActive(true);
        popSkillDesc.SetActive(true);
    }
}
