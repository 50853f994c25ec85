/*
 * Turns a horizontal swipe into a change of the shown hero's outfit. It steps through the current
 * hero's clothes list and, once past either end, moves to the neighbouring hero in the scroll
 * flow. The edited hero is read from the scroll flow's current item, so changing that item also
 * redirects later outfit writes. OnEnable records which item was current and OnDisable restores
 * it.
 */
using lanrivio;
using UnityEngine;
using UnityEngine.EventSystems;


//更改英雄控件
public class DragChangeHero : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private Vector2 start;
    [SerializeField]
    UI_Control_ScrollFlow scrollFlow;
    HeroPrefab heroPrefab;

    /// <summary>
    /// The getter reads the scroll flow's current item, not the value stored by the setter.
    /// </summary>
    public HeroPrefab HeroPrefab { get
        {   
            return ScrollFlow.Current._heroPrefab as HeroPrefab;
        }
        set
        { heroPrefab = value; } 
    }
    public DKPro.DKHero HeroModel {get { return HeroPrefab.GetHeroModel(); }}
    public UI_Control_ScrollFlow ScrollFlow {
        get {
            return scrollFlow;
        } 
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        start = eventData.position;
    }

    /// <summary>
    /// At index 0, or when the outfit is absent and IndexOf gives -1, this reports false.
    /// </summary>
    private bool isHeroNowClothesIdIndexCanMovePre(out int preindex)
    {
        var nowclothesIdList = HeroModel.clothesList;

        var index = nowclothesIdList.IndexOf(HeroModel.nowClothesId);
        if (index-1 < 0)
        {
            preindex = index;
            return false;
        }
        else
        {
            preindex = index-1;
            return true;
        }
    }

    /// <summary>
    /// If the current outfit is absent, IndexOf gives -1, so the next index is 0 and the first
    /// outfit is chosen when the list is non-empty.
    /// </summary>
    private bool isHeroNowClothesIdIndexCanMoveNext(out int nextindex)
    {
        var nowclothesIdList = HeroModel.clothesList;
        var index = nowclothesIdList.IndexOf(HeroModel.nowClothesId);
        if (index+1 >= nowclothesIdList.Count)
        {
            nextindex = index;
            return false;
        }
        else
        {
            nextindex = index+1;
            return true;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
    }


	int firstHeroid;
    DKPro.DKHero heroModel;
	void OnEnable()
	{
		if (heroModel!=null)
		{
			firstHeroid = heroModel.id;
		}
       

		HeroPrefab = ScrollFlow.Current._heroPrefab as HeroPrefab;
		originIndex = ScrollFlow.Items.IndexOf(ScrollFlow.Current);
	}

	int originIndex;
	void OnDisable()
	{
		ScrollFlow.Current = ScrollFlow.Items[originIndex];
	}

	/// <summary>
	/// 更换英雄皮肤
	/// </summary>
	public void OnEndDrag(PointerEventData eventData)
    {
        //从右往左拖动
        if (start.x > eventData.position.x)
        {
            int preIdOrigin;
            bool canDo = isHeroNowClothesIdIndexCanMovePre(out preIdOrigin) ;
            if (canDo)
            {
                HeroModel.nowClothesId = HeroModel.clothesList[preIdOrigin];
                DKPro.DKClothes clothesModel = Facade.getInstance().GetModule<ClothesController>().getModelById(HeroModel.nowClothesId);
                return;
            }
            else
            { 
                // Wraps around: with 5 items and index 0, (0 - 1 + 5) % 5 gives 4.
                var index = ScrollFlow.Items.IndexOf(ScrollFlow.Current);
                var addIndex = (index - 1 + ScrollFlow.Items.Count) % ScrollFlow.Items.Count;
                HeroPrefab = (HeroPrefab)ScrollFlow.Items[addIndex]._heroPrefab;
                // Current must change before the next line, because HeroModel resolves through
                // Current and the last outfit belongs to the newly selected hero.
                ScrollFlow.Current = ScrollFlow.Items[addIndex];
                
                HeroModel.nowClothesId = HeroModel.clothesList[HeroModel.clothesList.Count-1];
                DKPro.DKClothes clothesModel = Facade.getInstance().GetModule<ClothesController>().getModelById(HeroModel.nowClothesId);
                return;
            }
        }
        // Any drag that is not right-to-left, including one ending at the same x, steps forward.
        int nextIdOrigin;
        bool canDoit = isHeroNowClothesIdIndexCanMoveNext(out nextIdOrigin);
        if (canDoit)
        {
            HeroModel.nowClothesId = HeroModel.clothesList[nextIdOrigin];
            DKPro.DKClothes clothesModel = Facade.getInstance().GetModule<ClothesController>().getModelById(HeroModel.nowClothesId);
            return;
        }
        else
        {
            var index = ScrollFlow.Items.IndexOf(ScrollFlow.Current);
            // With 5 items and index 4, (4 + 1 + 5) % 5 gives 0, wrapping to the first hero.
            var addIndex = (index + 1 + ScrollFlow.Items.Count) % ScrollFlow.Items.Count;
            HeroPrefab = (HeroPrefab)ScrollFlow.Items[addIndex]._heroPrefab;
            ScrollFlow.Current = ScrollFlow.Items [addIndex];
            
            // The next hero starts at its first outfit, mirroring the last-outfit choice when
            // going back.
            HeroModel.nowClothesId = HeroModel.clothesList[0];
          
			DKPro.DKClothes clothesModel=Facade.getInstance().GetModule<ClothesController>().getModelById(HeroModel.nowClothesId);
        }
    }
}
