using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the decals of the car being edited, then a new one of each shop decal.
/// </summary>
public class DecalsDialog : BaseDialog {

    public DecalsDialogItem itemTemplate;
    public List<DecalsDialogItem> items = new List<DecalsDialogItem>();

    protected override void OnOpen(params object[] param) {
        foreach (DecalsDialogItem item in items) {
            Destroy(item.gameObject);
        }
        items.Clear();

        List<DecalData> decals = new List<DecalData>(CarManager.ins.lastSpawnedCar.carData.decals);
        foreach (ShopDecal shopDecal in NewDecalsManager.ins.shopDecals) {
            decals.Add(new DecalData { uID = Guid.NewGuid().ToString(), spriteID = shopDecal.id });
        }
        foreach (DecalData decal in decals) {
            DecalsDialogItem item = Instantiate(itemTemplate, itemTemplate.transform.parent);
            item.gameObject.SetActive(true);
            item.SetData(decal, this);
            items.Add(item);
        }
        base.OnOpen(param);
    }

    public void SelectAndEditDecal(DecalData decal) {
        Close();
        _dialogManager.Open<EditDecalDialog>(false, null, decal);
    }
}
