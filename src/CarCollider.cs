/*
 * Reports hard hits of the car to the HUD while the HUD is in the Game state, then pauses
 * reporting. A hit counts when its first contact is not on a wheel collider, the other collider is
 * not a trigger, and the relative speed is above 2.
 */
using System;
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;

public class CarCollider : MonoBehaviour
{
    private const float MIN_VELOCITY_VALUE = 2.0f;

    bool isWaiting = false;
    private CarCollider carCollider;
    // Use this for initialization
    void Start ()
    {
        carCollider = GetComponent<CarCollider>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Unity sends collision messages to disabled behaviours too, so this check is what makes
        // the pause in Wait take effect.
        if (enabled && CustomUnitySingleton<GameHud>.Instance.currentState == GameHud.ParkingState.Game)
        {
            float magnitude = collision.relativeVelocity.magnitude;

            if (collision.contacts.Length > 0)
            {
                var contactPoint = collision.contacts[0];

                if (!(contactPoint.thisCollider is WheelCollider) && !contactPoint.otherCollider.isTrigger && magnitude > MIN_VELOCITY_VALUE)
                {
                    CustomUnitySingleton<GameHud>.Instance.onPlayerCollision();
                    // Only a reported hit switches the check off, for 3.5 s.
                    StartCoroutine(Wait());
                }
            }
        }
    }

    System.Collections.IEnumerator Wait() 
    {
        carCollider.enabled = false;
        yield return new WaitForSeconds(3.5f);
        carCollider.enabled = true;
    }
}
