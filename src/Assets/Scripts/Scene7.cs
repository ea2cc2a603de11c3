/*
 * Shows the finished jeep. Start drives it in with spinning tires, redraws its paint and rims from
 * GameManager's PaintNum and TyerNum, and shows a Unity ad if one is ready. When the drive-in
 * tween completes, Tyr_Stoped halts the tires. Replay, Rate and Home are button actions that
 * change scene or open the store page, and each logs an analytics event through AdsHandler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Scene7 : MonoBehaviour {

    void Awake() {

        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
    }
	
	void Start () {

		// Tyr_Stoped is named as the completion callback on this object, so the tires stop when
		// the jeep arrives after one second; renaming it breaks that link.
		iTween.MoveTo(GameObject.Find("Jeep1"), iTween.Hash("x", -0.405097f,"y", -1.955097f, "time" , 1, "easetype" , iTween.EaseType.linear, "onComplete",  "Tyr_Stoped","OnCompleteTarget" , gameObject ));
		// No looping, so each tire turns at most once; Tyr_Stoped may cut the turn short.
		iTween.RotateBy(GameObject.Find("Tyer1"), iTween.Hash("z", 360 , "looptype", iTween.LoopType.none , "speed" , 100));
		iTween.RotateBy (GameObject.Find("Tyer2"), iTween.Hash ("z",360,"looptype", iTween.LoopType.none ,"speed" , 100));

		GameObject.Find ("Car_Stoped").GetComponent<AudioSource> ().Play ();

		
		// Values outside 1 to 4 leave the sprites the scene starts with.
		switch (GameManager.Instance.PaintNum){
		case 1:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-red");
			break;
			
		case 2:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-blue");
			break;
			
		case 3:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-green");
			break;
			
		case 4:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-peach");
			break;
		}
		
		switch (GameManager.Instance.TyerNum){
		case 1:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim1");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim1");
			break;
			
		case 2:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim2");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim2");
			break;
			
		case 3:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim3");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim3");
			break;
			
		case 4:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim4");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim4");
			break;
		}



		GameObject.Find ("StarParticle").GetComponent<Renderer> ().sortingOrder = 8;


		StartCoroutine ("Car_Stoped_Sound");

        // IsReady gates Show, so without a loaded ad the scene simply goes on.
        if (Advertisement.IsReady())
        {
            Debug.Log("Unity Ad Show");
            Advertisement.Show();
        }


	}

	IEnumerator Car_Stoped_Sound(){

		yield return new WaitForSeconds (1);
	}

	/// <summary>
	/// Stops every tween on both tires, whether or not their turn has finished.
	/// </summary>
	void Tyr_Stoped () {
		iTween.Stop(GameObject.Find("Tyer1"));
		iTween.Stop(GameObject.Find("Tyer2"));
	}
	
	void Update () {
		
		if(Input.GetKey(KeyCode.Escape)){
			// Escape goes to scene 0, the same target as Home.
			Application.LoadLevel(0);
		}
		
	}
	
	void Replay () {
		// Goes back to scene 1, the index the earlier scenes use for Escape.
		Application.LoadLevel(1);
		AdsHandler.Instance.LogEventGoogleAnalytic("replay jeep tuneup");
	}
	
	void Rate () {
		// Opens the store page through the platform's URL handler, then logs the choice.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.renrevik.mechanic.mark.car.tuneup");
		AdsHandler.Instance.LogEventGoogleAnalytic("Rate jeep tuneup");
	}
	
	void Home () {
		Application.LoadLevel(0);
		AdsHandler.Instance.LogEventGoogleAnalytic("Home jeep tuneup");
	}
	
}
