/*
 * Start and Update are both empty, so this component does nothing at runtime.
 */
using UnityEngine;

public class ItemsBallInitController : MonoBehaviour
{
	private void Start()
	{

	}

	private void Update()
	{

	}


}
