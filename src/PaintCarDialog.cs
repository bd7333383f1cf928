using System.Collections.Generic;

public class PaintCarDialog : BaseDialog {

    public List<CarMaterial> carMaterials = new List<CarMaterial>();

    public void ChangeMaterialType(ColorType colorType) {
        CarSettings car = CarManager.ins.lastSpawnedCar;
        car.bodyMaterial = carMaterials.Find(m => m.colorType == colorType).material;
        car.carData.colorType = colorType;
    }
}
