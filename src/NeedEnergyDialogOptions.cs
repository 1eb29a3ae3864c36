/*
 * Holds the callbacks for an energy dialog: a recovery action that takes an int, and a cancel
 * action.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NeedEnergyDialogOptions
{
    public System.Action<int> eneRecoveryDelegate;
    public System.Action cancelButtonDelegate;
}
