using System;
using System.Collections.Generic;
using UnityEngine;

public class ExclusiveManager : MonoBehaviour {

    public static ExclusiveManager ins;
    public List<ShopCarData> exclusiveCars = new List<ShopCarData>();

    void Awake() {
        ins = this;
    }

    public void GetExclusiveFromDB(Action callbackSucces) {
        var request = new PhpRequest<List<ShopCarData>>(new PhpClient(), "GetExclusive", string.Empty);
        request.Execute();
        request.WhenSuccess += (data) => {
            exclusiveCars = data.Content;
            if (callbackSucces != null) callbackSucces();
        };
    }
}
