/*
 * Plays the pickup animation for an inventory icon. It flies from where it was placed to a first
 * point and then to a second, each leg lasting one second with quartic ease-out. Over the same two
 * seconds its scale grows from half size to 1.5 times and settles back. A coroutine started
 * alongside destroys the object after 2.5 s, half a second after both tween chains end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DigitalRuby.Tween;

public class ItenAnimOnTakeScript : MonoBehaviour {

    bool isDestroy;

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Tween keys combine a fixed prefix with _itemInd, so distinct values keep concurrent
    /// animations from sharing keys.
    /// </summary>
    public void takeAnim(Vector3 _pos1, Vector3 _pos2, int _itemInd)//iten in game, first position, last position, id
    {
        gameObject.SetActive(true);

        Vector3 posStart = gameObject.transform.position;

        // Destruction is timed rather than tied to tween completion, so if the tween durations
        // change, this delay has to change with them.
        StartCoroutine(destroyNumerator());

        //передвижение
        gameObject.Tween("itemgo1" + _itemInd.ToString(), posStart, _pos1, 1.0f, TweenScaleFunctions.QuarticEaseOut, (t) =>
        {
            // progress
            try
            {
                // Any exception from setting the position is ignored, and the tween carries on.
                gameObject.transform.position = t.CurrentValue;
            }
            catch (System.Exception)
            {
               
            }

        }, (t) =>
        {
            // completion selector
            this.gameObject.Tween("itemgo2" + _itemInd.ToString(), _pos1, _pos2, 1.0f, TweenScaleFunctions.QuarticEaseOut, (t2) =>
            {
                // progress
                try
                {
                    gameObject.transform.position = t2.CurrentValue;
                }
                catch (System.Exception)
                {
                   
                }
            }, (t2) =>
            {
                // completion selector

            });
        });


        //зменьшение
        Vector3 oldScale = gameObject.transform.localScale;
        // Local scale (2, 2, 1) starts at (1, 1, 1), peaks at (3, 3, 1) and ends at (2, 2, 1). The
        // z scale stays at 1 throughout.
        Vector3 scaleStart = new Vector3(oldScale.x / 2, oldScale.y / 2, 1f);
        Vector3 scale1 = new Vector3(oldScale.x * 1.5f, oldScale.y * 1.5f, 1f);
        Vector3 scale2 = new Vector3(oldScale.x, oldScale.y, 1f);


        gameObject.Tween("itemgoScale1" + _itemInd.ToString(), scaleStart, scale1, 1.0f, TweenScaleFunctions.QuarticEaseOut, (t) =>
        {
            // progress
            try
            {
                gameObject.transform.localScale = t.CurrentValue;
            }
            catch (System.Exception)
            {
               
            }

        }, (t) =>
        {
            // completion selector
            this.gameObject.Tween("itemgoScale2" + _itemInd.ToString(), scale1, scale2, 1.0f, TweenScaleFunctions.QuarticEaseOut, (t2) =>
            {
                // progress
                try
                {
                    gameObject.transform.localScale = t2.CurrentValue;
                }
                catch (System.Exception)
                {
                   
                }

            }, (t2) =>
            {
                // completion selector

            });
        });

    }




    IEnumerator destroyNumerator()
    {
        yield return new WaitForSeconds(2.5f);
        
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }
}
