/*
 * Setting indexSelectedTap activates the tab at that index and deactivates every other tab.
 */
using UnityEngine;

public class UIWindowShop : MonoBehaviour
{
    public static UIWindowShop instance;
    public GameObject[] tabs;
    int m_IndexSelectedTap;

    /// <summary>
    /// Shows the selected tab and hides the others.
    /// </summary>
    public int indexSelectedTap
    {
        get { return m_IndexSelectedTap; }
        set
        {
            m_IndexSelectedTap = value;
            // An index outside the array, such as -1, leaves every tab hidden.
            for (int i = 0; i < tabs.Length; i++)
                tabs[i].SetActive(i == value);
        }
    }

    void Awake()
    {
        instance = this;
    }
}
