/*
 * HP growth button that shows HP in tenths. beforeValue holds the current HP and levelNumber the
 * increase, both divided by 10 and floored, with an arrow between. At max, both texts are cleared,
 * the arrow is hidden and the complete marker shown. The coin text turns white when affordable,
 * and insufficientColor otherwise and at max.
 */
using Beltelio;
using UnityEngine;
using UnityEngine.UI;

public class LevelUiHpGrowthButtonObdavia2 : LevelUiHpGrowthButton
{
    [SerializeField]
    Text beforeValue;
    [SerializeField]
    GameObject arrowObject;
    [SerializeField]
    Color insufficientColor;
    [SerializeField]
    GameObject completeRoot;

    private static int GetDisplayValue(float value)
    {
        // 230 shows as 23, 19 shows as 1, and any value under 10 shows as 0.
        return Mathf.FloorToInt(value / 10);
    }

    protected override void SetLevelDisplay(Data data)
    {
        var playerHps = MasterData.playerHps;

        // White is set again here because the max display turns the level text red.
        levelNumber.color = Color.white;

        var currentMaster = playerHps.Find(p => p.level == data.user.playerHpLevel);
        // An HP of 200 gives an increase of 30, so the button shows 20 and 3.
        var hpUp = (int)(currentMaster.value * 0.15f);
        beforeValue.text = GetDisplayValue(currentMaster.value).ToString();
        levelNumber.text = GetDisplayValue(hpUp).ToString();

        levelNumber.gameObject.SetActive(true);
        arrowObject.SetActive(true);
        completeRoot.SetActive(false);
    }

    protected override void SetLevelMaxDisplay(Data data)
    {
        levelNumber.text = "";
        beforeValue.text = "";

        levelNumber.color = Color.red;

        arrowObject.SetActive(false);
        completeRoot.SetActive(true);
    }

    protected override void SetCoinDisplay(Data data)
    {
        base.SetCoinDisplay(data);

        // The colour tracks reward, so affordability is shown by colour only.
        if (reward)
        {
            coinText.color = Color.white;
        }
        else
        {
            coinText.color = insufficientColor;
        }
    }

    protected override void SetCoinMaxDisplay()
    {
        base.SetCoinMaxDisplay();

        coinText.color = insufficientColor;
    }
}
