/*
 * Runs a repeating boss attack cycle that drains player HP. Attack coroutines chain every
 * attackRepeat + 2 seconds (7 with the default 5), and each raises the static isAttacking flag.
 * Update then times the cycle and runs one Minus coroutine, which takes 1 HP at once, and stops it
 * after attackRepeat seconds, before its 10-second wait ends, so one HP is lost per cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossController : MonoBehaviour
{
    private Animator bossAnim;
    private float time;
    private float attackRepeat;
    private IEnumerator minus;
    public static bool isAttacking;
    PlayerController player;

    private void Awake()
    {        
        player = GameObject.Find("GameManager").GetComponent<GameManager>().player;
        isAttacking = false;
    }
    void Start()
    {
        attackRepeat = 5;
        StartCoroutine(Attack());
    }
    void RepeatAttack()
    {
        // time is reset only here, so it stays at or above attackRepeat between cycles.
        time = 0;

        StartCoroutine(Attack());
    }
    private IEnumerator Attack()
    {
        isAttacking = true;
        yield return new WaitForSeconds(attackRepeat + 2);
        RepeatAttack();
        yield return null;
    }
    void RepeatMinus()
    {
        StartCoroutine(Minus());
    }
    private IEnumerator Minus()
    {
        player.HP--;
        yield return new WaitForSeconds(10);
        RepeatMinus();
        yield return null;
    }

    // Update is called once per frame
    void Update()
    {
        if (isAttacking)
        {
            // One Minus coroutine drains each attack cycle: it starts on the cycle's first frame
            // and is stopped when the cycle ends.
            if (minus == null)
            {
                StartCoroutine(minus = Minus());
            }
            time += Time.deltaTime;
            if (time >= attackRepeat)
            {
                StopCoroutine(minus);
                minus = null;
                isAttacking = false;
            }
        }
    }
}
