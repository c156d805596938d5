/*
 * Runs a one-time, eight-hour window for two store deals, a cash pack and a gold pack. Initialize
 * restores saved state. It then either waits for the initial tutorial to end or resumes a window
 * that was already open. EnableStarterDeals records the start time and starts a coroutine that
 * waits for the end time and then calls DisableStarterDeals. Purchases come back through
 * ConsumeProduct, which grants the product's rewards and records which pack was bought. Each
 * change of state fires the availability event and saves the start time, the bought flags and the
 * finished flag.
 */
using System;
using IXBERO.Core;
using System.Collections;
using UnityEngine;
using CIG;

/// <summary>
/// Responsible for starter deals: 2 offers, for some hours only, after initial tutorial.
/// </summary>
public class StarterDealsManager : SingletonMonobehaviour<StarterDealsManager>, IProductConsumer
{
    /// <summary>
    /// Listeners receive the value of IsActiveAndAvailable at the moment of the change.
    /// </summary>
    public delegate void StarterDealsAvailableChangedEventHandler(bool available);

    private const float DurationSeconds = 8f * 60f * 60f; // 8 hours

    private CIGGameState _gameState;
    private CIGStoreManager _storeManager;
    private CIGTutorialManager _tutorialManager;

    private bool _isActive; // activated after initial tutorial
    private bool _hasFinished; // set after countdown is done
    /// <summary>
    /// Null until the window first opens. Whether its key is in storage is what Deserialize uses to
    /// decide the deals are active.
    /// </summary>
    private DateTime? _startTimeStamp;

    private Coroutine _countdownRoutine;

    private const string StorageKey = "StarterDealsManager";
    private const string StartTimeStampTicksKey = "startTimeStampTicks";
    private const string HasFinishedKey = "hasFinished";
    private const string HasBoughtCashProductKey = "hasBoughtCashProduct";
    private const string HasBoughtGoldProductKey = "hasBoughtGoldProduct";

    private StorageDictionary _storage;

    public event StarterDealsAvailableChangedEventHandler StarterDealsAvailableChangedEvent;

    private void FireStarterDealsAvailableChangedEvent()
    {
        StarterDealsAvailableChangedEvent?.Invoke(IsActiveAndAvailable);
    }

    /// <summary>
    /// True while the window is open and at least one pack is still unbought. Buying both makes it
    /// false before the timer ends.
    /// </summary>
    public bool IsActiveAndAvailable => _isActive && (!HasBoughtCashProduct || !HasBoughtGoldProduct);
    /// <summary>
    /// Seconds left by the anti-cheat clock: a window started 2 hours ago gives 28800 - 7200 =
    /// 21600. It can go negative if read after the end but before the coroutine disables the deals,
    /// and it is 0 once the start time is cleared.
    /// </summary>
    public float TimeRemainingSeconds => _startTimeStamp == null ? 0f : DurationSeconds - (float)(AntiCheatDateTime.UtcNow - _startTimeStamp.Value).TotalSeconds;
    /// <summary>
    /// With no start time it reports the current time, so an inactive manager shows an end of now.
    /// </summary>
    public DateTime EndDateTime => _startTimeStamp?.AddSeconds(DurationSeconds) ?? AntiCheatDateTime.UtcNow;

    /// <summary>
    /// Looked up in the store on every read, and null when the store has no matching product.
    /// </summary>
    public TOCIStoreProduct CashProduct => GetStarterDeal(CIGEnums.StarterDealType.CashPackDeal);
    public bool HasBoughtCashProduct { get; private set; }
    public TOCIStoreProduct GoldProduct => GetStarterDeal(CIGEnums.StarterDealType.GoldPackDeal);
    public bool HasBoughtGoldProduct { get; private set; }

    public void Initialize(CIGGameState gameState, CIGStoreManager storeManager, CIGTutorialManager tutorialManager)
    {
        _gameState = gameState;
        _storeManager = storeManager;
        _tutorialManager = tutorialManager;

        Deserialize();

        if (!_tutorialManager.InitialTutorialFinished) // just to be sure
        {
            _tutorialManager.TutorialFinishedEvent += OnTutorialFinished; // wait until initial tutorial is finished
        }
        else if (_isActive && !_hasFinished)
        {
            // Resumes a window saved by an earlier session. The start time restored by Deserialize
            // is kept, so the countdown continues rather than restarting.
            EnableStarterDeals();
        }
    }

    protected override void OnDestroy()
    {
        // Stops the countdown and drops the tutorial subscription, so neither calls back into this
        // manager after it is destroyed.
        if (_countdownRoutine != null)
        {
            StopCoroutine(_countdownRoutine);
            _countdownRoutine = null;
        }

        if (_tutorialManager != null)
        {
            _tutorialManager.TutorialFinishedEvent -= OnTutorialFinished;
            _tutorialManager = null;
        }

        base.OnDestroy();
    }

    #region IProductConsumer

    public bool ConsumeProduct(TOCIStoreProduct product)
    {
        // Only starter deal products are handled. Any other category logs an error and returns
        // false.
        switch (product.Category)
        {
            case CIGEnums.StoreProductCategory.StarterDeal:
                _gameState.GiveCurrencies(product.Currencies); // give initial rewards which were paid
                if (product.LevelCount > 0)
                {
                    // give level1 xp (level2-4) so we can send level up event with correct previous / new level to the relevant managers
                    _gameState.EarnCurrencies(LanvoRix.Currencies.XPCurrency(_gameState.GetXpForLevelsUp(product.LevelCount)), null);
                }

                // Runs after the rewards are granted, to mark the bought pack, fire the event and
                // save.
                OnProductConsumed(product);
                break;
            default:
                Debug.LogErrorFormat("Missing product consumer for product category '{0}'", product.Category);
                return false;
        }

        return true;
    }

    public void FireProductConsumedEvent(TOCIStoreProduct product)
    {
    }

    #endregion

    public void BuyCashProduct()
    {
        // A purchase starts only when the store has a cash pack. CashProduct is looked up twice,
        // once for the check and once for the call.
        if (CashProduct != null)
        {
            _storeManager.PurchaseHandler.InitiatePurchase(CashProduct, null);
        }
    }

    public void BuyGoldProduct()
    {
        if (GoldProduct != null)
        {
            _storeManager.PurchaseHandler.InitiatePurchase(GoldProduct, null);
        }
    }

    /// <summary>
    /// Raised for every tutorial type, so it checks again that the initial tutorial is done and
    /// unsubscribes then, which opens the window only once.
    /// </summary>
    private void OnTutorialFinished(CIGEnums.TutorialType tutorialType)
    {
        if (_tutorialManager.InitialTutorialFinished)
        {
            _tutorialManager.TutorialFinishedEvent -= OnTutorialFinished;
            EnableStarterDeals();
        }
    }

    private void OnProductConsumed(TOCIStoreProduct product)
    {
        // Products with no starter deal type, or with another type, return early, so no event
        // fires and nothing is saved.
        if (product.ProductStarterDealType.HasValue)
        {
            switch (product.ProductStarterDealType.Value)
            {
                case CIGEnums.StarterDealType.CashPackDeal: HasBoughtCashProduct = true; break;
                case CIGEnums.StarterDealType.GoldPackDeal: HasBoughtGoldProduct = true; break;
                default: return;
            }
        }
        else
        {
            return;
        }

        FireStarterDealsAvailableChangedEvent();
        Serialize(); // stop starter deals on next app start for users which pay and kill the app before countdown is finished
    }

    private TOCIStoreProduct GetStarterDeal(CIGEnums.StarterDealType starterDealType)
    {
        // Matches products with IsStarterDealOfType for the requested pack.
        return _storeManager.Store.FindProduct(p => p.IsStarterDealOfType(starterDealType));
    }

    private void EnableStarterDeals()
    {
        if (_startTimeStamp == null)
        {
            _startTimeStamp = AntiCheatDateTime.UtcNow; // keep start time stamp after restart if tutorial was done and countdown was started, but app was killed
        }

        // The end time is the start plus eight hours, so a window started at 10:00 and resumed at
        // 15:00 waits only until 18:00.
        _countdownRoutine = StartCoroutine(CountdownRoutine(_startTimeStamp.Value.AddSeconds(DurationSeconds)));

        _isActive = true;
        _hasFinished = false;

        FireStarterDealsAvailableChangedEvent();
        Serialize(); // save starter deals activation and start time stamp on activation, so we can restart countdown after app restart
    }

    private void DisableStarterDeals()
    {
        if (_countdownRoutine != null)
        {
            StopCoroutine(_countdownRoutine);
            _countdownRoutine = null;
        }

        // Clearing the start time makes Serialize remove its key, so the next Deserialize sees the
        // deals as inactive. The bought flags are reset with the window.
        _startTimeStamp = null;
        HasBoughtCashProduct = false;
        HasBoughtGoldProduct = false;

        _isActive = false;
        // Saved as true, so Initialize on later starts does not reopen the deals.
        _hasFinished = true; // countdown finished == deals can't be activated any longer

        FireStarterDealsAvailableChangedEvent();
        Serialize();
    }

    private IEnumerator CountdownRoutine(DateTime endDateTime)
    {
        yield return new WaitUntilUTCDateTime(endDateTime);

        // Cleared first so that DisableStarterDeals does not try to stop the coroutine that is
        // calling it.
        _countdownRoutine = null;
        DisableStarterDeals();
    }

    #region Serialize / Deserialize

    private StorageDictionary Storage => _storage ?? (_storage = StorageController.GameRoot.GetStorageDict(StorageKey));

    private void Serialize()
    {
        if (_startTimeStamp != null)
        {
            // The start time is stored as DateTime.Ticks. Removing the key when there is no start
            // time is what marks the deals inactive on the next load.
            Storage.Set(StartTimeStampTicksKey, _startTimeStamp.Value.Ticks);
        }
        else if (Storage.Contains(StartTimeStampTicksKey))
        {
            Storage.Remove(StartTimeStampTicksKey);
        }

        Storage.Set(HasBoughtCashProductKey, HasBoughtCashProduct);
        Storage.Set(HasBoughtGoldProductKey, HasBoughtGoldProduct);
        Storage.Set(HasFinishedKey, _hasFinished);
    }

    private void Deserialize()
    {
        if (Storage.Contains(StartTimeStampTicksKey))
        {
            // The key being present is enough to mark the deals active. The 0L default is never
            // used here because Contains has already been checked.
            _startTimeStamp = new DateTime(Storage.Get(StartTimeStampTicksKey, 0L));
            _isActive = true;
        }
        else
        {
            _startTimeStamp = null;
            _isActive = false;
        }

        HasBoughtCashProduct = Storage.Get(HasBoughtCashProductKey, false);
        HasBoughtGoldProduct = Storage.Get(HasBoughtGoldProductKey, false);
        // Missing keys default to false, so a fresh install starts inactive, unbought and
        // unfinished.
        _hasFinished = Storage.Get(HasFinishedKey, false);
    }

    #endregion
}
