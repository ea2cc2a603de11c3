/*
 * Runs the sanding, paint and rim step for the jeep. Start clears shared GameManager flags, resets
 * PaintCount and pulses the Sand button, and SandPaperCall brings in the sandpaper. Update waits
 * for GameManager.Instance.JeepChange to turn true, then wires the Paint and Rim buttons and sets
 * PaintCount to 1. Each paint or rim pick adds one, so one of each makes 3; Update then shows the
 * next button and parks PaintCount at 4 so that block runs once. NextLevel leaves and records
 * progress in PlayerPrefs.
 */
using UnityEngine;

public class Scene5 : MonoBehaviour {

	void Start () {

		// The pulse keeps looping until SandPaperCall stops this ScaleTo.
		iTween.ScaleTo(GameObject.Find("Sand"), iTween.Hash( "scale" , new Vector3(1.1f,1.1f,1f) , "easetype", iTween.EaseType.linear,"looptype","pingpong","speed" , 1));

		// These flags live in GameManager.Instance and outlast the scene, so they are cleared
		// here; Update relies on JeepChange starting false.
		GameManager.Instance.JeepChange=false;
		GameManager.Instance.Soapcleanup=false;
		GameManager.Instance.shawerclean=false;
		GameObject.Find ("EndParticle").GetComponent <Renderer> ().sortingOrder = 8;
		// PaintCount 0 is the state Update waits in before the Paint and Rim buttons get their
		// actions.
		GameManager.Instance.PaintCount=0;
		
	}

	/// <summary>
	/// Stops only the ScaleTo on Sand and disables its button, so the sandpaper comes in once.
	/// </summary>
	void SandPaperCall () {
			iTween.MoveTo(GameObject.Find("SandSheet"), iTween.Hash("x" , 0.8084875f, "y" , -0.232985f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));
			iTween.Stop(GameObject.Find("Sand"),"ScaleTo");
			GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Sand").GetComponent<tk2dButton> ().enabled = false;
	}

	void Paintbtn () {
		iTween.MoveTo(GameObject.Find("PaintPop"), iTween.Hash("x" , 0.8084875f, "y" , 0.4716177f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
		
	}
	
	void RimBtn () {
		iTween.MoveTo(GameObject.Find("RimPop"), iTween.Hash("x" , 0.8084875f, "y" , 0.4716177f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
		
	}

	/// <summary>
	/// select 1 to 4 picks a paint sprite and stores the same number in PaintNum, which later
	/// scenes read to redraw the jeep; any other value changes no sprite but still closes the
	/// popup, counts as a pick and plays the effects.
	/// </summary>
	void PaintType (int select){

		switch (select){
		case 1:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-red");
			GameManager.Instance.PaintNum = 1;
			break;
			
		case 2:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-blue");
			GameManager.Instance.PaintNum = 2;
			break;
			
		case 3:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-green");
			GameManager.Instance.PaintNum = 3;
			break;
			
		case 4:
			GameObject.Find("Jeep1").GetComponent<tk2dSprite>().SetSprite("jeep-paint-peach");
			GameManager.Instance.PaintNum = 4;
			break;
		}

		iTween.MoveTo(GameObject.Find("PaintPop"), iTween.Hash("x" , 14f, "y" , 0.4716177f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));

		// Counted per pick, not per kind: starting from 1, two paint picks also reach 3.
		GameManager.Instance.PaintCount++;
		GameObject.Find ("PaintSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("EndParticle").GetComponent<ParticleSystem> ().Play ();
	}

	/// <summary>
	/// Same pattern as PaintType for both wheels, storing the choice in TyerNum; rim picks share
	/// PaintCount with paint picks.
	/// </summary>
	void RimType (int select){
		
		switch (select){
		case 1:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim1");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim1");
			GameManager.Instance.TyerNum = 1;
			break;
			
		case 2:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim2");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim2");
			GameManager.Instance.TyerNum = 2;
			break;
			
		case 3:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim3");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim3");
			GameManager.Instance.TyerNum = 3;
			break;
			
		case 4:
			GameObject.Find("Rimc1").GetComponent<tk2dSprite>().SetSprite("rim4");
			GameObject.Find("Rimc2").GetComponent<tk2dSprite>().SetSprite("rim4");
			GameManager.Instance.TyerNum = 4;
			break;
		}
		
		iTween.MoveTo(GameObject.Find("RimPop"), iTween.Hash("x" , 14f, "y" , 0.4716177f,  "easetype", iTween.EaseType.easeOutQuart, "time", 1f));

		GameManager.Instance.PaintCount++;

		// RotateBy adds one full turn to each wheel over one second, whatever angle it starts
		// from.
		iTween.RotateBy (GameObject.Find ("Rimc1"), iTween.Hash ("z", 360, "easetype", iTween.EaseType.linear, "time", 1));
		iTween.RotateBy (GameObject.Find ("Rimc2"), iTween.Hash ("z", 360, "easetype", iTween.EaseType.linear, "time", 1));

		GameObject.Find ("TyerSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("EndParticle").GetComponent<ParticleSystem> ().Play ();
	}
	
	void Update () {
		
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(1);
		}

		// Runs once, because setting PaintCount to 1 makes the condition false on later frames.
		// The ActionDown strings must match method names here, so renaming Paintbtn or RimBtn
		// breaks the buttons.
		if (GameManager.Instance.JeepChange && GameManager.Instance.PaintCount == 0) {
			
			GameObject.Find ("Paint").GetComponent<tk2dButton>().ActionDown="Paintbtn";
			GameObject.Find ("Rim").GetComponent<tk2dButton>().ActionDown="RimBtn";
			GameManager.Instance.PaintCount = 1;
		}

		// Example: after wiring PaintCount is 1, a paint pick makes 2, a rim pick makes 3 and this
		// block fires; setting 4 keeps it from restarting the tweens every frame.
		if (GameManager.Instance.PaintCount == 3) {
			
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash( "x",4.28f,  "y", 0.87f,  "easetype", iTween.EaseType.linear, "time", 1f,"islocal",true,"oncomplete","","oncompletetarget",gameObject));
			iTween.ScaleTo(GameObject.Find("NextBtn"), iTween.Hash( "scale" , new Vector3(1.1f,1.1f,1f) ,"easetype", iTween.EaseType.linear,"looptype","pingpong","speed" , 2 ));

			
			GameObject.Find ("EndParticle").GetComponent<ParticleSystem> ().Play ();

			GameManager.Instance.PaintCount = 4;
		}


	}

	void NextLevel () {
		Application.LoadLevel(1);
		// GetInt returns 0 when the key is absent, so the first finish stores 4; a higher saved
		// value is never lowered.
		if (PlayerPrefs.GetInt ("Level") < 4) {
			PlayerPrefs.SetInt ("Level",4);
		}
	}
}
