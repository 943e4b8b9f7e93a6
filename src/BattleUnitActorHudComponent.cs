/*
 * Makes a HUD object face like the camera: once a target and a camera are set and updating is
 * enabled, each frame it copies the camera's rotation and moves to the target's position.
 */
using UnityEngine;
public class BattleUnitActorHudComponent:MonoBehaviour
{
    Transform mTransform = null;
    Transform targetTransform = null;
    Transform cameraTransform = null;
    private bool isUpdate = false;

    void Awake()
    {
        mTransform = this.transform;
    }

    void Update()
    {
        // Setting either transform to null stops the updates, even while updating is enabled.
        if (isUpdate && targetTransform != null && cameraTransform!=null)
        {
            mTransform.rotation = cameraTransform.rotation;
            mTransform.position = targetTransform.position;
        }
    }

    public void SetTargetTransform(Transform targetTransform, Transform cameraTransform)
    {
        this.targetTransform = targetTransform;
        this.cameraTransform = cameraTransform;
    }

    public void EnableUpdate(bool isUpdate)
    {
        this.isUpdate = isUpdate;
    }
}
