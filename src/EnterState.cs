/*
 * Declares a StateBehaviour subclass whose two methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterState : StateBehaviour
{
    void OnAwake()
    {
       
    }

    void Update()
    {
    }
}
