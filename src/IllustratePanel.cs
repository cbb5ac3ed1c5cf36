/*
 * Monster gallery with a list page and a model page. The model page shows one monster with stat
 * bars, scaled by pinch and rotated by drag through FingerGestures events that are subscribed only
 * while the panel is enabled. Previous, Next and ShowModel all go through UpdateUI, which picks
 * the visible monster, resets its scale and rotation and sets its localized name. Back reactivates
 * the sibling map panel and destroys this panel.
 */
using UnityEngine;

public class IllustratePanel : MonoBehaviour
{
    public GameObject listPage;
    public GameObject modelPage;

    public GameObject[] monsters;

    public UILabel nameLabel;

    public UISprite attackSprite;
    public UISprite attackSpeedSprite;
    public UISprite moveSpeedSprite;
    public UISprite hpSprite;

    public float step;

    public int currentIndex;

    /// <summary>
    /// Zoom factor of the shown monster, reset to 1 on each selection and kept between minScale and
    /// maxScale.
    /// </summary>
    public float scaleValue;
    public float minScale;
    public float maxScale;
    public float scaleSpeed;
    public float rotateSpeed;

    /// <summary>
    /// Transform the gesture handlers act on. It is set by UpdateUI, which OnEnable runs before
    /// subscribing to gestures.
    /// </summary>
    private Transform currentTrans;

    private GameObject mapPanel;

    void OnEnable()
    {
        listPage.SetActive(true);
        modelPage.SetActive(false);

        currentIndex = 0;
        UpdateUI();

        FingerGestures.OnPinchMove += HandleOnPinchMove;
        FingerGestures.OnDragMove += HandleOnDragMove;
    }

    void OnDisable()
    {
        FingerGestures.OnPinchMove -= HandleOnPinchMove;
        FingerGestures.OnDragMove -= HandleOnDragMove;
    }

    private void HandleOnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        // The pinch delta accumulates: delta 0.5 with scaleSpeed 2 adds 1 before the clamp. Scale
        // stays uniform on all axes.
        scaleValue += delta * scaleSpeed;
        scaleValue = Mathf.Clamp(scaleValue, minScale, maxScale);
        currentTrans.localScale = Vector3.one * scaleValue;
    }

    private void HandleOnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        Vector3 direction = new Vector3(delta.x, delta.y, 0);
        // Crossing the drag direction with Vector3.back gives an axis in the screen plane at right
        // angles to the drag. The turn grows with drag length times rotateSpeed.
        Vector3 rotateAxis = Vector3.Cross(direction, Vector3.back);
        currentTrans.RotateAround(-rotateAxis, delta.magnitude * rotateSpeed);
    }

    public void Previous()
    {
        currentIndex--;
        UpdateUI();
    }

    public void Next()
    {
        currentIndex++;
        UpdateUI();
    }

    /// <summary>
    /// Stats are turned into fill amounts by multiplying by step, so attack 4 with step 0.2 fills
    /// 0.8. The index passes through the same clamp as Previous and Next.
    /// </summary>
    public void ShowModel(int index, int attack, int attackSpeed, int moveSpeed, int hp)
    {
        currentIndex = index;
        UpdateUI();

        attackSprite.fillAmount = attack * step;
        attackSpeedSprite.fillAmount = attackSpeed * step;
        moveSpeedSprite.fillAmount = moveSpeed * step;
        hpSprite.fillAmount = hp * step;

        listPage.SetActive(false);
        modelPage.SetActive(true);
    }

    public void Back()
    {
        // Finds the sibling named Panel MAP under the same parent and shows it before this panel
        // is destroyed.
        mapPanel = transform.parent.FindChild("Panel MAP").gameObject;
        mapPanel.SetActive(true);

        Destroy(this.gameObject);
    }

    public void BackToList()
    {
        modelPage.SetActive(false);
        listPage.SetActive(true);
    }

    private void UpdateUI()
    {
        // With the clamp, Previous on the first monster and Next on the last leave the selection
        // unchanged.
        currentIndex = Mathf.Clamp(currentIndex, 0, monsters.Length - 1);

        for (int i = 0; i < monsters.Length; i++)
        {
            if (i == currentIndex)
            {
                currentTrans = monsters[i].transform;

                currentTrans.localScale = Vector3.one;
                currentTrans.localRotation = Quaternion.identity;

                scaleValue = 1f;

                // Names come from keys of the form MONSTER<index>_NAME, such as MONSTER2_NAME. A
                // missing key shows placeholder text instead.
                if (Localization.Exists("MONSTER" + currentIndex + "_NAME"))
                {
                    nameLabel.text = Localization.Get("MONSTER" + currentIndex + "_NAME");
                }
                else
                {
                    nameLabel.text = "monster " + currentIndex + "'s name not exists";
                }
            }

            monsters[i].SetActive(i == currentIndex);
        }
    }
}
