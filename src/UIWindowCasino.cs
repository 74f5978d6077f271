/*
 * Each click of the spin button starts a new spin coroutine. It takes the prize forced by
 * NextPrizeMustBeIt, or else a random entry of prizes, and waits timeRotate seconds. For a
 * SpellCount prize it then adds count charges of that spell to the user's saves, and last it fires
 * OnCompleteRotate.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The casino's wheel: a spin lasts timeRotate seconds, then grants its prize.
/// </summary>
public class UIWindowCasino : MonoBehaviour
{
    public enum ID_Prize_Type
    {
        SpellCount
    }

    [Serializable]
    public class Prize
    {
        public ID_Prize_Type type;
        public ID_Spell id_spell;
        public int count;
    }

    public static UIWindowCasino instance;
    public Button buttonExecuteRotate;
    public Button buttonToShop;
    public Prize[] prizes;
    public float timeRotate = 3.0f;
    public Action OnCompleteRotate;
    Prize m_NextPrize;

    void Awake()
    {
        instance = this;
        buttonExecuteRotate.onClick.AddListener(() => StartCoroutine(ProgrammRotate()));
        buttonToShop.onClick.AddListener(() => Instantiate(ResourcesLoader.instance.LoadUIPrefabByType(ID_Window.Shop)));
    }

    /// <summary>
    /// The next spin lands on this prize instead of a random one.
    /// </summary>
    public void NextPrizeMustBeIt(Prize prize)
    {
        m_NextPrize = prize;
    }

    IEnumerator ProgrammRotate()
    {
        Prize prize = m_NextPrize ?? prizes[UnityEngine.Random.Range(0, prizes.Length)];
        // The forced prize is cleared before the wait, so it applies to one spin only. The integer
        // Random.Range excludes its maximum, so three prizes give an index of 0, 1 or 2.
        m_NextPrize = null;
        yield return new WaitForSeconds(timeRotate);
        if (prize.type == ID_Prize_Type.SpellCount)
            UserSaves.instance.AddCountSpell(prize.id_spell, prize.count);
        if (OnCompleteRotate != null)
            OnCompleteRotate();
    }
}
