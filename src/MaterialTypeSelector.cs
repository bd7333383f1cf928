/*
 * A UI element that, on any pointer click, tells the assigned paint dialog to switch to this
 * element's colorType.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MaterialTypeSelector : MonoBehaviour, IPointerClickHandler
{

    public Toggle toggle;

    [SerializeField]
    private PaintCarDialog paintDialog;
    public ColorType colorType;

    public void OnPointerClick(PointerEventData eventData)
    {

        paintDialog.ChangeMaterialType(colorType);

    }
}
