/*
 * Drives the catching part of the claw arm. A trigger on the arm collects colliders tagged Item
 * into targetList, and the hand controllers are told to open or close. Caught items move under
 * catchedFolder with a mover component and later go back to itemsFolder. CheckPerfectCatch grades
 * each held item by its distance from XZbaseObject, showing a pooled floating label, a fading
 * message and particles, and sending 1000, 500 or 100 points to the score canvas. When the last
 * held item leaves during CatchingWait, the arm returns to WAITING and the global event becomes
 * nextcatch.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;  //ここを追加
using TMPro;

public class MissionArmCatchController : MonoBehaviour {
    /// <summary>
    /// normal makes PlayArmParticle hide the message object; good and perfect select a message
    /// material.
    /// </summary>
    public enum Mission_CATCHED_TYPE { normal, good, perfect }

    [SerializeField]
	GameObject lefthand;
	[SerializeField]
	GameObject righthand;
	[SerializeField]
	GameObject itemsFolder; //catchしたものは、移動させる先
	[SerializeField]
	GameObject catchedFolder;

    [SerializeField]
    GameObject XZbaseObject;

    [SerializeField]
    GameObject armMsgObj;
    [SerializeField]
    Material[] armMsgMaterials;

    [SerializeField]
    ParticleSystem armParticle;



    [SerializeField]
    ArmTokutenCanvasController armTokutenCanvas;

    [SerializeField]
    TextMeshPro perfectTextPrefav;

	/// <summary>
	/// Number of labels created up front; the pool grows past this when every label is busy.
	/// </summary>
	[SerializeField]
	int maxPerfectText = 2;

	List<TextMeshPro> perfectTexts;
    
    /// <summary>
    /// Item colliders currently inside the arm trigger, each held once.
    /// </summary>
    List<Collider> targetList;
    MissionArmMoveController armMoveController;

    /// <summary>
    /// Must run before any other method here, because it creates targetList and the label pool.
    /// </summary>
    void Start () {
		targetList = new List<Collider>();

		armMoveController = this.gameObject.GetComponentInParent<MissionArmMoveController>();

		//TextMeshによるPerfect表示用
		perfectTexts = new List<TextMeshPro> ();
		for (int i = 0; i < maxPerfectText; i++) {
			TextMeshPro text = Instantiate (perfectTextPrefav);
			text.transform.parent = transform;
			text.gameObject.SetActive (false);
			perfectTexts.Add (text);
		}
    }

	/// <summary>
	/// Returns the first inactive label. If every label is still animating, it creates, hides and
	/// adds a new one, so the pool only grows.
	/// </summary>
	TextMeshPro perfectText(){
		TextMeshPro emptyText = null;
		foreach (TextMeshPro text in perfectTexts) {
			if (!text.gameObject.activeSelf) {
				emptyText = text;
				break;
			}
		}

		if (emptyText == null) {
			emptyText = Instantiate (perfectTextPrefav);
			emptyText.transform.parent = transform;
			emptyText.gameObject.SetActive (false);
			perfectTexts.Add (emptyText);
		}
		return emptyText;
	}

    public void ShowPerfect(Mission_CATCHED_TYPE type, Vector3 target)
    {
		TextMeshPro text = perfectText ();
		text.GetComponent<MeshRenderer> ().material.color = Color.green;
		text.gameObject.transform.position = new Vector3(target.x, target.y + 1.5f, target.z);
		text.text = (type == Mission_CATCHED_TYPE.perfect) ? "Perfect!" : "Good!";
		float y = text.gameObject.transform.position.y;
		// Y scale 0 makes the label pop up when the first tween scales it to 0.3 with a bounce
		// over 1 second; X stays negative in both scales.
		text.gameObject.transform.localScale = new Vector3(-0.6f, 0f, 0.6f);
		text.alpha = 1;
		text.gameObject.SetActive(true);
		Sequence sequence = DOTween.Sequence ();
		// After the 1-second pop, the fade to transparent and a 0.4 rise run together over the
		// next second. The label is then hidden, so perfectText can reuse it.
		sequence.Append (text.gameObject.transform.DOScale (new Vector3 (-0.3f, 0.3f, 0.3f), 1f).SetEase (Ease.OutBounce)).Append (text.DOFade (0, 1)).Join (text.gameObject.transform.DOMoveY (y+0.4f, 1f).SetEase (Ease.Linear)).OnComplete (() => {
			text.gameObject.SetActive (false);
		});

		sequence.Play ();
    }

    public void ShowTokutenAnd(int tokuten, Vector3 target)
    {

		armTokutenCanvas.ShowTokuten(tokuten);

    }

    //スイッチオープン
    public void ArmOpenStart()
    {
        // Each hand is optional; a missing one is skipped.
        if (lefthand)
        {
            lefthand.GetComponentInChildren<MissionArmHandController>().ArmOpenStart();
        }
        if (righthand)
        {
            righthand.GetComponentInChildren<MissionArmHandController>().ArmOpenStart();
        }
    }

    //スイッチクローズ
    public void ArmCatchStart()
    {
        if (lefthand)
        {
            lefthand.GetComponentInChildren<MissionArmHandController>().ArmCloseStart();
        }
        if (righthand)
        {
            righthand.GetComponentInChildren<MissionArmHandController>().ArmCloseStart();
        }
    }

    //スイッチオープンクローズ(5段ギブアップ)
    public void ArmOpenAndCloseStart()
    {
        if (lefthand)
        {
            lefthand.GetComponentInChildren<MissionArmHandController>().ArmOpenAndCloseStart();
        }
        if (righthand)
        {
            righthand.GetComponentInChildren<MissionArmHandController>().ArmOpenAndCloseStart();
        }
    }


    /// <summary>
    /// Stops the hands spinning by zeroing their Rigidbody angular velocity, which needs a
    /// Rigidbody directly on each hand object.
    /// </summary>
    void ArmCatchStop()
    {
        if (lefthand)
        {
            lefthand.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        }
        if (righthand)
        {
            righthand.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        }
    }


    public void MoveToCatchedTarget()
    {
        if (targetList.Count == 0)
        {
            // Nothing was caught, so the flow moves straight on to the next catch.
            GameDefines.instance.gEventName = "nextcatch";

            return;
        }
        foreach (Collider cc in targetList)
        {
            // Unity's destroyed-object check makes this false for colliders destroyed since they
            // entered.
            if (cc)
            {
                if (cc.tag == "Item")
                {
                    // Reparenting under catchedFolder makes the item follow the claw; the mover
                    // gets the item's local X and Z in that folder.
                    cc.transform.parent = catchedFolder.transform;
                    CatchedItemMoveController itemCon = cc.gameObject.AddComponent<CatchedItemMoveController>();
                    itemCon.xsa = cc.transform.localPosition.x;
                    itemCon.zsa = cc.transform.localPosition.z;
                    itemCon.blMove = true;
                }
            }

        }
    }
    public void MoveToItemsFolder()
    {
        // Children are copied first, because changing a child's parent while iterating the
        // Transform would change the set being iterated.
        List<Transform> children = new List<Transform>();
        foreach (Transform child in catchedFolder.transform)
        {
            children.Add(child);
        }
        foreach (Transform child in children)
        {
            CatchedItemMoveController itemCon = child.gameObject.GetComponent<CatchedItemMoveController>();
            // blMove is cleared first because Destroy removes the component only at the end of the
            // frame.
            itemCon.blMove = false;
            Destroy(itemCon);
            child.transform.parent = itemsFolder.transform;
        }
        // Cleared so the next catch starts with no targets; an item is added again only by a fresh
        // OnTriggerEnter.
        targetList.Clear();
    }


    private void OnTriggerEnter(Collider other)
    {

        Debug.Log("OnTriggerEnter" + other.gameObject.tag);

        if (other.gameObject.tag == "Item")
        {
            // Each collider is kept once, so CheckPerfectCatch scores it once.
            if (!targetList.Contains(other))
            {

                targetList.Add(other);
            }
        }

    }

    private void OnTriggerStay(Collider other)
    {

    }

    private void OnTriggerExit(Collider other)
    {
        Debug.Log("OnTriggerExit" + other.gameObject.tag);

        if (targetList.Contains(other))
        {
            // A released item loses its mover and returns to itemsFolder.
            CatchedItemMoveController itemCon = other.gameObject.GetComponent<CatchedItemMoveController>();
            if (itemCon)
            {
                itemCon.blMove = false;
                Destroy(itemCon);
            }
            other.transform.parent = itemsFolder.transform;
            targetList.Remove(other);
            // The drop counts as lost only when the last item leaves during CatchingWait. Then the
            // drop sound plays, the effects stop, the next catch is signalled and the arm goes
            // back to WAITING.
            if (targetList.Count == 0)
            {
                if(MissionCatcherManager.instance._stateCatcherManager == MissionCatcherManager.Mission_CATCHER_SCENE.CatchingWait)
                {
                    AppSound.instance.PlayDrop();
                    StopArmParticle();
                    GameDefines.instance.gEventName = "nextcatch";
                    armMoveController.arm_state = MissionArmMoveController.Misson_ARM_SCENE.WAITING;

                }
            }
        }
    }

    /// <summary>
    /// Grades every held item on its own, so two items give two sounds, labels and point awards.
    /// </summary>
    public void CheckPerfectCatch()
    {
        foreach (Collider cc in targetList)
        {
            //中心軸とのXとZの距離を条件でif文を使う
            float deviationX = Mathf.Abs(cc.gameObject.transform.position.x - XZbaseObject.transform.position.x);
            float deviationZ = Mathf.Abs(cc.gameObject.transform.position.z - XZbaseObject.transform.position.z);
            Debug.Log("CheckPerfectCatch xsa: " + deviationX + " zsa: " + deviationZ);
            if (deviationZ < 0.02f && deviationX < 0.04f)
            {

                //パーフェクト！
                Debug.Log("パーフェクト");
                AppSound.instance.PlayCatch();
                PlayArmParticle(Mission_CATCHED_TYPE.perfect);
                ShowPerfect(Mission_CATCHED_TYPE.perfect, cc.gameObject.transform.position);
                ShowTokutenAnd(1000, cc.gameObject.transform.position);
            }
            else if (deviationZ < 0.05f)
            {
                //Goodです

                Debug.Log("GOOD!");
                AppSound.instance.PlayCatch();
                PlayArmParticle(Mission_CATCHED_TYPE.good);
                ShowPerfect(Mission_CATCHED_TYPE.good, cc.gameObject.transform.position);
                ShowTokutenAnd(500, cc.gameObject.transform.position);
            }
            else
            {
                AppSound.instance.PlayCatch();
                ShowTokutenAnd(100, cc.gameObject.transform.position);
            }

        }
    }

    private void PlayArmParticle(Mission_CATCHED_TYPE type)
    {
        
        switch (type){
            case Mission_CATCHED_TYPE.perfect:
              armMsgObj.GetComponent<MeshRenderer>().material = armMsgMaterials[1];
              // Alpha starts at 0 so the DOFade below fades the message in over 3 seconds.
              armMsgObj.GetComponent<MeshRenderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 0);
              armMsgObj.SetActive(true);
              break;
            case Mission_CATCHED_TYPE.good:
              armMsgObj.GetComponent<MeshRenderer>().material = armMsgMaterials[0];
              armMsgObj.GetComponent<MeshRenderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 0);
              armMsgObj.SetActive(true);
              break;
            case Mission_CATCHED_TYPE.normal:
              armMsgObj.SetActive(false);
              break;
        }

        // True only for Perfect and Good, because normal deactivated the object above.
        if (armMsgObj.activeSelf)
        {
            Sequence sequence = DOTween.Sequence();
            sequence = sequence.Append(armMsgObj.GetComponent<MeshRenderer>().material.DOFade(1, 3.0f));
            sequence.Play();
        }

        // Stopping first makes Play restart the effect from the beginning if it was still running.
        if (armParticle.isPlaying)
        {
            armParticle.Stop();
        }
        armParticle.Play();
    }


    /// <summary>
    /// Stops the effect and fades the message to transparent over 3 seconds; the message object
    /// itself stays active.
    /// </summary>
    public void StopArmParticle()
    {
	    if (armParticle.isPlaying)
	    {
		    armParticle.Stop();
	    }

        if (armMsgObj.activeSelf)
        {
            Sequence sequence = DOTween.Sequence();
            sequence = sequence.Append(armMsgObj.GetComponent<MeshRenderer>().material.DOFade(0, 3.0f));
            sequence.Play();
        }

    }

}
