/*
 * Shows the first count objects and hides the rest; counts of zero or less hide all of them.
 */
using UnityEngine;

public class MyHpCountView : MonoBehaviour {
    public GameObject[] objects;

    public void setObject(int count)
    {
        for(int i=0;i<objects.Length;i++)
        {
            objects[i].SetActive((i<count));
        }
    }
}
