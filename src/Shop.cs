using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop building of the home; its button opens the shop window.
/// </summary>
public class Shop : MonoBehaviour
{
    public static Shop instance;
    public Button buttonShop;

    void Awake()
    {
        instance = this;
        buttonShop.onClick.AddListener(() => Instantiate(ResourcesLoader.instance.LoadUIPrefabByType(ID_Window.Shop)));
    }
}
