using UnityEngine;

/// <summary>
/// Each step in this scene starts the next one by name: iTween "oncomplete" strings, tk2d button
/// ActionDown strings and tk2dSpriteAnimator.AnimationCompleted. Renaming any step method silently
/// breaks the chain. The chain runs JeepStart, then OilLeakStart, OilLeakStop, JeepPush,
/// OilAnimationPlay, OilFilling, PetrolCapOpen, PetrolCapOpenChange, PetrolNozel,
/// PetrolFillComplete, PetrolBack and NextLevel.
/// </summary>
public class Scene3 : MonoBehaviour {
		void Start ()
		{
				//First enters the jeep
				iTween.MoveTo(GameObject.Find("Jeep"), iTween.Hash("x",4.452148f,
																"y",-2.573908f,
																"easetype",iTween.EaseType.linear,
																"time",1.0f));
				//--------------------This is the start  indicator we are using------------------------
				iTween.MoveTo(GameObject.Find ("Start"), iTween.Hash("x",3.9f,
						"y",-2.51f,
						"easetype",iTween.EaseType.linear,
						"delay",1f,
						"time",1f));

				// This uses "speed" with a pingpong loop, so the pulse repeats until something
				// stops it instead of ending after a fixed time.
				iTween.ScaleTo(GameObject.Find("Start"),iTween.Hash(
				"scale",new Vector3(1.1f,1.1f,1.0f),
				"easetype",iTween.EaseType.linear,
				"looptype","pingpong",
				"speed",2
				));
		GameManager.Instance.CleanClean = false;
				// Order 8 keeps the end particles drawn above sprites with a lower order. Scene4
				// uses 10 for its spot particles, so keep these relative.
				GameObject.Find ("EndParticle").GetComponent<Renderer>().sortingOrder = 8;
		}

		/// <summary>
		/// Jeep going to rotating the jeep after enters the jeep.
		/// </summary>
		void JeepStart()
		{
				// The second JeepPul move has a delay of 1, equal to this move's time of 1, so it
				// starts as this one ends and finishes at 3 s, when OilLeakStart fires.
				iTween.MoveTo(GameObject.Find("JeepPul"),iTween.Hash("y", .906121f,"easetype",iTween.EaseType.linear,
						"time",1.0f));
				//-------Crossing the start arrow--------
				iTween.MoveTo(GameObject.Find ("Start"),iTween.Hash(	"x",12.0f,
																"easetype",iTween.EaseType.linear,
																"time",1f	));
				//-------Jeep going to rotating---------
				iTween.RotateTo(GameObject.Find ("Jeep"),iTween.Hash("Z",-12.5f,
																"easetype",iTween.EaseType.linear,
																"delay",1,
																"time",2.0f));
				//---------Jeep going to run the jeep-----------
				iTween.MoveTo(GameObject.Find("JeepPul"), iTween.Hash(	"x",-2.765794f,
																"y",2.493863f,
																"easetype",iTween.EaseType.linear,
																"delay",1,
																"time",2.0f,
																"oncomplete","OilLeakStart",
																"oncompletetarget",gameObject
				));

				GameObject.Find ("DownSound").GetComponent<AudioSource>().Play();
				GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();

		}

		/// <summary>
		/// Oil Tank Unscrewing Effect
		/// </summary>
		void OilLeakStart()
		{
				//------------The floor is getting wet--------
				iTween.ScaleTo(GameObject.Find("FlorOil"),iTween.Hash(
				"scale",new Vector3(1.1f,1.1f,1.0f),
				"easetype",iTween.EaseType.linear,
				"time",2.0f
						));
				//-----sparkle oil------
				GameObject.Find ("UsedOil").GetComponent<tk2dSpriteAnimator>().Play ();
				// This assigns the handler rather than adding one with +=, so it replaces any
				// earlier handler on UsedOil and only OilLeakStop runs when the clip ends.
				GameObject.Find ("UsedOil").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = OilLeakStop;


		}

		/// <summary>
		/// Oil Drum Stop
		/// </summary>
		void OilLeakStop(tk2dSpriteAnimator animator,tk2dSpriteAnimationClip clip)
		{
				//------------The hand touches the oil------------------
				iTween.MoveTo(GameObject.Find("Bar"), iTween.Hash(	"x",-3.96f,
						"y",-0.04408503f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f));
				//----------Touch the oil hand-----
				iTween.ScaleTo(GameObject.Find("Cleaner"),iTween.Hash(
				"scale",new Vector3(1.1f,1.1f,1.0f),
				"easetype",iTween.EaseType.linear,
				"looptype","pingpong",
				"speed",1
				));
				//-------Push  Button-----
				iTween.ScaleTo(GameObject.Find("Push"), iTween.Hash("scale", new Vector3(1.1f,1.1f,1.0f),
						"easetype",iTween.EaseType.linear,
						"looptype","pingpong",
						"speed",1
						));

		}

		/// <summary>
		/// Now Jeep going to open the dicky
		/// *red arrow going to appear on push button
		/// *Activating the push button
		/// </summary>
		void JeepPush()
		{
				// The sprite name must exist in the Jeep sprite's collection.
				GameObject.Find("Jeep").GetComponent<tk2dSprite>().SetSprite("jeep-bonat-open");
			//------Red Arrow Crossing the push button going to show the user------
				iTween.MoveTo(GameObject.Find("Push"), iTween.Hash(	"x",14f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f));
				//--------When we clicked the push  button it going to enlarge and shrink------
				iTween.ScaleTo(GameObject.Find("OilBottle"),iTween.Hash(
				"scale",new Vector3(1.1f,1.1f,1.0f),
				"easetype",iTween.EaseType.linear,
				"looptype","pingpong",
				"speed",1
				));
				// Every call adds another Drag component, so this step must run only once per
				// scene load.
				GameObject.Find ("OilBottle").AddComponent<Drag>();
				GameObject.Find ("ClickSound").GetComponent<AudioSource>().Play();
		}


/// <summary>
/// This is the Event Trigger  if any one pressed on the  oil bottle
/// </summary>
public void OilAnimationPlay()
{
				//*Un-corked the bottle
				//When the user cklicked the push button and  the  oil bottle going to icon its uncorked.
				iTween.MoveTo(GameObject.Find("OilBottle"),iTween.Hash(
				"x",1.216561f,
				"y",0.9364723f,
				"easetype",iTween.EaseType.linear,
				"time",1.0f,
				"islocal",true
				));

				// Timeline from the press: the move runs 0 to 1 s, this tilt 1 to 1.5 s, the oil
				// layer grows 1.5 to 4.5 s and the sound starts at 2 s.
				iTween.RotateTo(GameObject.Find("OilBottle"),iTween.Hash(
				"z",-80f,
				"easetype",iTween.EaseType.linear,
				"delay",1,
				"time",0.5f
				));
				//---------Oil going to fulfill the jeep-------
				iTween.ScaleTo(GameObject.Find("OilLayer"),iTween.Hash(
				"scale",new Vector3(1.0f,1.0f,1.0f),
				"easetype",iTween.EaseType.linear,
				"delay",1.5f,
				"time",3.0f,
				"oncomplete","OilFilling",
				"oncompletetarget",gameObject

				));

				// The sound keeps playing until OilFilling stops it at about 4.5 s.
				GameObject.Find ("OilSound").GetComponent<AudioSource>().PlayDelayed(2);


}


		/// <summary>
		/// *Oil bottle going to move from jeep
		/// </summary>
		void OilFilling()
		{
				GameObject.Find ("OilSound").GetComponent<AudioSource>().Stop();
				// Timeline from OilFilling: the layer shrinks 1 to 2 s, the bottle tilts 3 to 3.5
				// s and leaves 3.5 to 4.5 s, then PetrolCapOpen fires.
				iTween.ScaleTo(GameObject.Find("OilLayer"),iTween.Hash(
				"scale",new Vector3(0f,0f,1.0f),
				"easetype",iTween.EaseType.linear,
				"delay",1,
				"time",1.0f
				));

				iTween.MoveTo(GameObject.Find("OilBottle"),iTween.Hash(
				"x",-12f,
				"y",1.620132f,
				"easetype",iTween.EaseType.linear,
				"delay",3.5f,
				"time",1.0f,
				"islocal",true,
				"oncomplete","PetrolCapOpen",
				"oncompletetarget",gameObject
				));

				iTween.RotateTo(GameObject.Find("OilBottle"),iTween.Hash(
				"z",-80f,
				"easetype",iTween.EaseType.linear,
				"delay",3,
				"time",0.5f
				));
		}

/// <summary>
/// *In next step we have to open the jeep fuel tank
/// *Petrol cup enlarding 
/// </summary>
void PetrolCapOpen()
{
				// The button is created here at runtime, so the fuel cap cannot be clicked before
				// the bottle leaves. ActionDown must match the PetrolCapOpenChange method name.
				GameObject.Find ("JeepPetrol").AddComponent<tk2dButton>().ActionDown = "PetrolCapOpenChange"; //-Add dynamically Button-
				// The button sends its action to the object named "Scene3", so this script must
				// sit on that object.
				GameObject.Find ("JeepPetrol").GetComponent<tk2dButton>().targetObject = GameObject.Find ("Scene3");
				iTween.MoveTo(GameObject.Find("indicator"), iTween.Hash("x",3.91f,
																"y",-0.64f,
																"easetype",iTween.EaseType.linear,
																"delay",0.5f,
																"time",0.5f,
																"islocal",true,
																"oncomplete",string.Empty,
																"oncompletetarget",gameObject
				));

}

void PetrolCapOpenChange()
{
				GameObject.Find ("JeepPetrol").GetComponent<tk2dSprite>().SetSprite("jeep-petrol-tank-open");
				// Like the bottle, the nozzle gets its Drag only once its step is reached.
				GameObject.Find ("Nozel").AddComponent<Drag>();
				iTween.MoveTo (GameObject.Find ("indicator"), iTween.Hash ("x", 7f,
						"y", -0.64f,
						"easetype", iTween.EaseType.linear,
						"islocal", true,
						"oncomplete", string.Empty,
						"oncompletetarget", gameObject
				));
				iTween.ScaleTo(GameObject.Find("Nozel"),iTween.Hash(
				"scale",new Vector3(1.1f,1.1f,1.0f),
				"easetype",iTween.EaseType.linear,
				"looptype","pingpong",
				"speed",1));
				GameObject.Find("CapSound").GetComponent<AudioSource>().Play();
}

/// <summary>
/// *Now we have to fill the Petrol(gassoline)
/// </summary>
public void PetrolNozel()
{
				iTween.MoveTo(GameObject.Find("Nozel"),iTween.Hash("x",7.068449f,
																"y",-1.457881f,
																"easetype",iTween.EaseType.linear,
																"time",1.0f,
																"islocal",true,
																"oncomplete","PetrolFillComplete",
																"oncompletetarget",gameObject
				));
}


/// <summary>
/// *In this function the gasoline nozzle going to move the next place.
/// </summary>
void PetrolFillComplete()
{
				//from here the nozzle going to return the pencil position
				iTween.MoveTo(GameObject.Find("Nozel"),iTween.Hash("x",14f,
																"y",-1.331439f,
																"easetype",iTween.EaseType.linear,
																"delay",3,
																"time",1.0f,
																"islocal",true,
																"oncomplete","PetrolBack",
																"oncompletetarget",gameObject
						));

				// The 3 s delay on the nozzle move is the filling time. With the 1 s move, the
				// sound plays about 4 s before PetrolBack stops it.
				GameObject.Find ("GassolinSound").GetComponent<AudioSource>().Play();
}


		/// <summary>
		/// Next button is moving towards center position
		/// </summary>
		void PetrolBack()
		{
				GameObject.Find ("GassolinSound").GetComponent<AudioSource>().Stop();
				iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",4.29f,
																"y",1.23f,
																"easetype",iTween.EaseType.linear,
																"time",1.0f,
																"islocal",true
						));

				iTween.ScaleTo(GameObject.Find("NextBtn"),iTween.Hash("scale",new Vector3(1.1f,1.1f,1.0f),
						"easetype",iTween.EaseType.linear,
						"looptype","pingpong",
						"speed",2
						));
				
				GameObject.Find ("FinalSound").GetComponent<AudioSource>().Play();
				GameObject.Find ("EndParticle").GetComponent<ParticleSystem> ().Play ();

		}

		/// <summary>
		/// this funciton clicking the next button
		/// </summary>
		void NextLevel()
		{
				// Execution still continues after LoadLevel, so the PlayerPrefs update below runs.
				Application.LoadLevel (1);
				// The saved level only ever rises. A missing key reads 0 and becomes 2, and a
				// saved 3 stays 3.
				if(PlayerPrefs.GetInt("Level")<2)
				{
						PlayerPrefs.SetInt("Level",2);
				}
		}
		void Update()
		{
				// GetKey is true on every frame the key is held, so the load may be requested on
				// several frames.
				if(Input.GetKey(KeyCode.Escape))
				{
						Application.LoadLevel (1);
				}
		}


}
