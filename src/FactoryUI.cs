using UnityEngine;
using UnityEngine.UI;

public class FactoryUI : MonoBehaviour
{
    public static FactoryUI instance;
    public Button buttonBuyBox;
    public Button buttonSellBottels;
    public Button buttonUpgrade;
    public int level;

    void Awake()
    {
        instance = this;
        RestoreButtonUpgade();
    }

    void OnClickButtonUpgrade()
    {
        level++;
    }

    public void OnClickButtonUpgradeForTutorial()
    {
        OnClickButtonUpgrade();
    }

    public void RestoreButtonUpgade()
    {
        buttonUpgrade.onClick.RemoveListener(OnClickButtonUpgrade);
        buttonUpgrade.onClick.AddListener(OnClickButtonUpgrade);
    }
}
