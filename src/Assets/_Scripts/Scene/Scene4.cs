/*
 * Runs the jeep repair scene as a chain of iTween animations, tk2d sprite changes and sounds,
 * where each step starts the next through iTween oncomplete callbacks, tk2d animation completion
 * delegates or method names stored in a button's ActionDown. Three repair handlers (mirror, head
 * light, back light) each add one to the shared GameManager.Instance.repairCount, and Update
 * watches that counter to unlock the jack once it reaches 3. From the jack on, the order is fixed:
 * jack up, tyre swap, air pressure on two tyres, dent tool spin, then the Next button appears.
 * NextLevel returns to scene 1 and records saved progress.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Objects are looked up by name with GameObject.Find on every call, so renaming a scene object
/// breaks the step that uses it.
/// </summary>
public class Scene4 : MonoBehaviour {
		
		/// <summary>
		/// Prepares the sparks and indicator and resets the shared counters the repair steps rely
		/// on.
		/// </summary>
		void Start ()
		{
				// A higher sortingOrder draws later within the same sorting layer, so the three
				// spark effects sit above sprites at lower orders, and EndParticle at 8 sits below
				// them.
				GameObject.Find ("Spot").GetComponent<Renderer>().sortingOrder = 10;
				GameObject.Find ("Spot1").GetComponent<Renderer>().sortingOrder = 10;
				GameObject.Find ("Spot2").GetComponent<Renderer>().sortingOrder = 10;

				//--------------------Mirror-1-----------------------------
				iTween.MoveTo(GameObject.Find("indicator"), iTween.Hash("x",-1.947915f,
																"y",-1.290522f,
																"easetype",iTween.EaseType.linear,
																"time",0.5f
						));

				// The negative x scale mirrors the indicator horizontally while it pulses between
				// normal size and 1.1 times larger.
				iTween.ScaleTo(GameObject.Find("indicator"),iTween.Hash(
				"scale",new Vector3(-1.1f,1.1f,1.0f),
				"easetype",iTween.EaseType.linear,
				"looptype","pingpong",
				"speed",1
				));


				// repairCount must start at 0 because Update waits for it to equal exactly 3;
				// without this reset a count from an earlier visit would carry over.
				GameManager.Instance.repairCount=0;
				GameManager.Instance.PaintNum=0;
				GameManager.Instance.TyerNum=0;
				GameObject.Find ("EndParticle").GetComponent<Renderer>().sortingOrder = 8;
				// Requests a Chartboost ad through the shared ads handler each time the scene
				// starts.
				AdsHandler.Instance.ShowChartboost ();

		}
		
		/// <summary>
		/// Handles the back key every frame and opens the jack step once all three repairs are
		/// counted.
		/// </summary>
		void Update()
		{
				// GetKey is true on every frame the key is held, so the load request may repeat
				// until the scene changes.
				if(Input.GetKey(KeyCode.Escape))
				{
						Application.LoadLevel (1);
				}
				// Example: mirror makes 1, head light makes 2, back light makes 3; on the next
				// frame this block runs once.
				if(GameManager.Instance.repairCount==3)
				{
						//--------Jack-1-----------------------------

						iTween.ScaleTo(GameObject.Find("Jeck"),iTween.Hash(
						"scale",new Vector3(1.1f,1.1f,1.0f),
						"easetype",iTween.EaseType.linear,
						"looptype","pingpong",
						"speed",1
						));
						//-----------Jeck Action-----------
						GameObject.Find("Jeck").GetComponent<tk2dButton>().ActionDown ="JackBtn";
						//--------Indicator going to move jeck-----------
						iTween.MoveTo(GameObject.Find("indicator"), iTween.Hash("x",14.44f,
																"y",-0.11f,
																"easetype",iTween.EaseType.linear,
																"time",0.5f
						));
						// Moving the counter past 3 keeps this block from running again on later
						// frames, which would otherwise restart the pulse and indicator move every
						// frame.
						GameManager.Instance.repairCount=4;
				}
		}

		/// <summary>
		/// After clicing the repaired mirror
		/// </summary>
		void MirrorRepair()
		{
				//----------IndicatorMove----------

				GameObject.Find ("Spot2").GetComponent<ParticleSystem>().Play();
				// Swapping the sprite is the visible repair; disabling the button just below stops
				// a second press from counting twice.
				GameObject.Find ("GlassDameg").GetComponent<tk2dSprite>().SetSprite("glass-repair");
				iTween.MoveTo(GameObject.Find("indicator"), iTween.Hash("x",14.44f,
																"y",-0.11f,
																"easetype",iTween.EaseType.linear,
																"time",0.5f
						));
				// One of the three increments Update waits for.
				GameManager.Instance.repairCount++;
				GameObject.Find ("GlassDameg").GetComponent<tk2dButton>().enabled = false;
				GameObject.Find ("ShineSpark").GetComponent<AudioSource>().Play();
		}


		//--------------------Head & Back Light------------------------
		/// <summary>
		/// Head light going to repair
		/// </summary>
		void HeadLight()
		{
				// The hammer moves in local coordinates to the head light over 0.3 seconds while
				// the rotation below shakes it.
				iTween.MoveTo(GameObject.Find("Hammer"),iTween.Hash("x",-1.697837f,
																"y",-2.042311f,
																"easetype",iTween.EaseType.linear,
																"time",0.3f,
																"islocal",true,
																"oncomplete",string.Empty,
																"oncompletetarget",gameObject
				));

				// Spring easing with pingpong at speed 200 makes the hammer swing back and forth
				// quickly around z 6 degrees.
				iTween.RotateTo(GameObject.Find("Hammer"),iTween.Hash("z",6f,
																"easetype",iTween.EaseType.spring,
																"looptype","pingpong",
																"speed",200f
				));


				// The count for this repair arrives later, from the coroutine, not in this call.
				StartCoroutine	("HeadLightRepair");


				iTween.MoveTo(GameObject.Find("indicator"),iTween.Hash("x",4.589861f,
						"y",-0.9739072f,
						"easetype",iTween.EaseType.linear,
						"time",0.5f
				));
				// Disabling the button right away keeps repeated presses from starting more
				// coroutines that would each add to repairCount.
				GameObject.Find ("JeepFrontight").GetComponent<tk2dButton>().enabled = false;
				GameObject.Find ("Hamer").GetComponent<AudioSource>().Play();

		}

		//--------Head Light Coroutine Method-----------
		IEnumerator HeadLightRepair()
		{
			
				// Timeline: sparks at 2 seconds after the press, hammer leaves and count rises at
				// 2.5 seconds.
				yield return new WaitForSeconds(2);
				GameObject.Find ("Spot").GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(GameObject.Find("Hammer"),iTween.Hash("x",-12.138606f,
																"y",-0.6494816f,
																"easetype",iTween.EaseType.linear
				));
				// Setting the sprite to "EmptyObj" replaces the damaged head light graphic.
				GameObject.Find ("JeepFrontight").GetComponent<tk2dSprite>().SetSprite("EmptyObj");
				// Counted only after the delays, so Update can see 3 up to 2.5 seconds after the
				// last press.
				GameManager.Instance.repairCount++;
				GameObject.Find ("Hamer").GetComponent<AudioSource>().Stop();
		}

		/// <summary>
		/// Back light going to repair.
		/// </summary>
		void BackLight()
		{
				// Same pattern as HeadLight, aimed at the back light position.
				iTween.MoveTo(GameObject.Find("Hammer"),iTween.Hash("x",4.749893f,
																"y",-1.502902f,
																"easetype",iTween.EaseType.linear,
																"time",0.3f,
																"islocal",true,
																"oncomplete",string.Empty,
																"oncompletetarget",gameObject
				));

				iTween.RotateTo(GameObject.Find("Hammer"),iTween.Hash("z",6f,
																"easetype",iTween.EaseType.spring,
																"looptype","pingpong",
																"speed",200f
				));


				// As with the head light, this repair is counted inside the coroutine.
				StartCoroutine	("BackLightRepair");
				iTween.MoveTo(GameObject.Find("indicator"),iTween.Hash("x",1.15f,
						"y",-0.5959258f,
						"easetype",iTween.EaseType.linear,
						"time",0.5f
				));

				// Disabling the button stops a second press from counting this repair twice.
				GameObject.Find ("JeepBackLight").GetComponent<tk2dButton>().enabled = false;
				GameObject.Find ("Hamer").GetComponent<AudioSource>().Play();
		}

		/// <summary>
		/// Back light repair coroutine.
		/// </summary>
		IEnumerator BackLightRepair()
		{
				// Same 2 second then 0.5 second timing as the head light coroutine.
				yield return new WaitForSeconds(2);
				GameObject.Find ("Spot1").GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(GameObject.Find("Hammer"),iTween.Hash("x",12.138606f,
																"y",-0.6494816f,
																"easetype",iTween.EaseType.linear,
				                                             "time",0.3f,
				                                             "islocal",true,
				                                             "oncomplete",string.Empty,
				                                             "oncompletetarget",gameObject
				                                             
				                                             
				));
			
				GameObject.Find ("JeepBackLight").GetComponent<tk2dSprite>().SetSprite("car-back-light-repair");
			// Turns the back light back to zero rotation over 0.5 seconds.
			iTween.RotateTo(GameObject.Find("JeepBackLight"),new Vector3(0f,0f,0f),0.5f);
				// Assigning a Vector2 to position sets z to 0 and snaps the light to a world
				// position, not a local one.
				GameObject.Find ("JeepBackLight").transform.position=new Vector2(4.190891f, -1.280262f);
				// Increment for the back light, the third source of repairCount.
				GameManager.Instance.repairCount++;

				GameObject.Find ("Hamer").GetComponent<AudioSource>().Stop();
		}

		//-------------Now we have to change the tyre---------

		//--------Jack Button-----
		void JackBtn()
		{
				// Both jack pieces slide in together over 1 second; only Jeck2's move carries the
				// callback, so JecksUp runs once.
				iTween.MoveTo(GameObject.Find("Jeck1"),iTween.Hash("x",1.99f,
						"y",-2.55f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true
				));
				iTween.MoveTo(GameObject.Find("Jeck2"),iTween.Hash("x",0.32f,
						"y",-2.55f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
						"oncomplete","JecksUp",	
						"oncompletetarget",gameObject

				));

			//-----Jecks animation stycked with objects-------
			GameObject.Find ("Jeck").GetComponent<tk2dButton> ().enabled = false;
			// Ends the pingpong pulse started in Update so the jack stops throbbing once used.
			iTween.Stop (GameObject.Find ("Jeck"), "ScaleTo");
			GameObject.Find ("ClickMagic").GetComponent<AudioSource>().Play();
		}


		/// <summary>
		/// Jeck Going to Up
		/// </summary>
		void JecksUp()
		{
				// The jeep rises over 3 seconds while the jack animations below play.
				iTween.MoveTo(GameObject.Find("Jeep"),iTween.Hash("x",0.729737f,
						"y",-1.330263f,
						"easetype",iTween.EaseType.linear,
						"time",3.0f,
						"islocal",true
				));
				GameObject.Find ("Jeck1").GetComponent<tk2dSpriteAnimator>().Play();
				GameObject.Find ("Jeck2").GetComponent<tk2dSpriteAnimator>().Play();
				// Assigning, not adding, the delegate means TyerCall is the only handler for
				// Jeck1's clip end, and Jeck2 has none.
				GameObject.Find("Jeck1").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = TyerCall;

		}

		/// <summary>
		/// Remove Reapeir Tyer
		/// </summary>

		void TyerCall(tk2dSpriteAnimator animator,tk2dSpriteAnimationClip clip)
		{
				//---------Tyre-1 enlarge and Shrink-----
				iTween.ScaleTo(GameObject.Find("Tyer"),iTween.Hash(
				"scale",new Vector3(1.1f,1.1f,1.0f),
				"easetype",iTween.EaseType.linear,
				"looptype","pingpong",
				"speed",1
				));
				// Setting the ActionDown name makes a press on the tyre call TyerBtn.
				GameObject.Find ("Tyer").GetComponent<tk2dButton>().ActionDown = "TyerBtn";

			

		}

		/// <summary>
		/// Now Removing Tyer-1
		/// </summary>
		void TyerBtn()
		{
				//---------Stop the Tyre-1 enlarge and Shrink-----
				iTween.Stop (GameObject.Find ("Tyer"), "ScaleTo");
				// Both front and back wheels switch to the "tyre" sprite at once, which is the
				// tyre change.
				GameObject.Find ("TyerF").GetComponent<tk2dSprite>().SetSprite("tyre");
				GameObject.Find ("TyerB").GetComponent<tk2dSprite>().SetSprite("tyre");

				// Disabled so the tyre cannot be pressed again and restart the air pressure step.
				GameObject.Find ("Tyer").GetComponent<tk2dButton> ().enabled = false;
				 //---------Air Presure Action------
				iTween.ScaleTo(GameObject.Find("AirMeter"),iTween.Hash("scale",new Vector3(1.1f,1.1f,1.0f),"easetype",iTween.EaseType.linear,"looptype","pingpong","speed",1));
				// Arms the air meter, the next step in the chain.
				GameObject.Find("AirMeter").GetComponent<tk2dButton>().ActionDown	="AirPressureBtn";
				GameObject.Find ("TyerMagic").GetComponent<AudioSource>().Play();

		}

		/// <summary>
		/// Air Presure Dailgue Panel
		/// </summary>
		void AirPressureBtn()
		{
				// Brings the air pressure panel in; its arrival triggers the first needle run in
				// AirStart.
				iTween.MoveTo(GameObject.Find("AirePro"),iTween.Hash("x",-2.22f,
						"y",-1.57f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
						"oncomplete","AirStart",
						"oncompletetarget",gameObject
				));
				// Stopping the pulse and disabling the button ensure the pressure sequence starts
				// only once.
				iTween.Stop(GameObject.Find("AirMeter"),"ScaleTo");
				GameObject.Find ("AirMeter").GetComponent<tk2dButton>().enabled = false;

		}

		/// <summary>
		/// This function is running the needle and acting the scrolling airpressure machine.
		/// </summary>
		void AirStart()
		{
				// Needle timeline: reaches 230 degrees at 2 seconds, holds, then the delayed tween
				// below brings it to 32 degrees between 3 and 4 seconds.
				iTween.RotateTo(GameObject.Find ("AireMeterNidle"), iTween.Hash(	"z",230f,
																"easetype",iTween.EaseType.linear,
																"time",2.0f,
																"islocal",true
				));

				// The 3 second delay lets the first rotation finish before this one starts, and
				// its completion moves the panel to the second tyre.
				iTween.RotateTo(GameObject.Find ("AireMeterNidle"), iTween.Hash("z",32f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
						"delay",3.0f,
						"oncomplete","AirMove",
						"oncompletetarget",gameObject

				));
				// The sound starts with the needle; AirStart1 plays it again for the second tyre.
				GameObject.Find ("Presure").GetComponent<AudioSource>().Play();

		}

		/// <summary>
		/// Next tyre air presure moving towards the next tyre
		/// </summary>
		void AirMove()
		{
				// Moves the panel to the second tyre, then AirStart1 repeats the needle run there.
				iTween.MoveTo(GameObject.Find("AirePro"),iTween.Hash("x",2.41f,
						"y",-1.572291f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
						"oncomplete","AirStart1",
						"oncompletetarget",gameObject
				));
		}
		/// <summary>
		/// Same needle timing as AirStart, but its completion goes to AirBack instead of moving the
		/// panel again.
		/// </summary>
		void AirStart1()
		{
				GameObject.Find ("Presure").GetComponent<AudioSource>().Play();
				// Reaches 230 degrees in 2 seconds, then the delayed rotation below returns it to
				// 32.
				iTween.RotateTo(GameObject.Find ("AireMeterNidle"), iTween.Hash(	"z",230f,
						"easetype",iTween.EaseType.linear,
						"time",2.0f,
						"islocal",true
				));

				iTween.RotateTo(GameObject.Find ("AireMeterNidle"), iTween.Hash("z",32f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
						"delay",3.0f,
						"oncomplete","AirBack",
						"oncompletetarget",gameObject
				));
		}

		/// <summary>
		/// In this function the air presure dailgue panel going to the back
		/// </summary>
			void AirBack()
		{
				// Slides the pressure panel off to x 12.41 in local coordinates.
				iTween.MoveTo(GameObject.Find("AirePro"),iTween.Hash("x",12.41f,
						"y",-1.866812f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
						"oncomplete",string.Empty,
						"oncompletetarget",gameObject
				));

				//---------Back moved the airpresure machine action------
				//---------the dent tool going to enlarg and shrink copare the air presure meter-----
				iTween.ScaleTo(GameObject.Find("DentTool1"),iTween.Hash("scale",new Vector3(1.1f,1.1f,1.0f),"easetype",iTween.EaseType.linear,
				                                                        "looptype","pingpong",
				                                                        "speed",1));
				// A press on DentTool1 now starts the dent repair.
				GameObject.Find("DentTool1").GetComponent<tk2dButton>().ActionDown = "DentTools";

		}
		/// <summary>
		/// Brings the dent tool to the car body and starts the spin that completes the repair.
		/// </summary>
		void DentTools()
		{
				//------------Enlarg and shrink the 	DentTool-1
				//------------the DentTool come to the tyre .------------

				iTween.MoveTo(GameObject.Find("DentToolTop"),iTween.Hash("x",0.93f, "easetype",iTween.EaseType.linear,
				                                                         "time",1.0f,
				                                                         "islocal",true,
				                                                         "oncomplete","DentRotate",
				                                                         "oncompletetarget",gameObject
				                                                         ));
				// The pulse is stopped and the button disabled so the dent step runs once.
				iTween.Stop(GameObject.Find("DentTool1"),"ScaleTo");
				GameObject.Find ("DentTool1").GetComponent<tk2dButton>().enabled = false;

		}

		/// <summary>
		/// Spins DentTool for 3 seconds with its sound, then DentRotateStop finishes the repair.
		/// </summary>
		void DentRotate()
		{
				// RotateBy turns relative to the current angle, unlike the RotateTo calls
				// elsewhere in this class.
				iTween.RotateBy(GameObject.Find ("DentTool"), iTween.Hash("z",360f,
						"easetype",iTween.EaseType.linear,
						"time",3.0f,
						"oncomplete",	"DentRotateStop",
						"oncompletetarget",gameObject	
				));
				// This sound has no matching Stop in this class.
				GameObject.Find ("DentSound").GetComponent<AudioSource>().Play();
		}

		/// <summary>
		/// Finishes the dent repair and clears the tool away before the Next button appears.
		/// </summary>
		void DentRotateStop()
		{
				//----------Dent tool rotate 360 then tyre-1 repaired & changed-----

				iTween.Stop(GameObject.Find ("DentTool"), "RotateBy");
				// Swapping the jeep to "car-body-repair" is the visible result of the dent step.
				GameObject.Find ("Jeep").GetComponent<tk2dSprite>().SetSprite("car-body-repair");
				// Sending the tool off to x 12.93 and chaining NextBtnCall makes the Next button
				// wait until the tool has left.
				iTween.MoveTo(GameObject.Find("DentToolTop"),iTween.Hash("x",12.93f, 
						"y",-0.62f,	
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
						"oncomplete","NextBtnCall",
						"oncompletetarget",gameObject
				));

		}

		/// <summary>
		/// Next button is moving towards center position
		/// </summary>
		void NextBtnCall()
		{
				// Brings the Next button into view at local position (4.28, 0.87).
				iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",4.28f,
						"y",0.87f,
						"easetype",iTween.EaseType.linear,
						"time",1.0f,
						"islocal",true,
					   "oncomplete",string.Empty,
					   "oncompletetarget",gameObject
				));

				// Speed 2 pulses the button faster than the speed 1 hints used for the tools.
				iTween.ScaleTo(GameObject.Find("NextBtn"),iTween.Hash("scale",new Vector3(1.1f,1.1f,1.0f),
						"easetype",iTween.EaseType.linear,
						"looptype","pingpong",
						"speed",2
				));
				// The closing sound and EndParticle, drawn at sortingOrder 8 from Start, mark the
				// end of the scene.
				GameObject.Find ("FinalSound").GetComponent<AudioSource>().Play();
					
				GameObject.Find("EndParticle").GetComponent<ParticleSystem>().Play();
		}

		/// <summary>
		/// this funciton clicking the next button.
		/// </summary>
		void NextLevel()
		{
				// LoadLevel returns, so the progress check below still runs in this call.
				Application.LoadLevel (1);
				// Saved progress only rises: a stored 5 stays 5, while 0, 1 or 2 becomes 3.
				if(PlayerPrefs.GetInt("Level")<3)
				{
						PlayerPrefs.SetInt("Level",3);
				}
		}
		
}
