using UnityEngine;

public class DecalsDialogItem : MonoBehaviour,
    UnityEngine.EventSystems.IPointerClickHandler {
    public UnityEngine.UI.Image image;
    public DecalData decal;
    public DecalsDialog dialog;
    /// <summary>
    /// Keeps decal and dialog for the click handler. decal.spriteID must resolve in
    /// NewDecalsManager, because shopDecal is used without a null check.
    /// </summary>
    public void SetData(DecalData decal, DecalsDialog dialog) {
        this.dialog = dialog;
        this.decal = decal;


        ShopDecal shopDecal = NewDecalsManager.ins.GetDecalByID(decal.spriteID);
        // Forces full alpha before the colour reaches the image, so the swatch never shows
        // transparent.
        decal.color.a = 1;
        image.color = decal.color; //раскраска
        image.sprite = shopDecal.sprite;//спрайт
    }
    
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData) {
        dialog.SelectAndEditDecal(decal);//в диалоге есть список наклеек карты кар, при нажатии на одну, открывается див-диалог с ней
    }
}
