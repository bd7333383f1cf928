/*
 * Plain data pairing a nickname with a list of CarData entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserAndCar {
    public string Nickname;
    public List<CarData> Cars;
}
