/*
 * Runs the timed attacks of helper characters. HelperAttackStart must come first: it keeps the
 * helper array, sizes the enable flags and starts one endless loop, and it gives each graphic with
 * a positive iTweenTime a ping-pong idle scale. Each frame the loop advances every enabled
 * helper's timer. Once a timer passes attackInterval, the loop plays the attack animation, pauses
 * the idle tween and starts a chain that spawns the effect, sends damage and resumes the tween
 * once the animator is idle again. helperGrafic is indexed like the helper array and needs at
 * least as many entries.
 */
using UnityEngine;
using System.Collections;

public class HelperAttackManager : MonoBehaviour
{
    [SerializeField]
    MyGameManager gameManager;
    [SerializeField]
    EffectManager effectManager;

    [SerializeField]
    HelperGrafic[] helperGrafic;


    PlayerHelper[] playerHelper;
    bool[] helperAttackEneble;

    public void HelperAttackStart(PlayerHelper[] helper)
    {
        playerHelper = helper;
        helperAttackEneble = new bool[playerHelper.Length];
        HelperEnableCheck();
        // Started by name so that a restart can stop it by name.
        StartCoroutine("HelperAttack", playerHelper);


        for (int i = 0; i < helperGrafic.Length; i++)
        {
            if (helperGrafic[i].iTweenTime > 0)
            {
                iTween.ScaleTo(helperGrafic[i].gameObject,
                                     iTween.Hash("x", helperGrafic[i].iTweenScale.x,
                                                 "y", helperGrafic[i].iTweenScale.y,
                                                 "islocal", true,
                                                 "time", helperGrafic[i].iTweenTime,
                                                 "looptype", iTween.LoopType.pingPong));
            }
        }
    }

    public void SamonEffect(int helperId)
    {
        effectManager.EffectCreate(1, helperGrafic[helperId].GraficCenter.position, 8);
        // HelperManager calls this while the helper's level is still 0 and raises the level
        // afterwards, so the half-second delay lets the re-check see the new level and show the
        // helper.
        StartCoroutine("HelperActive", helperId);
    }
    public void LevelUpEffect(int helperId)
    {
        effectManager.EffectCreate(3, helperGrafic[helperId].GraficCenter.position, 5);
    }
    IEnumerator HelperActive(int num)
    {
        yield return new WaitForSeconds(0.5f);
        HelperEnableCheck();
    }


    public Vector3 HelperPositionRetuen(int helperId)
    {
        return helperGrafic[helperId].GraficCenter.position;
    }

    void HelperEnableCheck()
    {
        for (int i = 0; i < playerHelper.Length; i++)
        {
            if (playerHelper[i].level > 0)
            {
                helperGrafic[i].gameObject.SetActive(true);
                helperAttackEneble[i] = true;
            }
            else
            {
                helperGrafic[i].gameObject.SetActive(false);
                helperAttackEneble[i] = false;
            }
        }
    }

    IEnumerator HelperAttack(PlayerHelper[] helper)
    {
        while (true)
        {
            for (int i = 0; i < helper.Length; i++)
            {
                if (helperAttackEneble[i] == false)
                    continue;

                // Time is kept on the PlayerHelper itself and any excess over the interval is
                // dropped on reset, so at 60 frames per second an interval of 1 fires roughly
                // every 61 frames, since the test is strictly greater.
                helper[i].nowTime += Time.deltaTime;
                if (helper[i].nowTime > helper[i].attackInterval)
                {
                    helper[i].nowTime = 0;
                    // Play is set true here and cleared by PlayDefault one frame later, so it acts
                    // as a one-frame trigger.
                    helperGrafic[i].animator.SetBool("Play", true);
                    iTween.Pause(helperGrafic[i].gameObject);
                    StartCoroutine("PlayDefault", helperGrafic[i].animator);
                    // A name of its own, since a start by name does not pick an overload by
                    // the argument's type.
                    StartCoroutine("HelperAttackOnce", i);
                }
            }
            yield return null;
        }
    }

    IEnumerator PlayDefault(Animator animator)
    {
        yield return null;
        animator.SetBool("Play", false);
    }

    IEnumerator HelperAttackOnce(int num)
    {
        PlayerHelper helper = playerHelper[num];
        HelperGrafic gra = helperGrafic[num];
        yield return new WaitForSeconds(gra.effectEmitDelay);

        // With no prefab only a log line is written; the damage and the tween resume still follow.
        if (gra.attackEffectPrefab)
        {
            GameObject creEffe = (GameObject)Instantiate(gra.attackEffectPrefab, gra.effectCreatePosition.position, Quaternion.identity);
            creEffe.transform.parent = effectManager.parent;
            creEffe.transform.localScale = gra.localScale;
        }
        else
        {
            Debug.Log("non set attack object");
        }

        StartCoroutine("HelperAttackDamegeSend", num);
        StartCoroutine("AttackMotionEnd",num);


    }
    IEnumerator HelperAttackDamegeSend(int num)
    {
        PlayerHelper helper = playerHelper[num];
        HelperGrafic gra = helperGrafic[num];
        if (gra.helperAttackDamageDelay > 0)
        {
            yield return new WaitForSeconds(gra.helperAttackDamageDelay);
        }

        // attackPoint is read after the delay, so a level-up during the wait changes this hit.
        gameManager.HelperAttack(helper.attackPoint, 1);
    }

    IEnumerator AttackMotionEnd(int num)
    {
        while (true)
        {
            AnimatorStateInfo stateInfo = helperGrafic[num].animator.GetCurrentAnimatorStateInfo(0);
            // If the animator never reaches this state, the loop keeps checking each frame and the
            // idle tween stays paused; yielding an int just waits one frame.
            if (stateInfo.nameHash == Animator.StringToHash("Base Layer.Idel"))
            {
                iTween.Resume(helperGrafic[num].gameObject);
                break;
            }
            yield return num;
        }
    }
}
