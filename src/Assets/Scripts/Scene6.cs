/*
 * Runs the washing step: soap, then shower, then cloth, each unlocked in turn. Start clears the
 * shared cleaning flags, sets item to 1, redraws the jeep with the paint and rims stored in
 * GameManager, and starts the ad calls. Update advances item from 1 to 4 as each GameManager flag
 * turns true, giving the next tool button its action; reaching 4 shows the next button and plays
 * the finish effects once. Each Call method slides a tool in and disables its button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Scene6 : MonoBehaviour {
	
	/// <summary>
	/// Current wash step: 1 waits for soap, 2 for shower, 3 for cloth, 4 is done.
	/// </summary>
	int item;
	
	void Awake () { 
		// Unity Ads is initialized only where the platform supports it; elsewhere the scene runs
		// without it.
		if (Advertisement.isSupported) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		} else {
			Debug.Log ("Platform not supported");
		}
	}
	
	void Start () { 
		
		GameObject.Find("SoapParticle").GetComponent<Renderer> ().sortingOrder = 5;
		GameObject.Find("StarParticle").GetComponent<Renderer> ().sortingOrder = 5;
		GameObject.Find("WaterParticle").GetComponent<Renderer> ().sortingOrder = 5;
		// A higher sortingOrder draws on top, so Star_Particle_1 at 20 sits above the particles
		// set to 5.
		GameObject.Find("Star_Particle_1").GetComponent<Renderer> ().sortingOrder = 20;
		// Cleared here because the flags outlast the scene; a true value left over would let
		// Update skip a step.
		GameManager.Instance.clothclean=false;
		GameManager.Instance.shawerclean=false;
		GameManager.Instance.Soapcleanup=false;
		item=1;
		
		iTween.ScaleTo(GameObject.Find("Spunch"), iTween.Hash( "scale" , new Vector3(1.1f,1.1f,1f) , "easetype", iTween.EaseType.linear,"looptype","pingpong","speed" , 2));

		// PaintNum and TyerNum come from the paint and rim step; a value outside 1 to 4, such as
		// 0, leaves the default sprites.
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

		GameObject.Find ("EndParticle").GetComponent<Renderer> ().sortingOrder = 8;

		// Started by name, so renaming Ads_Initial stops this call from finding it.
		StartCoroutine ("Ads_Initial");

		AdsHandler.Instance.ShowAdmobInterstitial();
		
	}

	IEnumerator Ads_Initial(){
		yield return new WaitForSeconds (2);
		AdsHandler.Instance.InitializeAdmobInterstitial();
	}

	void Update () {
		
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(1);
		}
		
		// At most one branch runs per frame, and each needs both its flag and the matching item,
		// so steps unlock in order even if a later flag is already true.
		if (GameManager.Instance.Soapcleanup && item == 1 ) {
			// The string must match ShawerCall; Shawer1 gets no action until soap cleanup is done.
			GameObject.Find("Shawer1").GetComponent<tk2dButton>().ActionDown="ShawerCall";
			item=2;
		}else if (GameManager.Instance.shawerclean && item == 2 ) {
			GameObject.Find("Cloth1").GetComponent<tk2dButton>().ActionDown="ClothCall";
			item=3;
		}else if (GameManager.Instance.clothclean && item == 3){
			// item is set to 4 first so this branch, with its ad and effects, never repeats.
			item=4;
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash( "x",4.28f,  "y", 0.87f,  "easetype", iTween.EaseType.linear, "time", 1f,"islocal",true,"oncomplete","","oncompletetarget",gameObject));
			iTween.ScaleTo(GameObject.Find("NextBtn"), iTween.Hash( "scale" , new Vector3(1.1f,1.1f,1f) ,"easetype", iTween.EaseType.linear,"looptype","pingpong","speed" , 2 ));

			AdsHandler.Instance.ShowChartboost();

			GameObject.Find("FinalSound").GetComponent<AudioSource>().Play();
			GameObject.Find("Star_Particle_1").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("EndParticle").GetComponent<ParticleSystem> ().Play ();
		}
		
		
	}
	
	void Soapcall () {
		iTween.MoveTo(GameObject.Find("Soap"), iTween.Hash("x" , 0.8084875f, "y" , -0.232985f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));
		GameObject.Find ("BtnSound").GetComponent<AudioSource> ().Play ();
		// Disabling Spunch and stopping its tweens ends the pulse from Start and blocks a second
		// press.
		GameObject.Find ("Spunch").GetComponent<tk2dButton> ().enabled=false;
		iTween.Stop (GameObject.Find ("Spunch"));
	}
	
	void ShawerCall () {
		iTween.MoveTo(GameObject.Find("Shawer"), iTween.Hash("x" , 1.04389f, "y" , 0.04419494f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));
		GameObject.Find ("BtnSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Shawer1").GetComponent<tk2dButton> ().enabled=false;
		// iTween.Stop without a type stops every tween on Shawer1.
		iTween.Stop (GameObject.Find ("Shawer1"));
	}
	
	void ClothCall () {
		iTween.MoveTo(GameObject.Find("Cloth"), iTween.Hash("x" , 0.8084875f, "y" , -0.232985f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));
		GameObject.Find ("BtnSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Cloth1").GetComponent<tk2dButton> ().enabled=false;
		iTween.Stop (GameObject.Find ("Cloth1"));
	}
	
	void NextLevel () {
		// Moves on to scene index 6, unlike Escape, which returns to scene 1.
		Application.LoadLevel(6);
		GameObject.Find("Star_Particle_1").GetComponent<ParticleSystem>().Stop();
	}
}
