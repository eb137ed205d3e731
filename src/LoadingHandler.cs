/*
 * Fades LoadingLayer out once, starting at Start. Every 0.05 seconds of scaled time it lowers the
 * alpha by alphaDecreaseAmount until the alpha is no longer above zero. A step of 0.1 from full
 * alpha takes ten steps, about half a second.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;



public class LoadingHandler : MonoBehaviour



{



    public Image LoadingLayer;


    public float alphaDecreaseAmount;

    // Use this for initialization

    void Start()

    {
        StartCoroutine(LoadIt());

    }
    IEnumerator LoadIt()
    {
        while (LoadingLayer.color.a > 0)
        {
            Color color = LoadingLayer.color;



            color.a -= alphaDecreaseAmount;



            LoadingLayer.color = color;

            yield return new WaitForSeconds(0.05f);
        }
    }



}
