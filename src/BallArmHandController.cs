/*
 * Opens and closes one claw finger by tweening a separate parent object around its local X axis
 * with DOTween, keeping its current Y and Z angles.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class BallArmHandController : MonoBehaviour
{
	[SerializeField]
	private GameObject parent;
	[SerializeField]
	private float rotateX = 60f;
 


	private Tweener tweener;

	private Vector3 rotorg;

	//=======================

	private void Update()
	{
		
	}

	public void ArmOpenStart()
	{
		// Opening rotates X to rotateX in 1 s, closing rotates X back to 0 in 2 s, and
		// open-and-close runs a 2 s open whose OnComplete starts a close, so one cycle takes 4 s.
		rotorg = parent.gameObject.transform.localRotation.eulerAngles;
		tweener = parent.gameObject.transform.DOLocalRotate(new Vector3(rotateX, rotorg.y, rotorg.z), 1.0f).SetEase(Ease.Linear).Play();
	}

	public void ArmCloseStart()
	{
		rotorg = parent.gameObject.transform.localRotation.eulerAngles;
		parent.gameObject.transform.DOLocalRotate(new Vector3(0, rotorg.y, rotorg.z), 2.0f).SetEase(Ease.Linear).Play();
	}

	public void ArmOpenAndCloseStart()
	{
		rotorg = parent.gameObject.transform.localRotation.eulerAngles;
		tweener = parent.gameObject.transform.DOLocalRotate(new Vector3(rotateX, rotorg.y, rotorg.z), 2.0f).SetEase(Ease.Linear).OnComplete(() => 
		{
			ArmCloseStart();
		}).Play();
	}

	//==================

	private void OnCollisionEnter(Collision collision)
	{
	}

	private void OnCollisionStay(Collision collision)
	{
	}

	private IEnumerator ArmStop()
	{
		// After 0.24 s, stops the spin of this object's own Rigidbody.
		yield return new WaitForSeconds(0.24f);
		gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
	}
}
