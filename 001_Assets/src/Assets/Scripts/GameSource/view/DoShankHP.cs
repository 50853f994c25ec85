using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Added to a heart of the HUD when the player loses that life: the heart turns gray and shakes a moment,
/// then this component removes itself (the heart stays gray until the life comes back).
/// </summary>
public class DoShankHP : MonoBehaviour
{
    private const float shankTime = 0.5f;
    private const float shankRange = 6f;

    private Vector3 startPosition;
    private float shankTimer;

    void Awake()
    {
        startPosition = transform.localPosition;
        Image image = GetComponent<Image>();
        if (image != null && _setup.GetInstance() != null)
        {
            image.material = _setup.GetInstance().grayMaterial;
        }
    }

    void Update()
    {
        shankTimer += Time.deltaTime;
        if (shankTimer < shankTime)
        {
            transform.localPosition = startPosition + new Vector3(Random.Range(-shankRange, shankRange), Random.Range(-shankRange, shankRange), 0f);
        }
        else
        {
            Destroy(this);
        }
    }

    void OnDestroy()
    {
        transform.localPosition = startPosition;
    }
}
