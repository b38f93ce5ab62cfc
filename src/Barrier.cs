/*
 * Cycles a barrier up and down on a timer by playing its animations, and stops the animation while
 * LevelManager.gameEnded is true. Update starts one coroutine at a time. Each coroutine plays a
 * clip, flips barrierState and holds waiting true for its delay, so with both delays at 5 one full
 * cycle lasts 10 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Barrier : MonoBehaviour
{

    public GameObject barrierTube;
    public int timeUp = 5;
    public int timeDown = 5;
    /// <summary>
    /// True while a coroutine's delay runs; without it Update would start a new coroutine on every
    /// frame.
    /// </summary>
    private bool waiting;
    private string barrierState = "down";
    private bool gameEnded;

    public virtual void Update()
    {
        if ((barrierState == "down") && (waiting == false) && (LevelManager.gameEnded == false))
            StartCoroutine(BarrierUp());
        if ((barrierState == "up") && (waiting == false) && (LevelManager.gameEnded == false))
            StartCoroutine(BarrierDown());
        if (LevelManager.gameEnded == true)
            barrierTube.animation.Stop();

    }
    public virtual IEnumerator BarrierUp()
    {
        barrierTube.animation.Play("BarrierUp");
        waiting = true;
        barrierState = "up";
        yield return new WaitForSeconds(timeUp);
        waiting = false;
    }
    public virtual IEnumerator BarrierDown()
    {
        barrierTube.animation.Play("BarrierDown");
        waiting = true;
        barrierState = "down";
        yield return new WaitForSeconds(timeDown);
        waiting = false;
    }

}
