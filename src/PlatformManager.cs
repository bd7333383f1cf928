/*
 * Singleton that applies cached shop cars and game balance at start, then asks the server for the
 * current game version. On a match it refreshes balance, shop cars and exclusives in sequence and,
 * for a logged-in Facebook user, uploads garage cars and then last hopping; on a mismatch it opens
 * the old-version dialog. Sync methods send serialized settings data with token and nickname and
 * call their callback only on success.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using System;

public class PlatformManager : MonoBehaviour {

	public const string APP_NAME="lowriderscomeback";

	/// <summary>
	/// Set by the first instance to wake; later instances remove their own component.
	/// </summary>
	public static PlatformManager ins;
	public bool testMode=false;

	GameEventsManager gameEventsManager;
	CarManager carManager;

	DataFilesLoader<List<ShopCarData>> shopCarsLoader;

	DataFilesLoader<GameBalance> balanceLoader;

	void Awake(){
		if (ins == null) {
			ins = this;
		} else {
			Destroy (this);
		}
		gameEventsManager = FindObjectOfType<GameEventsManager> ();
		carManager = FindObjectOfType<CarManager> ();
		
	
	}

	public void Start(){
		
		// Cached data is applied first so the managers hold values before the server round trip
		// finishes.
		LoadExistData ();
		CheckGameVersionAndLoadData ();
	}	

	public void CheckGameVersionAndLoadData ()
	{
		var request = new PhpRequest<string>(new PhpClient (),"CurrentGameVersion", string.Empty);
		request.Execute ();
		request.WhenSuccess += (data) => {
			string serverVersion = request.SucessResponseData.Content.Trim();
			Debug.Log ("ApplicationVersion : " + Application.version + " request version  : " + serverVersion);
			// Exact string comparison after trimming the reply, so "1.2" against "1.2.0" counts as
			// a mismatch.
			if(Application.version == serverVersion) {
				// Each step starts only from the previous step's callback, so balance loads before
				// shop cars, and exclusives before the sync.
				LoadGameBalance (() => {
					LoadShopCars (() => {
						ExclusiveManager.ins.GetExclusiveFromDB(()=>{
							SyncLastHoppingAndCars ();
						});
					});
				});
			} else {
				ManagerLocator.Get<IDialogManager>().Open<OldVersionDialog>(false,null,serverVersion);
			}
		};
	}	
	/// <summary>
	/// Same version check as CheckGameVersionAndLoadData, but on a match it runs only the given
	/// callback.
	/// </summary>
	public void JustCheckVersionAndShowDialog (Action SuccesCallback) {
		var request = new PhpRequest<string>(new PhpClient (),"CurrentGameVersion", string.Empty);
		request.Execute ();
		request.WhenSuccess += (data) => {
			string serverVersion = request.SucessResponseData.Content.Trim();
			Debug.Log ("ApplicationVersion : " + Application.version + " request version  : " + serverVersion);
			if(Application.version == serverVersion) {
				if (SuccesCallback != null) SuccesCallback();
			} else {
				ManagerLocator.Get<IDialogManager>().Open<OldVersionDialog>(false,null,serverVersion);
			}
		};
	}

	public void SyncLastHoppingAndCars ()
	{	
		// Without a Facebook login nothing is synced.
		if(FB.IsLoggedIn){
			SyncCars(()=>{
				SyncLastHopping();
			});
		}
	}

	public void LoadExistData ()
	{
		// Loaders are kept in fields so LoadShopCars can read the cached list later.
		shopCarsLoader = new DataFilesLoader<List<ShopCarData>> ("ShopCarsV2",true);
		balanceLoader = new DataFilesLoader<GameBalance> ("GameBalanceV2",true);
		
		if (balanceLoader.Data != null) {
			gameEventsManager.Gamebalance = balanceLoader.Data;
		} 
		
		if (shopCarsLoader.Data != null) {
			carManager.shopCars = shopCarsLoader.Data;
		}
	}

	//Method for server part data saving
	public void SendCurrentCarOnServer (CarData carData)
	{
		var request = new PhpRequest <CarData> (new PhpClient (), "UpdateGarageCar", string.Empty).WithTokenAndNickname ();
		request.AddBytesData (new TinyJsonSerializer ().Serialize (carData));

		request.Execute ();

		request.WhenSuccess += (data) => {
			
		};
	}

	public void SyncCars (Action callbackSucces = null)
	{
		// With no garage cars no request is sent, so callbackSucces never runs in that case.
		if (ManagerLocator.Get<ISettingsManager>().GarageCars != null &&
			ManagerLocator.Get<ISettingsManager>().GarageCars.Count > 0) {
			var request = new PhpRequest <CarData> (new PhpClient (), "SyncGarageCars", string.Empty).WithTokenAndNickname ();
			request.AddBytesData (new TinyJsonSerializer ().Serialize (ManagerLocator.Get<ISettingsManager>().GarageCars));

			request.Execute ();

			request.WhenSuccess += (data) => {
				if(callbackSucces!=null)callbackSucces();
			};
		}
	}

	public void SyncLastHopping (Action callbackSucces = null)
	{
		// Needs a last hopping record with a non-empty CarID; otherwise no request is sent and the
		// callback is not called.
		if (ManagerLocator.Get<ISettingsManager>().LastHopping != null && !string.IsNullOrEmpty(ManagerLocator.Get<ISettingsManager>().LastHopping.CarID)) {
			var request = new PhpRequest <CarData> (new PhpClient (), "SetLastHopping", string.Empty).WithTokenAndNickname ();
			request.AddBytesData (new TinyJsonSerializer ().Serialize (ManagerLocator.Get<ISettingsManager>().LastHopping));

			request.Execute ();

			request.WhenSuccess += (data) => {
				if(callbackSucces!=null)callbackSucces();
			};
		}
	}

	public void Update ()
	{
		// Releasing the E key triggers a manual resync of cars, last hopping and shop cars.
		if (Input.GetKeyUp (KeyCode.E)) {
			SyncCars ();
			SyncLastHopping ();
			LoadShopCars();
		}
	}

	public void LoadGameBalance (Action callbackSucces = null)
	{
		gameEventsManager.FetchGameBalanceFromServer (() => {
			if(callbackSucces!=null)callbackSucces();
		});
	}


	public void LoadShopCars (Action callbackSucces = null)
	{
		List<ShopCarData> localListFromDeviceDB = shopCarsLoader.Data;

		// An empty cached list is ignored, keeping whatever shopCars already holds before the
		// server fetch.
		if (localListFromDeviceDB != null && localListFromDeviceDB.Count > 0) {
			carManager.shopCars = localListFromDeviceDB;
		}
		carManager.GetShopCarsFromDB (callbackSucces);
	}

}
public class PlayerModel
{
	public string fbID,iconUrl,name,last_name,email;

}
