/*
 * Pressing X or joystick button 3 sets buttonDown for half a second through the pressed coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pressX : MonoBehaviour
{
    public bool buttonDown;
    public void Start()
    {
    }
    public void Update()
    {
        // Each press starts its own coroutine, so an earlier press's reset can clear the flag
        // while a later one is still timing.
        if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.JoystickButton3))
            StartCoroutine_Auto(pressed());
    }
    public IEnumerator pressed()
    {
        buttonDown = true;
        yield return new WaitForSeconds(0.5f);
        buttonDown = false;
    }
}
