/*
 * Shows the selected hero and pet as 3D models in the hero selection screen and keeps
 * PlayerSession in step with them. It listens to GameSession selection-change events while enabled
 * and applies the current selection once in Start. StartGameRun switches the hero into running
 * mode by disabling its HeroInfo component, and BackMainMenu restores display mode.
 */
using UnityEngine;
using DKPro;
using lanrivio;

// 3D model display
public class ChangeHeroSelectModel : MonoBehaviour
{
    [Space(30)]
    public Transform runHeroParent;
    public Transform runPetParent;
    [HideInInspector]
    public HeroInfo heroInfo;
    int preClothesId;

    protected static ChangeHeroSelectModel instance = null;
    public static ChangeHeroSelectModel getInstance()
    {
        return instance;
    }
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        GameSession.RefreshCurSelectClothes += ChangeHeroByClothesId_lanrivio;
        GameSession.RefreshCurSelectPet += ChangePetById_lanrivio;
    }

    void Start()
    {
        ChangeHeroByClothesId_lanrivio(GameSession.CurSelectClothesId);
        ChangePetById_lanrivio(GameSession.CurSelectPetId);
    }
    void OnDestroy()
    {
        instance = null;
        GameSession.RefreshCurSelectClothes -= ChangeHeroByClothesId_lanrivio;
        GameSession.RefreshCurSelectPet -= ChangePetById_lanrivio;
    }

    /// the passed parameters are clothes, according to which to find people... (in order to lazy lazy)
    public void ChangeHeroByClothesId_lanrivio(int clothesId)
    {
        // If the same clothes are requested again while a hero is loaded, nothing happens.
        // OnDisable nulls heroInfo, so the hero is rebuilt after the component is re-enabled.
        if (preClothesId == clothesId && heroInfo != null)
            return;
        else
            preClothesId = clothesId;
        DKHero hero = (Facade.getInstance().GetModule<RoleController>()).getModelById(GameSession.CurSelectHeroId);
        // The existing model is reused when its ModeId already matches; otherwise a new one is
        // built.
        if (heroInfo != null && heroInfo.ModeId == clothesId)
        {
            heroInfo.gameObject.transform.parent = runHeroParent;
            heroInfo.gameObject.SetActive(true);
            heroInfo.enabled = true;

        }
        else
        {
            heroInfo = HeroLoader.Create3DHeroByClothesId(clothesId);
            // Destroy is deferred to the end of the frame, and the new hero is parented only after
            // this loop, so it is not among the children being destroyed.
            foreach (Transform tf in runHeroParent)
            {

                Destroy(tf.gameObject);
            }
            heroInfo.gameObject.transform.parent = runHeroParent;
            heroInfo.transform.localPosition = Vector3.zero;
            heroInfo.transform.localScale = Vector3.one;
            heroInfo.gameObject.SetActive(true);
            heroInfo.InitDkHero(hero);
        }
        heroInfo.PlayShow();
        heroInfo.PlayHeroAudio();

        // Runs after heroInfo is set because the audio read next comes from the hero that is now
        // current.
        PlayerSession.GetInstance().InitHero();
        PlayerSession.GetInstance().HurtAudio = heroInfo.GetHurtAudio();
        PlayerSession.GetInstance().GameHeroAudio = heroInfo.GetGameAudio();

    }

    public void OffHeroAudio()
    {
        if (heroInfo != null)
        {
            heroInfo.DestoryAudio();
        }

    }

    public void OnHeroAudio()
    {
        if (heroInfo != null)
        {
            heroInfo.PlayHeroAudio();
        }
    }

    public void ChangePetById_lanrivio(int petId) {
        if (SummonController.GetInstance().summonObject != null)
            Destroy(SummonController.GetInstance().summonObject.gameObject);
        // The model comes from GameSession.CurSelectPetId, and any previous summon object is
        // destroyed first so only one pet exists.
        Transform pet = HeroLoader.Create3DPetByPetId(GameSession.CurSelectPetId);
        pet.parent = runPetParent; pet.localPosition = Vector3.zero;
        pet.localScale = Vector3.one;
        pet.gameObject.SetActive(true);
        // Overrides the unit scale set just above: 350 × 0.00001 = 0.0035 on every axis.
        pet.transform.localScale = new Vector3(350 * 0.00001f, 350 * 0.00001f, 350 * 0.00001f);

        SummonController.GetInstance().summonObject = pet.gameObject;
        PlayerSession.GetInstance().InitPet();
        PetIcon petIcon = HeroLoader.GetPetIconByPetId(GameSession.CurSelectPetId);
        // Summon attack type, life and cd are taken from the pet's PetIcon data.
        PlayerSession.GetInstance().InitSummon(petIcon.attackType, petIcon.life, petIcon.cd);


    }



    public void StartGameRun()
    {
        heroInfo.StopHeroAudio();
        heroInfo.StartRun();
        heroInfo.StartStopAni();
        // Disabling HeroInfo is the marker BackMainMenu checks to know the hero is in running
        // mode.
        heroInfo.enabled = false;
    }

    public void BackMainMenu()
    {
        if (heroInfo == null)
        {
            // If the hero was cleared, it is rebuilt from the current clothes selection before
            // being restored.
            ChangeHeroByClothesId_lanrivio(GameSession.CurSelectClothesId);
        }
        if (heroInfo.enabled == false)
        {
            heroInfo.enabled = true;
              heroInfo.BackHomeAni();
            heroInfo.PlayShow();
            heroInfo.PlayHeroAudio();
        }

    }
    void OnDisable()
    {
        GameSession.RefreshCurSelectClothes -= ChangeHeroByClothesId_lanrivio;
        GameSession.RefreshCurSelectPet -= ChangePetById_lanrivio;
        if (heroInfo != null)
        {
            heroInfo.StopHeroAudio();
            heroInfo = null;
        }
    }

}
