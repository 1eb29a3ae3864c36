/*
 * Base for claw-arm hands. Unity's Start and the three public arm commands each forward to an
 * abstract hook. Callers drive any hand through the same calls, while subclasses supply the
 * motion.
 */
using UnityEngine;

public abstract class CatcherArmHand : MonoBehaviour
{
    protected abstract void OnStart();
    protected abstract void OnArmOpenStart();
    protected abstract void OnArmCloseStart();
    protected abstract void OnArmOpenAndCloseStart();

    private void Start()
    {
        this.OnStart();
    }

    public void ArmOpenStart()
    {
        this.OnArmOpenStart();
    }

    public void ArmCloseStart()
    {
        this.OnArmCloseStart();
    }

    public void ArmOpenAndCloseStart()
    {
        this.OnArmOpenAndCloseStart();
    }
}
