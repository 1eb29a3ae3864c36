/// <summary>
/// Serializable record of one machine's kind number.
/// </summary>
[System.Serializable]
public class MachineData
{
    public int kind;
}
