using Beltelio;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared upgrade button: shows next-level cost, or MAX when no master exists for the current
/// level.
/// </summary>
public abstract class LevelUiGrowthButtonBase : UiButton
{
    public Text levelNumber;
    public Text coinText;
    public Transform coinRoot;
    public Transform movieRoot;
    public Graphic[] graphics;
    [SerializeField]
    GameObject rewardedAdLoadingIcon;

    public IPlayerParameterMaster NextLevelMaster { get; private set; }
    public bool reward { get; private set; }

    protected abstract IPlayerParameterMaster GetMaster(int level);
    protected abstract int GetPlayerParameterLevel(Data data);
    protected abstract void AddPlayerParameterLevel(Data data);

    public void Set(Data data)
    {
        // The master is looked up by the current level; a null result means the parameter is
        // maxed.
        NextLevelMaster = GetMaster(GetPlayerParameterLevel(data));
        // reward is true when the coins cover the next level's cost, e.g. 120 against a cost of
        // 100; at max there is no cost and it is false.
        this.reward = data.user.coin >= NextLevelMaster?.Coin;
        _systemService = data.game.system;
        if (NextLevelMaster is null)
        {
            Debug.Log("NextLevelMaster is null");
            SetMaxDisplay(data);
            // At max there is no ad offer, so the loading icon is hidden and no state handler is
            // attached.
            rewardedAdLoadingIcon.SetActive(false);
        }
        else
        {
            Debug.Log("NextLevelMaster is not null");
            SetDisplay(data);
            UpdateRewardedState(_systemService.RewardedReady);
            // This subscribes on every Set call, so repeated refreshes add the handler again and
            // it runs once per subscription.
            _systemService.OnRewardedStateUpdate.AddListener(UpdateRewardedState);
        }
    }

    private void SetMaxDisplay(Data data)
    {
        SetLevelMaxDisplay(data);
        SetCoinMaxDisplay();
    }

    private void SetDisplay(Data data)
    {
        SetLevelDisplay(data);
        SetCoinDisplay(data);
    }

    protected virtual void SetLevelDisplay(Data data)
    {
        levelNumber.text = GetPlayerParameterLevel(data).ToString();
    }

    protected virtual void SetLevelMaxDisplay(Data data)
    {
        levelNumber.text = "MAX";
    }

    protected virtual void SetCoinDisplay(Data data)
    {
        // Only reached when NextLevelMaster is non-null, so cost is always available here.
        coinText.text = this.NextLevelMaster.Coin.ToString();
    }

    /// <summary>
    /// The checks run in priority order; the first match decides whether the ad offer or the coin
    /// price is shown.
    /// </summary>
    private void UpdateRewardedState(bool isRewardedAdReady)
    {
        Debug.Log($"UpdateRewardedState: {isRewardedAdReady}");

        if (isRewardedAdReady)
        {
            // Only the real-ad branch hides the loading icon; the coin branch leaves it as it
            // was.
            rewardedAdLoadingIcon.SetActive(false);
            movieRoot.gameObject.SetActive(true);
            coinRoot.gameObject.SetActive(false);
        }
        else
        {
            // With no reward of any kind available, fall back to the coin price.
            movieRoot.gameObject.SetActive(false);
            coinRoot.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Buys the next level: with a rewarded ad when one is ready (the parameter goes up only when
    /// the reward was received), otherwise with coins when they cover the cost. At MAX nothing
    /// happens.
    /// </summary>
    public IEnumerator CoShowReward()
    {
        var data = MainManager.instance.data;
        if (NextLevelMaster is null)
        {
            yield break;
        }
        if (_systemService.RewardedReady)
        {
            yield return _systemService.CoShowRewarded();
            data.game.ad.OnRewardedAdEnd();
            if (_systemService.LastRewardedReceived == false)
            {
                yield break;
            }
        }
        else if (data.user.coin >= NextLevelMaster.Coin)
        {
            data.user.coin -= NextLevelMaster.Coin;
        }
        else
        {
            yield break;
        }
        AddPlayerParameterLevel(data);
        data.user.Save();
    }

    protected virtual void SetCoinMaxDisplay()
    {
        coinText.text = "MAX";
    }

    private Beltelio.HyperCasual.SystemService _systemService;
}
