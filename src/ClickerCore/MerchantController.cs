/*
 * Runs two reward loops for a Unity scene object. For ad offers, Update waits for a Time.time
 * deadline. It then either raises an offer event (tap bonus or gold, chosen at random until the
 * tap bonus is maxed) and parks the deadline at infinity, or retries 4.5 seconds later when
 * neither an ad nor a coin doubler is available. Static fields keep the offer's type and gold
 * until DisplayAd or AdCompleted grants it. Gifts follow a saved wall-clock schedule, polled every
 * 10 seconds.
 */
using System;
using ClickerCore.Model;
using UnityEngine;
using Object = System.Object;
using Random = UnityEngine.Random;

namespace ClickerCore
{
    public class MerchantController : MonoBehaviour
    {
        public delegate void ShowEarnGoldAd(long gold);
        public delegate void ShowTapBonusAd(int increaseMultiplier);
        public delegate void GiveEarnedGold(long gold);
        public delegate void UpgradedTapBonus(int increaseMultiplier);
        public delegate void GiveGift(long gold);
        public delegate void GiftCounter(int minutes);

        private enum AdType
        {
            Earn,
            Tap
        }

        /// <summary>
        /// This is a Time.time deadline. While an offer is open it is float.PositiveInfinity, so
        /// Update stops offering until AdCompleted or PostponeAd sets a finite time.
        /// </summary>
        private float nextAdTime;
        /// <summary>
        /// Set when an offer is raised and read when the reward is granted, so the reward matches
        /// the offer.
        /// </summary>
        private static AdType currentAdType;
        private static Merchant merchant;
        private float lastBackButton;
        private float adsIntervalTime = 130f;
        private float adsIntervalTimeFirstDay = 150f;
        private float postponeAdTime = 4.5f;
        private float postponeGiftTime = 2f;
        /// <summary>
        /// Fixed when the earn offer is raised, so the payout equals the amount offered.
        /// </summary>
        private static long currentEarnGold = 0;

        /// <summary>
        /// Static events for merchant ads
        /// </summary>
        public static event ShowEarnGoldAd OnEarnGoldAd;
        public static event ShowTapBonusAd OnTapBonusAd;
        public static event GiveEarnedGold OnGiveEarnedGold;
        public static event UpgradedTapBonus OnUpgradedTapBonus;
        public static event GiveGift OnGiveGift;
        public static event GiftCounter OnGiftCounter;

        public static Merchant Merchant
        {
            get { return merchant; }
        }


        /// <summary>
        /// Reschedules before checking success, so a failed ad still restarts the offer cycle. The
        /// reward follows only on success.
        /// </summary>
        public void AdCompleted(bool success)
        {
            Debug.Log("Rewarded Completed with success " + success);
            SetUpNextAdTime();
            if (!success)
                return;
            switch (currentAdType)
            {
                case AdType.Earn:
                    ActionOnGiveEarnedGold(currentEarnGold);
                    break;
                case AdType.Tap:
                    SkillHelper.Upgrade(merchant.MerchantTapBonus);
                    StorageHelper.SaveMerchant(merchant);
                    ActionOnUpgradedTapBonus(CalculateTapBonusPerAd());
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static void UpgradeMerchantToMax()
        {
            merchant.MerchantTapBonus.Level = merchant.MerchantTapBonus.MaxLevel;
            StorageHelper.SaveMerchant(merchant);
        }

        /// <summary>
        /// Fills the static merchant that every other method reads, and picks the 150-second
        /// first-day interval before the first schedule.
        /// </summary>
        private void Awake()
        {
            merchant = StorageHelper.LoadMerchant();
            if (SoomlaStart.DaysOfPlay() == 0)
            {
                adsIntervalTime = adsIntervalTimeFirstDay;
            }
            SetUpNextAdTime();
        }


        private void OnEnable()
        {
            SetupDelegates();
        }

        private void OnDisable()
        {

        }

        /// <summary>
        /// pauseStatus is false on resume. Wall-clock time moved while the app was paused, so the
        /// gift schedule is checked again.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if(!pauseStatus)
            StartAndRestart();
        }

        private void StartAndRestart()
        {
            SetUpGift();
        }

        private void SetupDelegates()
        {
        }

        private void Start()
        {
            StartAndRestart();
        }

        private void Update()
        {
            // ShowAdOffer always moves nextAdTime forward, to infinity or 4.5 s ahead, so this
            // fires once per deadline.
            if (nextAdTime < Time.time)
            {
                Debug.Log("show ad offer");
                ShowAdOffer();
            }
            CheckBackExit();

        }

        private void CheckBackExit()
        {
            
        }

        /// <summary>
        /// A positive coin_doubler_id balance counts, even when no rewarded ad is ready.
        /// </summary>
        public bool CanShowAd()
        {
            return Economy.GetItemBalance("coin_doubler_id") > 0 || AdsManager.Instance.CanShowRewarded();
        }

        /// <summary>
        /// With a coin doubler the reward is granted at once and no ad plays. Otherwise the
        /// rewarded ad is only started, and this method grants nothing.
        /// </summary>
        public void DisplayAd()
        {
            if (Economy.GetItemBalance("coin_doubler_id") > 0)
            {
                if (currentAdType == AdType.Earn)
                {
                    ActionOnGiveEarnedGold(currentEarnGold);
                }
                else if (currentAdType == AdType.Tap)
                {
                    SkillHelper.Upgrade(merchant.MerchantTapBonus);
                    StorageHelper.SaveMerchant(merchant);
                    ActionOnUpgradedTapBonus(CalculateTapBonusPerAd());
                }
            }
            else if (AdsManager.Instance.CanShowRewarded())
            {
                AdsManager.Instance.ShowRewardedAd();
            }
        }

        public void PostponeAd()
        {
            Debug.Log("Postpone Ad Offer");
            nextAdTime = Time.time + postponeAdTime;
        }

        /// <summary>
        /// Example: with PowerMultiplier 1, idle 100 per second and best tap 10, 1 × 180 × (100 + 7
        /// × 10) = 30600 gold, truncated to long.
        /// </summary>
        private long CalculateGoldPerAd()
        {
            return (long)(merchant.MerchantTapBonus.PowerMultiplier * 180d *
                          (GameController.IdlePerSecwBonus + 7 * GameController.BestGoldPerTapwBonus()));
        }

        private long CalculateGoldPerGift()
        {
            return (long)(merchant.MerchantTapBonus.PowerMultiplier * 180d *
                          (GameController.IdlePerSecwBonus + 7 * GameController.BestGoldPerTapwBonus()));
        }

        /// <summary>
        /// Gives the percent points the next level adds. PowerMultiplier 1.1 at level 1 gives 1.1 −
        /// 1 = 0.1, so 10.
        /// </summary>
        private static int CalculateTapBonusPerAd()
        {
            return (int) (100f * merchant.MerchantTapBonus.CalculateNextLevelMultiplierGrowth());
        }

        /// <summary>
        /// ads_count grows on every attempt, postponed ones included. SetUpNextAdTime reads it to
        /// lengthen the early intervals.
        /// </summary>
        private void ShowAdOffer()
        {
            PlayerPrefs.SetInt("ads_count",PlayerPrefs.GetInt("ads_count")+1);
            if (CanShowAd())
            {
                if (merchant.MerchantTapBonus.Level < merchant.MerchantTapBonus.MaxLevel)
                {
                    nextAdTime = float.PositiveInfinity;
                    ShowRandomTypeAd();
                }
                else
                {
                    nextAdTime = float.PositiveInfinity;
                    ShowEarnGold_Ad();
                }
            }
            else
            {
                PostponeAd();
            }
        }

        private void ShowRandomTypeAd()
        {
            var random = Random.Range(0f, 2f);
            if (random < 1f)
            {
                ShowTapBonus_Ad();
            }
            else
            {
                ShowEarnGold_Ad();
            }
        }

        /// <summary>
        /// Example: with the 130 s interval and ads_count below 3, the next offer comes 160 s from
        /// now. Once ads_count reaches 3, it comes 130 s from now.
        /// </summary>
        public void SetUpNextAdTime()
        {
            Debug.Log("Setup nex Ad Offer time");
            if (PlayerPrefs.GetInt("ads_count") < 3)
            {
                nextAdTime = Time.time + adsIntervalTime + 30f;
            }
            else
            {
                nextAdTime = Time.time + adsIntervalTime;
            }
        }

        /// <summary>
        /// On a new calendar day the counter resets and the first gift is set 2 minutes out. On the
        /// same day, an overdue gift is pushed to 2 minutes from now rather than paid at once.
        /// </summary>
        private void SetUpGift()
        {
            if (merchant.LastGiftTime.Date != DateTime.Now.Date)
            {
                merchant.LastGiftTime = DateTime.Now;
                merchant.TodayGiftCounter = 0;
                this.SetUpNextGift();
                StorageHelper.SaveMerchant(merchant);
            }
            else if(merchant.NextGiftTime <= DateTime.Now)
            {   
                this.PostponeGift(2);
            }
            this.CheckForGift();
            // Called by name every 10 seconds. A resume calls SetUpGift again, so the earlier
            // repeating check is cancelled first.
            CancelInvoke("CheckForGift");
            InvokeRepeating("CheckForGift", 0f, 10f);
        }

        /// <summary>
        /// The delay follows the count before it is incremented: the first gift of the day comes
        /// after 2 minutes, the second after 10, and each later one after 30.
        /// </summary>
        private void SetUpNextGift()
        {
            if (merchant.TodayGiftCounter == 0)
            {
                merchant.NextGiftTime = DateTime.Now.AddMinutes(2);
            }
            else if (merchant.TodayGiftCounter == 1)
            {
                merchant.NextGiftTime = DateTime.Now.AddMinutes(10);
            }
            else
            {
                merchant.NextGiftTime = DateTime.Now.AddMinutes(30);
            }
            merchant.TodayGiftCounter++;
            StorageHelper.SaveMerchant(merchant);
        }

        /// <summary>
        /// Reports the minutes left plus one, truncated. So 9.5 minutes left gives 10, and 0.3
        /// gives 1.
        /// </summary>
        private void CheckForGift()
        {
            if (merchant.NextGiftTime < DateTime.Now)
            {
                OnGiveGift(CalculateGoldPerGift());
                SetUpNextGift();
                if (OnGiftCounter != null)
                {
                    OnGiftCounter((int)((merchant.NextGiftTime - DateTime.Now).TotalMinutes + 1));
                }
            }
            else
            {
                if (OnGiftCounter != null)
                {
                    OnGiftCounter((int)((merchant.NextGiftTime - DateTime.Now).TotalMinutes + 1));
                }
            }
        }

        private void PostponeGift(int min)
        {
            merchant.NextGiftTime = DateTime.Now.AddMinutes(min);
            StorageHelper.SaveMerchant(merchant);
        }

        /// <summary>
        /// After postponeGiftTime seconds, GiftPostpone pays a freshly computed gift without
        /// touching NextGiftTime or the day counter.
        /// </summary>
        public void PostPoneGift()
        {
            Invoke("GiftPostpone", postponeGiftTime);
        }

        private void GiftPostpone()
        {
            OnGiveGift(CalculateGoldPerGift());
        }

        /// <summary>
        /// The type and amount are stored before the event is raised, so a later completion grants
        /// this offer's reward.
        /// </summary>
        private void ShowEarnGold_Ad()
        {
            Debug.Log("ShowEarnGold_Ad offer");
            currentAdType = AdType.Earn;
            currentEarnGold = CalculateGoldPerAd();
            ActionOnEarnGoldAd(currentEarnGold);
        }

        private void ShowTapBonus_Ad()
        {
            Debug.Log("ShowTapBonus_Ad offer");
            currentAdType = AdType.Tap;
            ActionOnTapBonusAd(CalculateTapBonusPerAd());
        }

        private void ActionOnEarnGoldAd(long gold)
        {
            OnEarnGoldAd(gold);
        }

        private void ActionOnTapBonusAd(int increaseMultiplier)
        {
            OnTapBonusAd(increaseMultiplier);
        }

        private static void ActionOnGiveEarnedGold(long gold)
        {
            OnGiveEarnedGold(gold);
        }

        private static void ActionOnUpgradedTapBonus(int increaseMultiplier)
        {
            OnUpgradedTapBonus(increaseMultiplier);
        }

        private void ActionOnGiveGift(long gold)
        {
            OnGiveGift(gold);
        }

        private void ActionOnGiftCounter(int minutes)
        {
            OnGiftCounter(minutes);
        }
    }
}
