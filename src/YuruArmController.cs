/*
 * Opens and closes a claw finger by tweening one limit of its HingeJoint over two seconds with
 * linear easing. Setting jointParam writes the value into limits.min or limits.max, depending on
 * blJointMin, so physics moves the finger rather than a direct rotation. OnStart caches the joint,
 * so it must run before any arm command.
 */
using DG.Tweening;
using UnityEngine;


public class YuruArmController : CatcherArmHand
{
    [SerializeField]
    private GameObject parent;
    private HingeJoint joint;
    [SerializeField]
    private float rotateZ = 60f;
    [SerializeField]
    private bool blJointMin;
    private Tweener tweener;
    /// <summary>
    /// Starts at 0, so the first open tweens from 0 to rotateZ whatever the joint's current limits
    /// are.
    /// </summary>
    private float _jointParam;

    protected override void OnStart()
    {
        this.joint = this.GetComponent<HingeJoint>();
    }

    float jointParam
    {
        get { return _jointParam; }
        set
        {
            _jointParam = value;
            // JointLimits is a struct, so it is copied, edited and assigned back as a whole.
            JointLimits _limits = joint.limits;
            if (blJointMin)
            {
                _limits.min = _jointParam;
            }
            else
            {
                _limits.max = _jointParam;
            }
            joint.limits = _limits;
        }
    }

    protected override void OnArmOpenStart()
    {
        this.tweener =
            DOTween.To(() => { return jointParam; }, n => { jointParam = n; }, rotateZ, 2).SetEase(Ease.Linear).Play();
    }

    protected override void OnArmCloseStart()
    {
        this.tweener =
            DOTween.To(() => { return jointParam; }, n => { jointParam = n; }, 0f, 2).SetEase(Ease.Linear).Play();
    }

    protected override void OnArmOpenAndCloseStart()
    {
        // Opens to rotateZ, then the completion callback starts a close back to 0, for four
        // seconds in total.
        this.tweener =
            DOTween.To(() => { return jointParam; }, n => { jointParam = n; }, rotateZ, 2).SetEase(Ease.Linear).
                OnComplete(() => { OnArmCloseStart(); }).Play();
    }
}
