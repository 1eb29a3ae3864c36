/*
 * Holds an inspector-assigned list of GameObjects; its Awake has an empty body.
 */
using UnityEngine;

//--------------------------------------------------------------------------
// DefineObjectLoader - デファインオブジェクトロードクラス
//--------------------------------------------------------------------------
public class DefineObjectLoader : MonoBehaviour {

    public GameObject[] LoadList;

	void Awake ()
    {

	}

}
