/*
 * When this character controller hits a rigidbody that isn't kinematic, it sets the body's
 * velocity to the horizontal move direction times pushPower, provided canPush is on.
 */
using System;
using UnityEngine;

[Serializable]
public class push : MonoBehaviour
{
    public bool canPush;
    public float pushPower;
    public push()
    {
        pushPower = 2.0f;
    }
    public void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;
        if (body == null || body.isKinematic)
            return;
        // Hits while moving steeply down are skipped; y of -0.5 returns, while -0.2 pushes.
        if (!(hit.moveDirection.y >= -0.3f))
            return;
        float moveX = hit.moveDirection.x;
        // Zero vertical part keeps pushes flat.
        float moveY = 0;
        Vector3 pushDir;
        Vector3 moveDir = hit.moveDirection;
        pushDir = new Vector3(moveX, moveY, moveDir.z);
        if (canPush)
            body.velocity = pushDir * pushPower;
    }
}
