/*
 * A NoMoneyReact that does not blink on its own; MiganieHP blinks images[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class Ukaz : NoMoneyReact
{
    public override void Update()
    {
    }

    public override void MiganieHP()
    {
        StartCoroutine(Play(0.15f, images[0]));
    }
}
