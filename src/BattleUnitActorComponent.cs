/*
 * Prepares a battle unit's object in Awake. It removes audio components, makes the collider a
 * kinematic trigger, hides the alert and attack collider children, finds any scrolling track
 * material, and gives both animations to a BattleActorAnimationController that Update ticks each
 * frame. It registers the unit with ActorIdentifyMgr and passes range enter and exit notifications
 * to the inherited collision handlers, with its own actor ID first. Turret turning goes to an
 * ActorRotateProcess on the turret transform, and RotatePaoTaOnFinish calls the delegate set by
 * SetRotateProcessEndEventDelegate with this actor's ID.
 */
using UnityEngine;
using System;
using AnimationSysytem;

public class BattleUnitActorComponent : BattleActorComponent, IActorIdentify
{
    public GameObject alertColliderObj;
    public GameObject attackColliderObj;

    public int SoldierType = 1;
    public delegate void OnRotateProcessEnd(int actorId);
    protected OnRotateProcessEnd onRotateProcessEnd = null;
    private ModelTextureManager[] modelTextureManagers;
    private AnimationClip currentClip;
    public Animation animation;
    public Animation paoTaAnimation;
    private Material trackMaterial;
    private float trackSpeed;

    public BattleUnitActorAgentProxy agnetProxy;
    public BattleActorAnimationController animationController;

    void Awake()
    {
        // Audio components are removed before anything else is set up.
        ClearAudioComponent();
        InitActorComponent();
        InitAniamtionComponent();
        InitTankTrack();
    }

    private void InitTankTrack()
    {
        SkinnedMeshRenderer[] partRenders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < partRenders.Length; i++)
        {
            // Reading the renderer's material gives this renderer its own material copy, so the
            // track speed changes only this unit. If several renderers match, the last one wins.
            // The original speed is saved so StartTankTrack can restore it.
            if (partRenders[i].material.shader.name.Contains("UVAnimation"))
            {
                trackMaterial = partRenders[i].material;
                trackSpeed =  trackMaterial.GetFloat("_WaveSpeedX");
            }
        }
    }

    public void StopTankTrack ()
    {
        if (trackMaterial != null)
        {
            // A speed of zero freezes the track scroll, and StartTankTrack writes back the saved
            // speed.
            trackMaterial.SetFloat("_WaveSpeedX", 0.0f);
        }
    }

    public void StartTankTrack ()
    {
        if (trackMaterial != null)
        {
            trackMaterial.SetFloat("_WaveSpeedX", trackSpeed);
        }
    }

    private void ClearAudioComponent()
    {
        Framework.AutoDestroySound[] autoDestroySoundComponents = this.GetComponents<Framework.AutoDestroySound>();
        for (int i = 0; i < autoDestroySoundComponents.Length; i++)
        {
            if (autoDestroySoundComponents[i] != null)
            {
                // DestroyImmediate removes the component at once, rather than at the end of the
                // frame, so it is gone before the rest of Awake runs.
                UnityEngine.Object.DestroyImmediate(autoDestroySoundComponents[i]);
            }
        }

        AudioSource[] audios = this.GetComponents<AudioSource>();
        for (int i = 0; i < audios.Length; i++)
        {
            if (audios[i] != null)
            {
                UnityEngine.Object.DestroyImmediate(audios[i]);
            }
        }

    }

    public void RotatePaoTa(Transform PaoTa, Transform target, float AngleSpeed)
    {
        // Reuses the turret's rotate component if one exists, so repeated calls never add a second
        // one.
        ActorRotateProcess rotateProcess = PaoTa.GetComponent<ActorRotateProcess>();
        if (rotateProcess == null)
        {
            rotateProcess = PaoTa.gameObject.AddComponent<ActorRotateProcess>();
        }

        rotateProcess.SetRotateForwardToTarget(this, PaoTa, target, AngleSpeed);
    }

    public void StopRotatePaoTa(Transform PaoTa)
    {
        ActorRotateProcess rotateProcess = PaoTa.GetComponent<ActorRotateProcess>();
        if (rotateProcess != null)
        {
            rotateProcess.StopRotate();
        }
    }


    public void RotatePaoTaOnFinish()
    {
        // The delegate must have been set through SetRotateProcessEndEventDelegate before this is
        // called.
        onRotateProcessEnd(this.GetActorID());
    }

    public void SetRotateProcessEndEventDelegate(OnRotateProcessEnd rotateProcessEnd)
    {
        onRotateProcessEnd = rotateProcessEnd;
    }

    void Update()
    {
        if (this.animationController != null)
        {
            this.animationController.Update();
        }
    }

    void InitActorComponent()
    {
        CapsuleCollider collider = this.gameObject.GetComponent<CapsuleCollider>();
        if(collider == null)
        {
            // A default capsule is created only when none exists. With a height of 2 and a radius
            // of 1.88, the height is less than twice the radius, so Unity treats it as a sphere of
            // radius 1.88 raised one unit.
            collider = this.gameObject.AddComponent<CapsuleCollider>();
            collider.radius = 1.88f ;
            collider.center = Vector3.up;
            collider.height = 2f;
        }
        // The existing or new collider is always made a trigger.
        collider.isTrigger = true;

        // A kinematic Rigidbody without gravity lets the trigger report overlaps while the unit is
        // moved by code rather than by physics.
        Rigidbody rigidBody = (Rigidbody)ExtensionTool.AddComponent(this.gameObject, typeof(Rigidbody));
        rigidBody.isKinematic = true;
        rigidBody.useGravity = false;
        
        // The alert and attack collider children start inactive when they are found by name.
        Transform alertColliderTransform = this.transform.Find(AlertColliderName);
        if ( alertColliderTransform != null)
        {
            alertColliderTransform.gameObject.SetActive(false);
        }

        Transform attackColliderTransform = this.transform.Find(AttackColliderName);
        if (attackColliderTransform != null)
        {
            attackColliderTransform.gameObject.SetActive(false);
        }

        modelTextureManagers = this.gameObject.GetComponentsInChildren<ModelTextureManager>();
    }

    void  InitAniamtionComponent()
    {
        animation = this.GetComponent<Animation>();
        if (animation != null)
        {
            // AlwaysAnimate keeps animations playing even when the unit is off screen.
            animation.cullingType = AnimationCullingType.AlwaysAnimate;
        }

        // The turret is found as a direct child named "paota", and its Animation may sit on it or
        // on any of its children.
        var paoTaTransform = this.transform.FindChild("paota");
        if (paoTaTransform != null)
        {
            paoTaAnimation = paoTaTransform.GetComponentInChildren<Animation>();
        }

        if (paoTaAnimation != null)
        {
            paoTaAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
        }

        this.InitAnimationController();
    }

    void InitAnimationController()
    {
        animationController = new BattleActorAnimationController();
        animationController.animation = this.animation;
        animationController.paoTaAnimation = this.paoTaAnimation;
    }

    public void SetCurrentAnimationClip(AnimationClip clip)
    {
        currentClip = clip;
    }
    
    public bool IsPlayingCurrentClip()
    {
        // Returns false when either the Animation or the current clip is missing. Otherwise the
        // clip is checked by name.
        if (animation == null || currentClip == null)
        {
            return false;
        }
        
        return animation.IsPlaying(currentClip.name);
        
    }

    public void EnableAlertAttackIdentifyRange()
    {
        ActorIdentifyMgr.Singleton ().SetActorIndentifyEnable (this.actorId, true);
    }

    public void DisableAlertAttackIdentifyRange()
    {
        ActorIdentifyMgr.Singleton ().SetActorIndentifyEnable (this.actorId, false);
    }

    public void AddIdentifyRange(int identifyLayer,float alertRadius,float attackRadius)
    {
        // Registers this unit's own layer, the layer to identify, and the alert and attack radii
        // in one call. RemoveIdentifyRange removes the entry by the same actor ID.
        ActorIdentifyMgr.Singleton().AddActor(this, this.GetActorID(),this.transform,this.gameObject.layer,identifyLayer,alertRadius,attackRadius);
    }

    public void SetAttackRadius(float attackRadius)
    {
        ActorIdentifyMgr.Singleton().SetActorAttackDistance(this.GetActorID(),attackRadius);
    }

    public void RemoveIdentifyRange ()
    {
        ActorIdentifyMgr.Singleton().RemoveActor (this.GetActorID ());
    }

    public void EnterAlertRange(int actorId)
    {
        // Each handler receives this unit's ID first and the other actor's ID second.
        this.onEnterAlertCollision (this.GetActorID (), actorId);
    }

    public void EnterAttackRange (int actorId)
    {
        this.onEnterAttackCollision (this.GetActorID (), actorId);
    }

    public void ExitAlertRange (int actorId)
    {
        this.onExitAlertCollision (this.GetActorID (), actorId);
    }

    public void ExitAttackRange (int actorId)
    {
        this.onExitAttackCollision (this.GetActorID (), actorId);
    }

    public void ChangeTexture(int textureType)
    {
        // Does nothing when no ModelTextureManager was found in Awake. Otherwise the int is cast
        // straight to TextureType for every manager.
        if (modelTextureManagers!=null && modelTextureManagers.Length > 0)
        {
            for (int i = 0; i < modelTextureManagers.Length; i ++)
            {
                modelTextureManagers[i].ChangeTexture((ModelTextureManager.TextureType)textureType);
            }
        }
    }
}
