/*
 * A row of page-indicator images. Init shows the first count of them, and setObjectIndex gives the
 * current one sprite spA and every other one spB.
 */
using UnityEngine;

public class MyIndexView : MonoBehaviour {
    public UnityEngine.UI.Image[] objects;

    public Sprite spA;
    public Sprite spB;
	

    public void Init(int count)
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].gameObject.SetActive((i < count));
        }
    }

    public void setObjectIndex(int index)
    {
        for (int i = 0; i < objects.Length; i++)
        {
            // An index outside the array leaves every image on spB.
            objects[i].sprite = ((i == index) ? spA : spB);
        }
    }

    void OnDestory()
    {
        spA = null;
        spB = null;
    }
}
