/*
 * Spawns track segments in a fixed cycle each time spawn is called: sun, then entrance, cave and
 * exit, then sun again. Each call adds 120 to positionOfX and starts the coroutine for the current
 * state. That coroutine blocks spawning and, after a second, places a random prefab from its array
 * at that x and height 57. It then advances state and reopens spawning a second later. It destroys
 * the piece 20 seconds after that. RandomThing can move state to 2 or 3 out of turn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class runnerController : MonoBehaviour
{
    public Transform[] entrance1;
    public Transform[] cave2;
    public Transform[] exit3;
    public Transform[] sun4;
    public int state;
    public GameObject dude;
    public bool canSpawn;
    public int positionOfX;
    public runnerController()
    {
        state = 4;
        canSpawn = true;
    }
    public void Start()
    {
        dude = GameObject.Find("dude");
        // Start resets state to 4, so a run always begins with a sun segment whatever the
        // inspector says.
        state = 4;
    }
    public void spawn()
    {
        if (canSpawn)
        {
            // Starting from 0, the first piece lands at x 120 and each later one 120 further.
            positionOfX += 120;
            if (state == 1)
                StartCoroutine_Auto(entrance());
            if (state == 2)
                StartCoroutine_Auto(cave());
            if (state == 3)
                StartCoroutine_Auto(exit());
            if (state == 4)
                StartCoroutine_Auto(sun());
        }
    }
    public IEnumerator entrance()
    {
        // The part before the first yield runs inside StartCoroutine, so a second spawn call in
        // the same frame finds canSpawn false and does nothing.
        canSpawn = false;
        yield return new WaitForSeconds(1f);
        // The integer Range excludes its upper bound, so every element can be picked and an array
        // of three yields index 0, 1 or 2.
        Transform instantiatedprefab1 = (Transform) UnityEngine.Object.Instantiate(entrance1[UnityEngine.Random.Range(0, entrance1.Length)], transform.position, transform.rotation);
        // position is a struct, so x and y are changed on a copy and written back.
        Vector3 temp1 = instantiatedprefab1.transform.position;
        temp1.x = positionOfX;
        instantiatedprefab1.transform.position = temp1;
        temp1 = instantiatedprefab1.transform.position;
        temp1.y = 57;
        instantiatedprefab1.transform.position = temp1;
        // state advances before spawning reopens, so the next call builds the following segment.
        state = 2;
        yield return new WaitForSeconds(1f);
        canSpawn = true;
        // With the earlier second, each piece lives about 21 seconds after placement.
        yield return new WaitForSeconds(20f);
        UnityEngine.Object.Destroy(instantiatedprefab1.gameObject);
    }
    public IEnumerator cave()
    {
        canSpawn = false;
        yield return new WaitForSeconds(1f);
        // Same steps as entrance, taking from cave2 and moving on to state 3.
        Transform instantiatedprefab2 = (Transform) UnityEngine.Object.Instantiate(cave2[UnityEngine.Random.Range(0, cave2.Length)], transform.position, transform.rotation);
        Vector3 temp2 = instantiatedprefab2.transform.position;
        temp2.x = positionOfX;
        instantiatedprefab2.transform.position = temp2;
        temp2 = instantiatedprefab2.transform.position;
        temp2.y = 57;
        instantiatedprefab2.transform.position = temp2;
        state = 3;
        yield return new WaitForSeconds(1f);
        canSpawn = true;
        yield return new WaitForSeconds(20f);
        UnityEngine.Object.Destroy(instantiatedprefab2.gameObject);
    }
    public IEnumerator exit()
    {
        canSpawn = false;
        yield return new WaitForSeconds(1f);
        // Same steps, taking from exit3 and returning the cycle to sun.
        Transform instantiatedprefab3 = (Transform) UnityEngine.Object.Instantiate(exit3[UnityEngine.Random.Range(0, exit3.Length)], transform.position, transform.rotation);
        Vector3 temp3 = instantiatedprefab3.transform.position;
        temp3.x = positionOfX;
        instantiatedprefab3.transform.position = temp3;
        temp3 = instantiatedprefab3.transform.position;
        temp3.y = 57;
        instantiatedprefab3.transform.position = temp3;
        state = 4;
        yield return new WaitForSeconds(1f);
        canSpawn = true;
        yield return new WaitForSeconds(20f);
        UnityEngine.Object.Destroy(instantiatedprefab3.gameObject);
    }
    public IEnumerator sun()
    {
        canSpawn = false;
        yield return new WaitForSeconds(1f);
        Transform instantiatedprefab4 = (Transform) UnityEngine.Object.Instantiate(sun4[UnityEngine.Random.Range(0, sun4.Length)], transform.position, transform.rotation);
        Vector3 temp4 = instantiatedprefab4.transform.position;
        temp4.x = positionOfX;
        instantiatedprefab4.transform.position = temp4;
        temp4 = instantiatedprefab4.transform.position;
        temp4.y = 57;
        instantiatedprefab4.transform.position = temp4;
        // After sun the cycle restarts at entrance.
        state = 1;
        yield return new WaitForSeconds(1f);
        canSpawn = true;
        yield return new WaitForSeconds(20f);
        UnityEngine.Object.Destroy(instantiatedprefab4.gameObject);
    }
    public void RandomThing()
    {
        // Returns 0 or 1 with equal odds, giving state 2 or 3 for the next spawn.
        int rand = UnityEngine.Random.Range(0, 2);
        if (rand == 0)
            state = 2;
        if (rand >= 1)
            state = 3;
    }
}
