using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's decals, and the decals put on the cars: one of them at a time is being edited.
/// </summary>
public class NewDecalsManager : MonoBehaviour {

    public static NewDecalsManager ins;
    public List<ShopDecal> shopDecals = new List<ShopDecal>();
    public CarDecal currentDecal;

    void Awake() {
        ins = this;
    }

    public ShopDecal GetDecalByID(string id) {
        return shopDecals.Find(d => d.id == id);
    }

    public CarDecal InstanceNewDecal(CarSettings car, DecalData data, bool edit) {
        CarDecal decal = new GameObject("Decal " + data.uID).AddComponent<CarDecal>();
        decal.transform.SetParent(car.transform, false);
        decal.data = data;
        ApplyFlip(decal);
        car.decalTransforms.Add(decal);
        car.carData.decals.Add(data);
        if (edit) {
            currentDecal = decal;
        }
        return decal;
    }

    public void EditCurrentDecal(string uID) {
        currentDecal = CarManager.ins.lastSpawnedCar.decalTransforms.Find(d => d.data.uID == uID);
    }

    public void ChangeCurrentDecalColor(Color color) {
        currentDecal.data.color = color;
    }

    public void MirrorCurrentDecal() {
        currentDecal.data.mirrored = !currentDecal.data.mirrored;
        ApplyFlip(currentDecal);
    }

    public void InverseCurrentDecal() {
        currentDecal.data.inversed = !currentDecal.data.inversed;
        ApplyFlip(currentDecal);
    }

    /// <summary>
    /// Mirrored flips the decal left to right, inversed upside down.
    /// </summary>
    private void ApplyFlip(CarDecal decal) {
        decal.transform.localScale = new Vector3(decal.data.mirrored ? -1 : 1, decal.data.inversed ? -1 : 1, 1);
    }

    public void RemoveCurrentDecal() {
        CarSettings car = CarManager.ins.lastSpawnedCar;
        car.decalTransforms.Remove(currentDecal);
        car.carData.decals.Remove(currentDecal.data);
        Destroy(currentDecal.gameObject);
        currentDecal = null;
    }

    public void ExitFromEditingDecal() {
        currentDecal = null;
    }
}
