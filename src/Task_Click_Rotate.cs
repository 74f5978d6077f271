/*
 * Tutorial step for the casino spin button that forces the next prize to be one charge of the
 * chosen spell. A click only hides this object; the task ends in the casino's completion callback,
 * which is cleared first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_Rotate : TutorialClickButton
{
    public ID_Spell mustHaveSpell = ID_Spell.Mine;

    public override Button button
    {
        get
        {
            return UIWindowCasino.instance.buttonExecuteRotate;
        }
    }

    protected override void Start()
    {
        base.Start();
        var prize = new UIWindowCasino.Prize();
        prize.count = 1;
        prize.type = UIWindowCasino.ID_Prize_Type.SpellCount;
        prize.id_spell = mustHaveSpell;

        UIWindowCasino.instance.NextPrizeMustBeIt(prize);
        UIWindowCasino.instance.OnCompleteRotate = OnCompleteRotate;
    }

    void OnCompleteRotate()
    {
        UIWindowCasino.instance.OnCompleteRotate = null;
        CallBackAndDestroy();
    }

    protected override void OnClickToButton()
    {
        gameObject.SetActive(false);
    }
}
