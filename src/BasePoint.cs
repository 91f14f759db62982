using UnityEngine;
/// <summary>
/// Base class for all the points for puzzle collection like RedPoint, GreenPoint, BluePoint etc.
/// </summary>

public class BasePoint : MonoBehaviour {

    public int tagging;

    public bool isChecked;

    public virtual int GetTagging()
    {
        return tagging;
    }


}
