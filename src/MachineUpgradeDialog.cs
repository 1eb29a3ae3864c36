/*
 * Holds cancel, OK and point-update callbacks for a machine upgrade dialog, plus an empty
 * component class.
 */
using UnityEngine;
using UnityEngine.UI;

public class MachineUpgradeDialogOptions
{
    public System.Action cancelButtonDelegate;
    public System.Action okButtonDelegate;
    public System.Action pointUpdateDelegate;

}

public class MachineUpgradeDialog : MonoBehaviour {

}
