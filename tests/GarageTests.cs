/*
 * Drives the garage dialogs in a built free-ride scene: decals are added, edited, recoloured,
 * mirrored and removed on the spawned car, and a paint type is chosen. Dialogs are opened through
 * the IDialogManager from ManagerLocator and found with FindObjectOfType, whose null result the
 * tests use to see that a dialog has closed.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
    static IDialogManager Dialogs => ManagerLocator.Get<IDialogManager>();
    static DecalsDialog List => Object.FindObjectOfType<DecalsDialog>();
    static EditDecalDialog Editor => Object.FindObjectOfType<EditDecalDialog>();

    [Fact]
    public void DecalIsAddedEditedRecolouredAndRemoved()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        CarSettings car = CarManager.ins.lastSpawnedCar;
        Dialogs.Open<DecalsDialog>();
        // The list starts with three shop decals; clicking the one at index 1 adds a decal with
        // sprite ID "2" and closes the list.
        Assert.Equal(3, List.items.Count);
        Assert.Same(NewDecalsManager.ins.shopDecals[1].sprite, List.items[1].image.sprite);

        List.items[1].OnPointerClick(null);
        Assert.Null(List);
        Assert.Equal("2", car.decalTransforms[0].data.spriteID);
        // The same DecalData object is held by the placed decal and by the car's saved data, not a
        // copy.
        Assert.Same(car.decalTransforms[0].data, car.carData.decals[0]);

        Play.Key(KeyCode.Escape);
        Assert.Null(NewDecalsManager.ins.currentDecal);
        // Escape from the editor reopens the list with four items, and the item at index 0 is the
        // decal already placed, since clicking it adds nothing and selects it.
        Assert.Equal(4, List.items.Count);
        List.items[0].OnPointerClick(null);
        Assert.Single(car.decalTransforms);
        Assert.Same(car.decalTransforms[0], NewDecalsManager.ins.currentDecal);
        // The other sliders are left at 0, so red 0.5 is expected to give the colour (0.5, 0, 0).
        Editor.slidersPanel.red.value = 0.5f;
        Editor.slidersPanel.ChangeColor();
        Assert.Equal(new Color(0.5f, 0, 0), car.carData.decals[0].color);

        Editor.RemoveDecal();
        Assert.Empty(car.decalTransforms);
        Assert.Empty(car.carData.decals);
        Assert.Equal(3, List.items.Count);
    }

    [Fact]
    public void DecalIsMirroredAndInversed()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        // Opens the editor directly with a decal's data instead of through the list.
        Dialogs.Open<EditDecalDialog>(false, null, new DecalData { uID = "d1", spriteID = "1" });
        Transform decal = CarManager.ins.lastSpawnedCar.decalTransforms[0].transform;
        Editor.MirrorDecal();
        Assert.Equal(new Vector3(-1, 1, 1), decal.localScale);
        // After InverseDecal, a further mirror is expected to turn (-1, 1, 1) into (1, -1, 1).
        Editor.InverseDecal();
        Editor.MirrorDecal();
        Assert.Equal(new Vector3(1, -1, 1), decal.localScale);
        Assert.True(CarManager.ins.lastSpawnedCar.carData.decals[0].inversed);
    }

    [Fact]
    public void PaintTypeSelectorAppliesItsMaterial()
    {
        Play.Scene(GameTypes.FREE_RIDE);
        var selector = new GameObject("Metallic").AddComponent<MaterialTypeSelector>();
        // The selector is built by hand, so its paintDialog field is set by name to the opened
        // PaintCarDialog before the click.
        GameScene.Set(selector, "paintDialog", Dialogs.Open<PaintCarDialog>());
        selector.colorType = ColorType.METALLIC;
        selector.OnPointerClick(null);
        Assert.Equal("METALLIC", CarManager.ins.lastSpawnedCar.bodyMaterial.name);
        Assert.Equal(ColorType.METALLIC, CarManager.ins.lastSpawnedCar.carData.colorType);
    }
}
