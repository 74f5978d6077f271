using UnityEngine;
using UnityEngine.UI;

public class UIMetaGame : MonoBehaviour
{
    public static UIMetaGame instance;
    public Button buttonPlay;
    public Button buttonShop;
    public Button buttonToCasino;

    void Awake()
    {
        instance = this;
        ReInitButtonPlay();
        buttonShop.onClick.AddListener(() => Instantiate(ResourcesLoader.instance.LoadUIPrefabByType(ID_Window.Shop)));
        buttonToCasino.onClick.AddListener(() => Instantiate(ResourcesLoader.instance.LoadUIPrefabByType(ID_Window.Casino)));
    }

    public void ReInitButtonPlay()
    {
        buttonPlay.onClick.RemoveListener(OnClickButtonPlay);
        buttonPlay.onClick.AddListener(OnClickButtonPlay);
        buttonPlay.interactable = true;
    }

    /// <summary>
    /// Starts the battle.
    /// </summary>
    public void OnClickButtonPlay()
    {
        Spawner.instance.StartProgrammSpawn();
    }
}
