/*
 * Tracks a stamina-style energy value that refills by addEne every chargeSecTicks (30 minutes) and
 * shows it as digit sprites, a fill bar and a countdown. The shared state lives on
 * GameManager.instance. baseTimeTick is a running clock that StartFromTimestamp seeds from
 * DateTime.Now.Ticks and Update then advances by frame time. lastRecoveryTick marks the start of
 * the current refill period, and blCharging says whether a countdown is running.
 * StartFromTimestamp credits periods that passed while the app was away, then startCharge arms the
 * countdown, while useEnergy and chargeEnegyFromAds change the value from outside. Energy and the
 * period start are saved through PrefsManager after changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class EneTimerUIController : MonoBehaviour {
    public GameObject[] eneImage;
    public GameObject[] timeImage;
    public Image eneBar;
    [SerializeField] private GameObject eneTimeView;
    [SerializeField] private GameObject eneTextView;
    [SerializeField] private Image eneTitle;
    [SerializeField] private Image atoTitle;
    
    /// <summary>
    /// Defaults only; Start overwrites both the max and current value with the saved ones from
    /// PrefsManager.
    /// </summary>
    private int eneMaxPoint = 30;
    private int eneCurrentPoint = 15;
    private int addEne = 5;
    /// <summary>
    /// Ticks per second, the same 100 ns unit as DateTime ticks, used to turn frame seconds into
    /// the unit of baseTimeTick.
    /// </summary>
    private long secToTick = 10000000;
    private long chargeSecTicks = 18000000000;      // 1800秒（30分） * 1秒10,000,000 ticks
    private long timeStart;
    /// <summary>
    /// Tick at which the meter would be full, computed in startCharge from lastRecoveryTick.
    /// </summary>
    private long doneTime;
    private float timeElapsed;
    private bool blGetTimeStamp;
    private float wkTimeDelta;

    private long MyTimestamp()
    {
        // unix timestamp (GMT) 
        return (long)(TimeZoneInfo.ConvertTimeToUtc(DateTime.Now) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
    

    void Start ()
    {
        // 英語版対応
        if (GameManager.instance.isJapanese()) {
            eneTitle.sprite = Resources.Load<Sprite> ("Images/miniNum/mini_num_ene");
            atoTitle.sprite = Resources.Load<Sprite> ("Images/miniNum/mini_num_ato");

        } else {
            eneTitle.sprite = Resources.Load<Sprite> ("Images/miniNum/mini_num_eneEn");
            atoTitle.sprite = Resources.Load<Sprite> ("Images/miniNum/mini_num_atoEn");            
        }

        // Values are loaded before StartForGetTimestamp so that its max check and the catch-up
        // work on saved data.
        eneMaxPoint = PrefsManager.Instance.EnergyMaxPoint();
        eneCurrentPoint = PrefsManager.Instance.EnergyPoint();
        
        eneCurrentImage();

        StartForGetTimestamp();
    }
    

    public int currentEnergyPoint()
    {
        return eneCurrentPoint;
    }


    // タイムスタンプ取得後呼び出し
    void StartForGetTimestamp()
    {
        // Without a running clock the full catch-up runs; once one exists only the view is
        // switched between MAX and the countdown.
        if (!GameManager.instance.blGettedTimeStamp) {
            StartFromTimestamp();
        } else {
            if (eneCurrentPoint >= eneMaxPoint)
            {
                EneMax();
            }
            else
            {
                eneTextView.SetActive(false);
                eneTimeView.SetActive(true);
            }
        }
    }


    // resume
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus) {
            // pause

        } else {
            // ene
            eneMaxPoint = PrefsManager.Instance.EnergyMaxPoint();
            // On resume the values are reread and the catch-up rerun, since Update's clock only
            // advances while frames run.
            eneCurrentPoint = PrefsManager.Instance.EnergyPoint();

            // timestamp
            StartFromTimestamp();
        }
    }


    // 初回および resume時
    public void StartFromTimestamp()
    {
        // Read before the clock is reseeded, so time since this saved period start can be credited
        // below.
        GameManager.instance.lastRecoveryTick = PrefsManager.Instance.LastRecoveryTime();

        eneTextView.GetComponentInChildren<Text>(true).text = "waiting...";
        eneTextView.SetActive(true);
        eneTimeView.SetActive(false);

        // タイムスタンプ取得
        GameManager.instance.blGettedTimeStamp = false;
        GameManager.instance.baseTimeTick = 0;
        // Local DateTime.Now ticks become the new clock; from here on Update advances this value
        // instead of rereading the system time.
        GameManager.instance.baseTimeTick = DateTime.Now.Ticks;
        GameManager.instance.blGettedTimeStamp = true;
        // Cleared so the startCharge call at the end recomputes instead of returning early.
        GameManager.instance.blCharging = false;

        // lastRecoveryTickをもとに回復処理
        if (GameManager.instance.lastRecoveryTick > 0) {
            // Credits whole periods: with 65 minutes elapsed the loop runs twice (3900 s to 2100 s
            // to 300 s), adds 2 × addEne and moves lastRecoveryTick on by 3600 s, so the leftover
            // 300 s count toward the next refill. It stops early once chargeEnegy reports the max.
            long chargeTimeDelta = GameManager.instance.baseTimeTick - GameManager.instance.lastRecoveryTick;

            while(chargeTimeDelta > chargeSecTicks) {
                chargeTimeDelta -= chargeSecTicks;
                GameManager.instance.lastRecoveryTick += chargeSecTicks;

                if (chargeEnegy(false))
                    break;
            }

            eneCurrentImage();
            PrefsManager.Instance.saveEnergyPoint(eneCurrentPoint);
            PrefsManager.Instance.saveLastRecoveryTime(GameManager.instance.lastRecoveryTick);

        } else {
            // With no saved period start, as on first run or after useEnergy from full, the refill
            // period starts now.
            GameManager.instance.lastRecoveryTick = GameManager.instance.baseTimeTick;
            PrefsManager.Instance.saveLastRecoveryTime(GameManager.instance.lastRecoveryTick);
        }
        eneTextView.SetActive(false);
        eneTimeView.SetActive(true);

        startCharge();
    }


    public void startCharge()
    {
        // Returns at once while a countdown runs; callers clear blCharging first when they need it
        // recomputed.
        if (GameManager.instance.blCharging == true) {
            return;
        }

        if (eneCurrentPoint < eneMaxPoint)
        {
            // Rounds the missing energy up to whole refills: 30 − 17 = 13 needs 3 refills of 5, so
            // doneTime lies 3 × 1800 s after lastRecoveryTick.
            int eneDelta = eneMaxPoint - eneCurrentPoint;
            int chargeNum = eneDelta / addEne;
            if (eneDelta % addEne != 0)
                chargeNum += 1;

            long secTick = chargeSecTicks * chargeNum;

            doneTime = GameManager.instance.lastRecoveryTick + secTick;
            GameManager.instance.blCharging = true;
        }
        else 
        {
            EneMax();
        }
    }


    void EneMax()
    {
        eneTextView.GetComponentInChildren<Text>(true).text = "MAX !";
        eneTextView.SetActive(true);
        eneTimeView.SetActive(false);
        // Stops Update's countdown until startCharge or StartFromTimestamp arms it again.
        GameManager.instance.blCharging = false;
    }


    public bool useEnergy(int ene)
    {
        bool blRes = false;
        
        // Taken before spending, because a full meter has no running period and needs a fresh one
        // afterwards.
        bool blMax = ((eneCurrentPoint == eneMaxPoint) ? true : false);

        // With too little energy nothing changes and false is returned.
        if (eneCurrentPoint >= ene) {
            eneCurrentPoint -= ene;
            PrefsManager.Instance.saveEnergyPoint(eneCurrentPoint);

            eneCurrentImage();

            if (blMax) {
                // Zero makes StartFromTimestamp start the refill period at the current time
                // instead of crediting elapsed time.
                GameManager.instance.lastRecoveryTick = 0;
                PrefsManager.Instance.saveLastRecoveryTime(GameManager.instance.lastRecoveryTick);
                StartFromTimestamp();

            } else {
                eneTextView.SetActive(false);
                eneTimeView.SetActive(true);

                // If a countdown is already running, startCharge leaves its period start
                // unchanged.
                startCharge();
            }

            blRes = true;
        }



        return blRes;
    }


    // 広告視聴後にエネルギー取得時に使用
    public void chargeEnegyFromAds(int ene)
    {
        eneCurrentPoint += ene;

         // Ad energy is clamped to max, and a full meter shows MAX and stops the countdown.
         if (eneCurrentPoint >= eneMaxPoint) {
            eneCurrentPoint = eneMaxPoint;
            EneMax();
        }

        eneCurrentImage();
        PrefsManager.Instance.saveEnergyPoint(eneCurrentPoint);
        // The period start is saved unchanged, so an ad reward does not reset a running countdown.
        PrefsManager.Instance.saveLastRecoveryTime(GameManager.instance.lastRecoveryTick);
    }


    // return: max=true
    bool chargeEnegy(bool blUpdateImage)
    {
        bool blMax = false;

        // addEne加算
        eneCurrentPoint += addEne;

        // Reports max only when the sum overshoots: 25 + 5 = 30 returns false, while 28 + 5 clamps
        // to 30 and returns true.
        if (eneCurrentPoint > eneMaxPoint) {
            eneCurrentPoint = eneMaxPoint;
            blMax = true;
        }

        // The catch-up passes false and saves once after its loop; Update passes true, and the
        // baseTimeTick saved here is the value it just copied into lastRecoveryTick.
        if (blUpdateImage) {
            eneCurrentImage();
            PrefsManager.Instance.saveEnergyPoint(eneCurrentPoint);
            PrefsManager.Instance.saveLastRecoveryTime(GameManager.instance.baseTimeTick);
        }

        return blMax;
    }


    void eneCurrentImage()
    {
        // Splits into two digits for the sprite names: 27 of 30 loads b2, b7, b3 and b0, and the
        // bar fills to 0.9.
        int cur10 = eneCurrentPoint / 10;
        int cur1 = eneCurrentPoint % 10;

        int max10 = eneMaxPoint / 10;
        int max1 = eneMaxPoint % 10;

        eneImage[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/miniNum/mini_num_b" + cur10);
        eneImage[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/miniNum/mini_num_b" + cur1);
        eneImage[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/miniNum/mini_num_b" + max10);
        eneImage[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/miniNum/mini_num_b" + max1);

        eneBar.fillAmount = (float)eneCurrentPoint / (float)eneMaxPoint;
    }


    // Update is called once per frame
    void Update ()
    {
        if (GameManager.instance.blGettedTimeStamp) {
            if (GameManager.instance.blCharging) {
                // deltaTimeを加算してタイムスタンプ仮想カウント
                GameManager.instance.baseTimeTick += (long)((Time.deltaTime) * secToTick);
                wkTimeDelta += Time.deltaTime;

                long chargeTimeStampDelta = GameManager.instance.baseTimeTick - GameManager.instance.lastRecoveryTick;

                // Once a full period has passed, the new period starts at the current clock,
                // energy is added and saved, and blCharging is cleared so startCharge schedules
                // the next period or shows MAX.
                if (chargeTimeStampDelta >= chargeSecTicks) {
                    GameManager.instance.lastRecoveryTick = GameManager.instance.baseTimeTick;
                    chargeEnegy(true);
                    GameManager.instance.blCharging = false;
                    startCharge();

                } else {

                    // The countdown sprites refresh about once per second of frame time, not every
                    // frame.
                    if (wkTimeDelta >= 1) {
                        wkTimeDelta = 0;

                        // Whole seconds left in the period: 274 s shows 4, 3 and 4 as minutes,
                        // tens of seconds and ones of seconds.
                        int wkMinute = (int)((chargeSecTicks - chargeTimeStampDelta) / secToTick);

                        int minute1 = wkMinute / 60;
                        wkMinute -= minute1 * 60;
                        int sec10 = wkMinute / 10;
                        int sec1 = wkMinute % 10;

                        timeImage[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/miniNum/mini_num_" + minute1);
                        timeImage[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/miniNum/mini_num_" + sec10);
                        timeImage[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/miniNum/mini_num_" + sec1);                        
                    }
                }
            }
        }
    }
}
