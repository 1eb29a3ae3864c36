/*
 * Drives one hinge of the catcher arm by tweening a single joint limit, so the hinge can swing
 * open and is then brought back to zero. DOTween reads and writes jointParam, and its setter
 * copies the value into the HingeJoint's min or max limit on every tween step. Start must have
 * cached the joint before any Arm*Start call runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MissionArmHandController : MonoBehaviour {

	[SerializeField]
	private GameObject parent;
	private HingeJoint joint;

	[SerializeField]
	private bool blJointMin;

	[SerializeField]
	private float rotateZ = 60f;

	private Tweener tweener;

	private float _jointParam;
	/// <summary>
	/// The setter copies the limits struct, changes one bound chosen by blJointMin, and assigns the
	/// struct back. JointLimits is a value type, so a change to joint.limits.min made in place
	/// would never reach the joint.
	/// </summary>
	private float jointParam{
		get{ 
			return _jointParam;
		}
		set{
			_jointParam = value;
			JointLimits limit = joint.limits;
			if (blJointMin) {
				limit.min = _jointParam;
			} else {
				limit.max = _jointParam;
			}
			joint.limits = limit;
		}
	}

	// Use this for initialization
	void Start () {
		joint = GetComponent<HingeJoint> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ArmOpenStart(){
		tweener = DOTween.To (()=>jointParam,n=>jointParam=n,rotateZ,2.0f).SetEase (Ease.InCirc).Play ();
	}

	public void ArmCloseStart(){
		tweener = DOTween.To (()=>jointParam,n=>jointParam=n,0f,2.0f).SetEase (Ease.InCirc).Play ();
	}

	public void ArmOpenAndCloseStart(){
		// Opens to rotateZ over 2 s, then OnComplete starts the 2 s close, so a full
		// open-and-close cycle lasts about 4 s.
		tweener = DOTween.To (()=>jointParam,n=>jointParam=n,rotateZ,2.0f).SetEase (Ease.InCirc).OnComplete(()=>{ArmCloseStart();}).Play ();
	}

	void OnCollisionEnter(Collision collision) {
	}

	void OnCollisionStay(Collision collision) {
	}

	private IEnumerator ArmStop(){
		yield return new WaitForSeconds (0.24f);
		gameObject.GetComponent<Rigidbody> ().angularVelocity = new Vector3(0.0f,0.0f,0.0f);	
	}

}
