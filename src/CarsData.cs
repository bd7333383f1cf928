/*
 * Scene component exposing a public list of shop car entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarsData : MonoBehaviour {

	public List<ShopCarData> ShopCars;
}
