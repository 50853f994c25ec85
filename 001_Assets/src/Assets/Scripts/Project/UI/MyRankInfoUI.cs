/*
 * Shows the local player's rank record: a placement badge or number, a rank image, a cup and the
 * time the rank was gained. The caller passes the record through SetMyData before Start runs
 * UpdateUI, because every set* method reads myRankRecord. Each graphic comes from RankView, is put
 * under its parent, and is reset to zero local position, unit scale and zero sizeDelta, so its
 * size follows its anchors inside the parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyRankInfoUI : MonoBehaviour
{

    public GameObject RankNUMParent;
    public Text RankNUMText;
    public Text GainTimeText;
    public GameObject CupUIRoot;
    public GameObject RankImageParent;

    MyRankRecord myRankRecord;
    // Use this for initialization
    void Start()
    {
        UpdateUI();
    }

    public void UpdateUI() {
        setRankNum();
        setRankImage();
        setCup();
        setGainTime();
    }

    void setRankNum() {
        // Ranks 1 to 3 get a created badge object. Any other rank, such as 7, is written as the
        // text "7".
        if (myRankRecord.rankNum < 4)
        {
            GameObject myImage = RankView.GetInstance().CreateRankNUM(myRankRecord.rankNum);
            myImage.transform.SetParent(RankNUMParent.transform);
            myImage.transform.localPosition = Vector3.zero;
            myImage.transform.localScale = Vector3.one;
            myImage.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
            myImage.SetActive(true);
        }
        else
        {
            RankNUMText.text = myRankRecord.rankNum.ToString();
        }
    }

    void setRankImage() {
        // rankName holds a number as a string, and the rank image index is zero-based. A rankName
        // of "3" asks for image 2. A non-numeric name makes int.Parse throw.
        GameObject myImage = RankView.GetInstance().CreateRankImage(int.Parse(myRankRecord.rankName)-1);
        myImage.transform.SetParent(RankImageParent.transform);
        myImage.transform.localPosition = Vector3.zero;
        myImage.transform.localScale = Vector3.one;
        myImage.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        myImage.SetActive(true);
    }

    void setCup()
    {
        GameObject myImage = RankView.GetInstance().CreateCup();
        myImage.transform.SetParent(CupUIRoot.transform);
        myImage.transform.localPosition = Vector3.zero;
        myImage.transform.localScale = Vector3.one;
        myImage.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        // The cup is set up from the same rankName string that picks the rank image.
        myImage.GetComponent<CupUI>().SetCupMainUI(myRankRecord.rankName);
        myImage.SetActive(true);
    }

    void setGainTime() {
		GainTimeText.text = myRankRecord.gainTime;
    }

    public void SetMyData(MyRankRecord myRankRecord_)
    {
        myRankRecord = myRankRecord_;
    }

}
