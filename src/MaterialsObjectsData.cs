/*
 * Serializable records pairing a Material with a car part type, color type or integer tire type,
 * so Unity can edit and store them.
 */
using UnityEngine;
using System;

[Serializable]
public class CarPartMaterial{
	public CarPartType partType;
	public Material material;
	public CarPartMaterial(){  }
	public CarPartMaterial(CarPartType partType,Material material){
		this.partType=partType;
		this.material=material;
	}
}
[Serializable]
public class CarMaterial{
	public Material material;
	public ColorType colorType;
}
[Serializable]
public class TireMaterial{
	public Material material;
	public int tireType;
}
