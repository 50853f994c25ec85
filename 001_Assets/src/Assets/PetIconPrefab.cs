/*
 * Scroll-list item showing a pet's 3D model under petParent. On the first update it also
 * instantiates the pet's backpack model under petbagParent and leaves it inactive. Selecting the
 * item swaps the pet model for the backpack model, runs the layout callback and tells the ancestor
 * PetView which pet and index were chosen. BackPetModel swaps back, re-fetching the pet model if
 * it has been moved to another parent.
 */
using DKPro;
using LitJson;
using UnityEngine;

public class PetIconPrefab : BaseScrollPrefabView {

    public Transform petParent;
    public Transform petbagParent;
    public Transform positionTransform;
    public Transform scaleTransform;
    public GameObject yunObj;
    [HideInInspector]
    public Vector3 oldLocalPosition;
    [HideInInspector]
    public Transform scaleParent;
    [HideInInspector]
    public Transform oldParent;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int petId;
    public My_P_Layout.BackToModel layotCheckBackModel;
    bool isFirst = true;
    [HideInInspector]
    public DKPro.DKPet _model;
    bool isIn;
    GameObject petModel;
    GameObject petBeiBaoModel;
    bool isBeiBao;


    public override void UpdateUI() {
        base.UpdateUI();
        _model = GetModel<DKPet>();
        petId = _model.id;
        // The model is fetched from ViewBaseData on every UpdateUI, and its
        // SummonAnimatorController is disabled for this preview.
        petModel = ViewBaseData.getInstance().GetHeroMode(_model.id, petParent, false);
        petModel.GetComponent<lanrivio.SummonAnimatorController>().enabled = false;
        petModel.SetActive(true);
        if (isFirst) {
            CreateBeiBao();
            isFirst = false;
        }

    }

    private void CreateBeiBao() {
        // The prefab is loaded from Resources by bagAssetPath, and its root must carry a
        // Mode3DInfo component.
        GameObject go = Resources.Load(_model.bagAssetPath, typeof(GameObject)) as GameObject;
        Transform addTransform = GameObject.Instantiate(go.transform) as Transform;
        addTransform.parent = petbagParent;
        addTransform.localPosition = Vector3.zero;
        addTransform.localScale = Vector3.one;
        addTransform.localRotation = Quaternion.identity;
        // The clone's meshes take petbagParent's layer, so they render with the rest of that
        // hierarchy.
        int layer = petbagParent.gameObject.layer;
        Mode3DInfo temp = addTransform.GetComponent<Mode3DInfo>();
        temp.ChangeMeshLayer(layer);
        petBeiBaoModel = addTransform.gameObject;
        // The backpack stays hidden until PlayChangeBeiBao shows it.
        addTransform.gameObject.SetActive(false);
    }
    
    public void PlayChangeBeiBao() {
        if (petModel != null && petBeiBaoModel != null) {
            petBeiBaoModel.SetActive(true);
            petModel.SetActive(false);
            isBeiBao = true;
        }
    }

    public void BackPetModel() {
        // If the pet model has been reparented elsewhere, a model is fetched again under
        // petParent.
        if (petModel.transform.parent != petParent) {
            petModel = ViewBaseData.getInstance().GetHeroMode(_model.id, petParent, false);
            petModel.SetActive(true);
        }
        if (petModel != null && petBeiBaoModel != null) {
            petBeiBaoModel.SetActive(false);
            petModel.SetActive(true);
            isBeiBao = false;
        }
    }

    public override void OnSelect() {
        base.OnSelect();
        // The pet model is refreshed first, then the layout callback runs, and only then is the
        // swap to the backpack made, if it is not already showing.
        UpdateUI();
        if (layotCheckBackModel != null) {
            layotCheckBackModel();
        }
        if (!isBeiBao) {
            PlayChangeBeiBao();
        }
        // Requires a PetView among the ancestors; it receives the pet and this item's index.
        GetComponentInParent<PetView>().ChangePet(_model, index);
    }
}
