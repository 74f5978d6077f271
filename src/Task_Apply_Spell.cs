/*
 * Runs a tutorial step for the TNT spell. It pauses all guns, disables the pause button, stops the
 * spawner's coroutines, spawns a zombie at each configured place and records the current TNT
 * count. After a delay it shows the hint and freezes time. When the count drops below the recorded
 * value, it restores time and, one second later, re-enables play and finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Task_Apply_Spell : TutorialTaskBase
{
    public float deleyStartAnim;
    public GameObject animShowHowDoIt;
    int startCountSpells;
    public GameObject prefabZombie;
    public Transform[] placeSpawnZombie;
    GunBase[] guns;
    void Awake()
    {
        animShowHowDoIt.SetActive(false);
    }

    protected override void Start()
    {
        base.Start();
        StartCoroutine(ProgrammWait());
    }

    private void Instance_OnChangeCountSpells(ID_Spell id, int count)
    {
        if(id == ID_Spell.TNT)
        {
            if(count < startCountSpells)
            {
                // Stopping ProgrammWait keeps a pending delay from showing the hint and freezing
                // time after the spell was already used.
                StopAllCoroutines();
                StartCoroutine(ProgrammCallBack());
            }
        }
    }

    System.Collections.IEnumerator ProgrammWait()
    {
        guns = FindObjectsOfType<GunBase>();
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetShootingPaused(true);
        }
        UIGamePlay.instance.pauseButton.interactable = false;
        Spawner.instance.StopAllCoroutines();
        for (int i = 0; i < placeSpawnZombie.Length; i++)
        {
            Instantiate(prefabZombie, placeSpawnZombie[i].position, Quaternion.identity);
        }
        startCountSpells = UserSaves.instance.GetCountSpells(ID_Spell.TNT);
        UserSaves.instance.OnChangeCountSpells += Instance_OnChangeCountSpells;
        yield return new WaitForSeconds(deleyStartAnim);
        animShowHowDoIt.SetActive(true);
        Time.timeScale = 0.0f;
        
    }

    System.Collections.IEnumerator ProgrammCallBack()
    {
        // Time scale is restored before the wait because WaitForSeconds runs on scaled time and
        // would never finish at zero.
        Time.timeScale = 1.0f;
        UserSaves.instance.OnChangeCountSpells -= Instance_OnChangeCountSpells;

        yield return new WaitForSeconds(1.0f);
        UIGamePlay.instance.pauseButton.interactable = true;
        Spawner.instance.StartProgrammSpawn();
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetShootingPaused(false);
        }
        StopAllCoroutines();
        CallBackAndDestroy();
    }
}
