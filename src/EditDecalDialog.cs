/*
 * Dialog for editing one decal on the most recently spawned car. On open, it edits the car's
 * existing decal with the same uID or instances a new one. It also wires the color sliders to that
 * decal. Its buttons pass mirror, inverse, remove and color changes on to NewDecalsManager, and
 * Back returns to the decals list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class EditDecalDialog : BaseDialog {

    public ColorSlidersPanel slidersPanel;

    protected override void OnOpen(params object[] param) {
        DecalData data = (DecalData)param[0];

        CarSettings car = CarManager.ins.lastSpawnedCar;

        if (car.decalTransforms
         .FirstOrDefault(f => f.data.uID.Equals(data.uID)) != null) {
            NewDecalsManager.ins.EditCurrentDecal(data.uID);
        }
        else {
            NewDecalsManager.ins.InstanceNewDecal(car, data, true);
        }

        // Removing the handler first keeps repeated opens from attaching it more than once.
        slidersPanel.OnChangeColor -= ChangeDecalColor;
        slidersPanel.OnChangeColor += ChangeDecalColor;
        base.OnOpen(param);
    }

    public void ChangeDecalColor(Color color) {
        NewDecalsManager.ins.ChangeCurrentDecalColor(color);
    }

    public void MirrorDecal() {
        NewDecalsManager.ins.MirrorCurrentDecal();
    }

    public void InverseDecal() {
        NewDecalsManager.ins.InverseCurrentDecal();
    }

    public void RemoveDecal() {
        NewDecalsManager.ins.RemoveCurrentDecal();
        BackButtonActions();
    }


    public override void BackButtonActions() {
        NewDecalsManager.ins.ExitFromEditingDecal();
        Close();
        _dialogManager.Open<DecalsDialog>();
    }
}
