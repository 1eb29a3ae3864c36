/*
 * Plays the reveal for one caught item, then hands control back through a callback. StartGetEvent
 * records the caught object with its kind, doll and series numbers, borrows the matching doll from
 * CatcherManager.currentPrizeDic under this object, and starts ItemGettedEvent. That coroutine
 * animates the get banner and, for kind 0, pulls the caught box away while an event capsule moves
 * in. Timed callbacks open the capsule in ShowTarget and show the prize panel in ShowPrizeInfo.
 * TapNextPrize sends the doll and panel away, puts the doll back and calls next, which resets the
 * scene before invoking the stored callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ItemGetEventController : MonoBehaviour
{
    [SerializeField]
    GameObject getItemsFolder;

    Vector3 boxSecondPosition = new Vector3(-1.2f, -1.3f, -4f);
    

    [SerializeField]
    GameObject myCameraObj;
    [SerializeField]
    GameObject[] eventTargetItems;
    [SerializeField]
    ParticleSystem parGet;

    /// <summary>
    /// The capsule path goes down through local y 0.2, then 0.0, then -1.3, keeping x and z.
    /// </summary>
    Vector3 eventBoxSecondPosition = new Vector3(-0.02f, 0.2f, 0.27f);
    Vector3 eventBoxTherdPosition = new Vector3(-0.02f, 0.0f, 0.27f);
    Vector3 eventBoxFinalPosition = new Vector3(-0.02f, -1.3f, 0.27f);


    [SerializeField]
    GameObject imageGet;

    [SerializeField]
    GameObject[] imageYatta;
    [SerializeField]
    GameObject uiPrizeInfo;
    [SerializeField]
    CanvasGroup uiPrizeInfoBg;
    [SerializeField]
    GameObject uiPrizeInfoWaku;
    [SerializeField]
    Text uiPrizeInfoName;
    [SerializeField]
    Text uiPrizeInfoCount;
    [SerializeField]
    Text uiPrizeInfoCount2;
    [SerializeField]
    GameObject imageNew;

    [SerializeField]
    Text nextText;

    //ゲットイベント
    GameObject eventItem;
    Vector3 targetFirstPosition;
    Vector3 targetSecondPosition;
    Vector3 targetThirdPosition;
    Vector3 targetFourthPosition;

    Vector3 itemFirstScale;

    int kindTarget = 0;
    //ドール系の名前を預ける
    int dollNumber = 0;
    int seriesNumber = 0;

    public delegate void onCompleteGetCheck();

    onCompleteGetCheck cbfunc;

    GameObject target;

    int yattaImgNum = 0;

    // Use this for initialization
    void Start()
    {
        initScene();
    }

    /// <summary>
    /// Hides the event camera and prize panels and sets the doll's show positions; runs on Start
    /// and again after every event.
    /// </summary>
    void initScene()
    {
        myCameraObj.SetActive(false);
        uiPrizeInfoWaku.SetActive(false);
        uiPrizeInfo.SetActive(false);

        targetFirstPosition = new Vector3(0f, -0.08f, -0f);
        targetSecondPosition = new Vector3(0f, 0.57f, 0f);
        targetThirdPosition = new Vector3(0f, 4f, 0f);
    }

    /// <summary>
    /// 対象の持っている種別を見てアイテムを取得する
    /// </summary>
    /// <param name="targetObj"></param>
    public void StartGetEvent(GameObject targetObj, onCompleteGetCheck callback)
    {
        target = targetObj;
        cbfunc = callback;
        kindTarget = targetObj.GetComponent<ItemKind>().itemKind;
        dollNumber = targetObj.GetComponent<ItemBoxController>().myDollNumber;
        seriesNumber = targetObj.GetComponent<ItemBoxController>().mySeriesNumber;

        // Reparenting keeps the doll's world position, so its localPosition is read afterwards.
        // TapNextPrize restores that value to return the doll to where it stood relative to this
        // object.
        if (CatcherManager.instance.currentPrizeDic.ContainsKey(dollNumber))
        {
            eventItem = CatcherManager.instance.currentPrizeDic[dollNumber];
            eventItem.transform.parent = this.gameObject.transform;

            itemFirstScale = eventItem.transform.localScale;

            targetFourthPosition = eventItem.transform.localPosition;
        }

        StartCoroutine(ItemGettedEvent());

    }

    IEnumerator ItemGettedEvent()
    {
        nextText.text = GameManager.instance.LocalizedString("TapNext");
        myCameraObj.SetActive(true);
        imageGet.SetActive(true);
        imageGet.GetComponent<CanvasGroup>().alpha = 0.9f;
        // The original y is saved before the 200 offset, so the bounce lands back on it and
        // repeated events don't push the banner upward.
        Vector3 posget = imageGet.GetComponent<RectTransform>().localPosition;
        float posgety = posget.y;
        posget.y += 200;
        imageGet.GetComponent<RectTransform>().localPosition = posget;
        imageGet.GetComponent<RectTransform>().localScale = new Vector3(2f, 2f, 1f);
        imageGet.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, 180));

        // All four tweens run together for 1 s: unspin from the 180 Z turn above, scale z up to 2,
        // bounce down and fade from 0.9 to 0. The banner is then deactivated, and the wait below
        // matches that length.
        Sequence seq =
            DOTween.Sequence()
            .Append(imageGet.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0), 1).SetEase(Ease.InQuad))
            .Join(imageGet.transform.DOScale(new Vector3(2f, 2f, 2f), 1).SetEase(Ease.OutBounce))
            .Join(imageGet.transform.DOLocalMoveY(posgety, 1).SetEase(Ease.OutBounce))
            .Join(imageGet.GetComponent<CanvasGroup>().DOFade(0, 1))
            .OnComplete(() => imageGet.SetActive(false));

        seq.Play();

        yield return new WaitForSeconds(1.0f);

        //プライズ
        if (kindTarget == 0)
        {
            // The event capsule shows the caught box's own series and doll image, never the random
            // one.
            eventTargetItems[kindTarget].GetComponent<ItemBoxController>().BodyImageSetup(seriesNumber, dollNumber, false);

            //箱取ってるよ 
            Vector3 currentState = target.transform.localPosition; // 現在位置ステートを取得

            // The caught box moves to boxSecondPosition over 1 s and is hidden by the callback at
            // 2 s.
            Sequence sequencePullItem =
            DOTween.Sequence()
            .Append(target.transform.DOLocalMove(boxSecondPosition, 1f).SetEase(Ease.InOutQuad))
            .InsertCallback(2f, () => HideGettedItem(target));

            //イベント用カプセル
            Sequence sequenceItemEvent =
            DOTween.Sequence()
            .AppendInterval(0.5f)
            .Append(eventTargetItems[kindTarget].transform.DOLocalMove(eventBoxSecondPosition, 1.5f).SetEase(Ease.InOutQuad))
            .Append(eventTargetItems[kindTarget].transform.DOLocalMove(eventBoxTherdPosition, 1f).SetEase(Ease.InOutQuad))
            .InsertCallback(2.5f, () => ShowTarget())
            .Append(eventTargetItems[kindTarget].transform.DOLocalMove(eventBoxFinalPosition, 4f).SetEase(Ease.InOutQuad))
            .AppendInterval(1f)
            ;

            // Capsule timeline: it waits 0.5 s, moves from 0.5 to 2 s and from 2 to 3 s, and opens
            // through ShowTarget at 2.5 s during the second move. It then descends from 3 to 7 s
            // and holds 1 s. Both sequences start together.
            sequencePullItem.Play();

            sequenceItemEvent.Play();



            yield return new WaitForSeconds(5.0f);

        }

    }

    void HideGettedItem(GameObject obj)
    {
        obj.SetActive(false);
    }

    //カプセルをあける
    void ShowTarget()
    {
        imageYatta[0].SetActive(false);
        imageYatta[1].SetActive(false);
        // Random.Range with int bounds excludes the maximum, so this picks 0 or 1.
        yattaImgNum = Random.Range(0, 2);
        imageYatta[yattaImgNum].SetActive(true);

        // Stopping and rewinding to time 0 makes the Play below restart the burst from its
        // beginning.
        parGet.Stop();
        parGet.time = 0;

        eventItem.SetActive(true);
        eventItem.transform.localPosition = targetFirstPosition;
        eventItem.transform.localRotation = Quaternion.Euler(0, 180, 0);

        GameObject.FindWithTag("CatcherGestureControll").GetComponent<CameraMoveInputGesture>().ChangeTarget(eventItem);

        eventTargetItems[kindTarget].GetComponent<Animator>().Play("ItemBoxOpen");
        parGet.Play();

        // Over 2 s the doll rises from targetFirstPosition to (0, 0.57, 0), turns to 360 on Y and
        // grows to 1.5 scale; ShowPrizeInfo fires 0.5 s in.
        Sequence sequenceShowEvent =
            DOTween.Sequence()
            .Append(eventItem.transform.DOLocalMove(targetSecondPosition, 2f).SetEase(Ease.InQuad))
            .Join(eventItem.transform.DOLocalRotate(new Vector3(0, 360, 0), 2, RotateMode.Fast).SetEase(Ease.Linear))
            .Join(eventItem.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 2f).SetEase(Ease.InQuad))
            .InsertCallback(0.5f, () => ShowPrizeInfo())
            ;
        sequenceShowEvent.Play();
    }


    //プライズ情報を見せるwaku動かす
    void ShowPrizeInfo()
    {
        uiPrizeInfo.SetActive(true);
        uiPrizeInfoWaku.SetActive(true);

        // dollNumber must match an entry in the prize list, and that entry's type must match one
        // in the type list, for the name to be built.
        PrizeItem item = GameManager.instance.dollDataList.prizeitems.Find(x => x.id == dollNumber);
        PrizeTypeData type = GameManager.instance.typeDataList.prizetypes.Find(x => x.type == item.type);

        string text = GameManager.instance.isJapanese() ? type.desc + item.name : type.descEn + item.nameEn;

        uiPrizeInfoName.text = text;

        int setcount = GameManager.instance.PrizeCurrentCountFromID(dollNumber);
        // A count of exactly 1 shows the new badge; any other count, 0 included, hides it.
        if (setcount == 1)
        {
            imageNew.SetActive(true);

        }
        else
        {
            imageNew.SetActive(false);
        }
        uiPrizeInfoCount.text = setcount.ToString();

        uiPrizeInfoCount2.text = GameManager.instance.LocalizedString("PrizeGets");

        Sequence seq =
            DOTween.Sequence()
            .Append(uiPrizeInfoWaku.transform.DOLocalMoveY(-240, 2f))
            .Join(uiPrizeInfoBg.DOFade(1f, 2f));

        seq.Play();
    }


    /// <summary>
    /// プライズを見えなくしてカメラとか戻したりいろいろ
    /// </summary>
    public void TapNextPrize()
    {
        GameObject.FindWithTag("CatcherGestureControll").GetComponent<CameraMoveInputGesture>().DoneShowPrize();

        imageYatta[0].SetActive(false);
        imageYatta[1].SetActive(false);

        eventTargetItems[kindTarget].GetComponent<Animator>().Play("ItemBoxInit");

        
        parGet.Stop();

        float movetime = 2.6f;

        // The doll flies up to y 4, shrinking to 0.1 in the first second, while the panel slides
        // to -400 and fades over 2.6 s. OnComplete therefore waits for the panel, then resets the
        // doll to its shelf position and the 0.8 scale ItemInitialized gives.
        Sequence sequenceShowEvent =
            DOTween.Sequence()
            .Append(eventItem.transform.DOLocalMove(targetThirdPosition, 2f).SetEase(Ease.InQuad))
            .Join(eventItem.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 1f).SetEase(Ease.InQuad))
            .Join(eventItem.transform.DOLocalRotate(new Vector3(0, 180, 0), 2, RotateMode.Fast).SetEase(Ease.Linear))
            .Join(uiPrizeInfoWaku.transform.DOLocalMoveY(-400, movetime))
            .Join(uiPrizeInfoBg.DOFade(0f, movetime))
            .OnComplete(() => {
                eventItem.transform.localPosition = targetFourthPosition;
                eventItem.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                next();
            })
            ;

        sequenceShowEvent.Play();
    }

    void next()
    {
        // The reset comes before the callback because the callback may start the next item's event
        // at once, which turns the camera and banner on again.
        initScene();

        cbfunc();
    }

    public void sharePrize()
    {
        // The share text is the displayed prize name, the localized share phrase, a newline and
        // the localized tag.
        string text = uiPrizeInfoName.text + " " + GameManager.instance.LocalizedString("Share_Get") + "\n" + GameManager.instance.LocalizedString("Share_Tag");
        GameManager.instance.OpenShareWithMessage(text);
    }


}
