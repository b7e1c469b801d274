/*
 * Deactivates its GameObject four seconds after each enable; deactivation stops the coroutine, so
 * a re-enable restarts the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class disableOnenable : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine(disableObj());
    }

    IEnumerator disableObj()
    {
        yield return new WaitForSeconds(4);
        gameObject.SetActive(false);
    }
}
