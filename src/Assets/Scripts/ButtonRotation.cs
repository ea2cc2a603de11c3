/*
 * Rocks the object about z: Start tilts it by -rotationValue, then iTween ping-pongs it linearly
 * toward rotationValue.
 */
using UnityEngine;
public class ButtonRotation : MonoBehaviour{
	public float rotationValue=-20;
	public float time = 0.5f;
	void Start(){
		gameObject.transform.Rotate(new Vector3(0,0,-rotationValue));
		iTween.RotateTo(gameObject,iTween.Hash("z",rotationValue,"time",time,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
	}
	void Update(){
		}
}
