/*
 * Drives a follow behaviour for a Transform target: subclasses supply FollowTarget, and the base
 * calls it from FixedUpdate or LateUpdate. In Auto mode a target with a non-kinematic Rigidbody is
 * followed in the physics step, and any other target after the frame's updates.
 */
using UnityEngine;

public abstract class BaseTargetFollower : MonoBehaviour
{
    public UnityEngine.Transform target;

    public Transform Target { get { return target; } }

    [SerializeField]
    UpdateType updateType;


    public enum UpdateType
    {
        Auto = 0,
        FixedUpdate = 1,
        LateUpdate = 2,
    }


    protected virtual void Start() { }


    void FixedUpdate()
    {
        if (updateType == UpdateType.FixedUpdate || (updateType == UpdateType.Auto && target != null && target.GetComponent<Rigidbody>() != null && !target.GetComponent<Rigidbody>().isKinematic))
        {
            FollowTarget(UnityEngine.Time.deltaTime);
        }
    }


    void LateUpdate()
    {
        // With Auto and no target, neither step calls FollowTarget.
        if (updateType == UpdateType.LateUpdate || (updateType == UpdateType.Auto && target != null &&
            (target.GetComponent<Rigidbody>() == null || target.GetComponent<Rigidbody>().isKinematic)))
        {
            FollowTarget(UnityEngine.Time.deltaTime);
        }
    }


    public virtual void SetTarget(Transform newTransform)
    {
        target = newTransform;
    }


    protected abstract void FollowTarget(float deltaTime);
}
